/*
 * Rotating-wall trap. On start it plays the sprite animation and, if the cell behind the wall can
 * be walked to, moves every character in the zone there; otherwise it shows a blocked message.
 * When a room attractor exists, the trap only fires if a victim in the zone matches the
 * attractor's categories and virgin rule.
 */
using UnityEngine;

public class ObjectOnMapFuncTrapWallRotating : ObjectOnMapFuncTrapWall
{

	public override void OnEnable ()
	{
		base.OnEnable ();
		// Stops the basic wall display updates for this wall.
		GetComponent<ObjectOnMapWall>().SetUpdateBasicWallDisplay(false);
	}

	public override void OnStartTrap()
	{
		base.OnStartTrap ();
		GetComponentInChildren<tk2dSpriteAnimator>().Play();
		ObjectOnMapBuild oObjectOnMapBuild = GetObjectOnMapAttach () as ObjectOnMapBuild;
		// The target is on the far side of the wall from the zone: a zone offset of (0,-1) gives
		// the wall cell plus (0,1).
		IntVector2 vGridtargetPos = oObjectOnMapBuild.m_oGridPosition - m_oPlateDecalGridPosition;
		if (GridMap.m_sGridMap.IsFreePositionToWalkToOrWalkableFurniture(vGridtargetPos.x,vGridtargetPos.y, false)) {
			foreach (Character character in m_oZoneTrigger.m_oCharacterInTheZone) {
				ActionInfo oActionInfo=new ActionInfo();
				oActionInfo.m_vPosList.Add (character.transform.position);
				oActionInfo.m_vPosList.Add (GridMap.m_sGridMap.GetCenterCell (vGridtargetPos));
				character.m_oCharaterAI.ActionOnEvent (CharacterEvent.MOVED_BY_TRAP, oActionInfo);
				SoundManager.m_sSoundManager.PlayGameSound (SoundName.ROTATING_WALL,oObjectOnMapBuild.GetCenterWorldPos());
	
			}
		} else {
			// Shown when the cell behind is not free; no character is moved.
			TextFeedBack.m_sTextFeedBack.DisplayText(ScriptLocalization.TRAP_TURNING_WALL_BLOCKED, oObjectOnMapBuild.GetCenterWorldPos(), false, Color.white,
			                                         1);
		}
	}

	protected override bool TrapActiveExtraCondition()
	{
		// Category is a bitmask test against the attractor, and with m_bVirginOnly set only virgin
		// victims qualify. With no attractor, there is no extra condition.
		if (m_oRoomAttract != null) {
			foreach (Character character in m_oZoneTrigger.m_oCharacterInTheZone) {
				Victim victim = character as Victim;
				if (victim != null) {
					if ((victim.m_eVictimCategorie & m_oRoomAttract.m_eVictimeCat)!=0) {
						if (!m_oRoomAttract.m_bVirginOnly || victim.m_oVictimCarac.m_bVirgin) {
							return base.TrapActiveExtraCondition();
						}
					}
				}
			}
			// Without a qualifying victim in the zone, the trap does not fire.
			return false;
		} else {
			return base.TrapActiveExtraCondition();
		}
	}
}
