/*
 * Wall trap that, when it starts, pushes each character in the zone away from the wall along its
 * facing. It sends a MOVED_BY_TRAP event holding the character's current position and a target
 * position.
 */
using UnityEngine;

public class ObjectOnMapFuncTrapWallPushing : ObjectOnMapFuncTrapWall
{
	private int m_oPushPower = 2;


	public override void OnStartTrap()
	{
		foreach (Character character in m_oZoneTrigger.m_oCharacterInTheZone) {
			ActionInfo oActionInfo=new ActionInfo();
			oActionInfo.m_vPosList.Add (character.transform.position);
			IntVector2 vGridPos=(GetObjectOnMapAttach() as ObjectOnMapGrid).m_oGridPosition + m_oPlateDecalGridPosition;
			// Starts at the zone cell and casts a visibility ray toward the cell m_oPushPower
			// offsets further; the cell the ray returns becomes the target.
			IntVector2 vTargetGridPos = VisibilityCalculator.m_sVisibilityCalculator.Ray (vGridPos, vGridPos + m_oPlateDecalGridPosition * m_oPushPower,false);
			Vector3 vTargetPos=GridMap.m_sGridMap.GetCenterCell(vTargetGridPos);
			// Each axis of the direction is reduced to -1, 0 or 1. The target is then nudged 0.4
			// of a cell along it, with y negated for the world offset. Example: offset (0,-1)
			// gives direction (0,-1) and a world shift of +0.4 cell height in y.
			IntVector2 dir=vTargetGridPos-vGridPos;
			if (dir.x!=0) {
				dir.x /= Mathf.Abs(dir.x);
			}
			if (dir.y != 0) {
				dir.y /= Mathf.Abs(dir.y);
			}

			vTargetPos+=new Vector3(dir.x*0.4f*GridMap.m_sGridMap.m_fCellWidth,-dir.y*0.4f*GridMap.m_sGridMap.m_fCellHeight,0);
			oActionInfo.m_vPosList.Add (vTargetPos);
			character.m_oCharaterAI.ActionOnEvent (CharacterEvent.MOVED_BY_TRAP, oActionInfo);
			SoundManager.m_sSoundManager.PlayGameSound (SoundName.ROTATING_WALL,(GetObjectOnMapAttach() as ObjectOnMapGrid).GetCenterWorldPos());

		}
	}

}
