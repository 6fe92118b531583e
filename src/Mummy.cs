/*
 * A MonsterWorker subtype with no behaviour of its own; OnEnable only calls the base.
 */
using UnityEngine;

public class Mummy : MonsterWorker
{
    public Mummy () : base()
    {
    }

    public override void OnEnable()
    {
        base.OnEnable();
    }
}
