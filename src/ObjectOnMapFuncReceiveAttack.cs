using UnityEngine;

/// <summary>
/// Marks an object that projectiles and attacks can hit; the kind of damage it takes is defined by
/// the subclass.
/// </summary>
public class ObjectOnMapFuncReceiveAttack : ObjectOnMapFunc
{
}
