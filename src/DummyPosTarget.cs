/*
 * Draws the base gizmo plus a small blue wire sphere at this position.
 */
using UnityEngine;

public class DummyPosTarget :  Dummy
{
    public void OnDrawGizmos()
    {
       base.OnDrawGizmos();
        Gizmos.color = Color.blue;
        Gizmos.DrawWireSphere(this.transform.position, 0.1f);
    }
}
