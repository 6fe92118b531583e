/*
 * Adds a Throw overload that takes the thrown object type; its body is empty.
 */
using UnityEngine;

public class ProjectileObject : Projectile
{
    public virtual void Throw(GameObject oSender, Vector3 vStartPosition, Vector3 vDirection, ObjectOnMapType oObjectThrown,  float fMaxDistance, float fSpeed)
    {
    }
}
