/*
 * Marks a start position, drawn as a white 0.1-radius wire sphere.
 */
using UnityEngine;

public class DummyPosStart : Dummy 
{
	public void OnDrawGizmos()
	{
		base.OnDrawGizmos ();
		Gizmos.color = Color.white;
		Gizmos.DrawWireSphere(this.transform.position, 0.1f);
	}
}
