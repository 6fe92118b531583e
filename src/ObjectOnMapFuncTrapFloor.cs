/*
 * Floor trap whose trigger zone is the single cell at the trap's own grid offset zero.
 */
using UnityEngine;

public class ObjectOnMapFuncTrapFloor : ObjectOnMapFuncTrap
{

	public override void SetTriggerPos()
	{
		base.SetTriggerPos ();
		m_oZoneTrigger.SetZone (IntVector2.Zero,new IntVector2(1,1));
	}


}
