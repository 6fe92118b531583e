/*
 * Monster subclass that only defers to the base enable behaviour.
 */
using UnityEngine;

public class GazMaster : Monster
{
	public override void OnEnable()
	{
		base.OnEnable();
	}
}
