/*
 * Computes destination points for a group ordered to move to one target. A single character goes
 * straight to the target, while a larger group is laid out in rows of up to four slots, 20 units
 * apart, on the group's side of the target. Each slot is pulled back to the first solid hit on the
 * ray from the target. The static method reads its layer mask from the enabled instance, so one
 * must exist.
 */
using UnityEngine;
using System.Collections.Generic;

public class GroupCharacterPlacement : MonoBehaviour {
	public static GroupCharacterPlacement m_sGroupCharacterPlacement;
	public LayerMask m_oLayerMaskSolid = new LayerMask();
	const int I_NB_MONSTER_PER_ROW = 4;
	const float F_ROW_SIZE = 20;

	void OnEnable() {
		m_sGroupCharacterPlacement = this;
	}

	void OnDisable() {
		m_sGroupCharacterPlacement = null;
	}

	public static void GroupCharacterPlacementAroundPos(List<Character> oCharacterOnPositionList, Vector3 vTargetPosition, out List<Vector3> vFinalPosition) {
		vFinalPosition = new List<Vector3>();

		Vector3 vCenterMonsterPosition = Vector3.zero;
		int iNbMonsters = oCharacterOnPositionList.Count;

		foreach (Character oMonster in oCharacterOnPositionList) {
			vCenterMonsterPosition += oMonster.transform.position;
		}

		// One character gets the target itself; an empty list yields no points.
		if(iNbMonsters == 1) {
			foreach (Character oMonster in oCharacterOnPositionList) {
				vFinalPosition.Add(vTargetPosition);
				break;
			}
		}
		else {
			vCenterMonsterPosition /= iNbMonsters;

			// vArrowPosition points from the target back toward the group's average position, so
			// later rows fall on the group's side; the cross product with the forward axis gives
			// the sideways direction in the 2D plane.
			Vector3 vArrowPosition = (vCenterMonsterPosition - vTargetPosition).normalized;
			Vector3 vArrowPositionOrtho = Vector3.Cross(vArrowPosition, Vector3.forward);

			int iNbRows = 0;
			int iMaxColumns = 0;
			// Two characters share one row; larger groups use four columns.
			if(iNbMonsters < 3) {
				iNbRows = 1;
				iMaxColumns = iNbMonsters;
			}
			else {
				iNbRows = iNbMonsters / I_NB_MONSTER_PER_ROW;
				iMaxColumns = I_NB_MONSTER_PER_ROW;
			}

			int iPosX = 0;
			int iPosY = 0;
			int iNbMonstersPlaced = 0;

			// Centres a row on the target: four columns give sideways offsets of -30, -10, 10 and
			// 30.
			float fInitPos = ((iMaxColumns-1) * F_ROW_SIZE) * 0.5f;

			RaycastHit2D oRaycast;
			foreach (Character oMonster in oCharacterOnPositionList) {
				Vector3 vTargetPoint = vTargetPosition + vArrowPositionOrtho * (F_ROW_SIZE * iPosY - fInitPos);
				vTargetPoint = vTargetPoint + vArrowPosition * (F_ROW_SIZE * iPosX);

				Vector3 vArrow = vTargetPoint - vTargetPosition;
				// If the ray from the target to the slot hits something solid, the hit point
				// replaces the slot.
				oRaycast = Physics2D.Raycast(vTargetPosition, vArrow, vArrow.magnitude, m_sGroupCharacterPlacement.m_oLayerMaskSolid.value);
				if(oRaycast.collider != null) {
					vTargetPoint = new Vector3(oRaycast.point.x, oRaycast.point.y, 0);
				}

				vFinalPosition.Add(vTargetPoint);

				iPosY++;
				iNbMonstersPlaced++;

				if(iPosY == iMaxColumns) {
					iPosY = 0;
					iPosX++;
					// After each full row, the next one is recentred for the characters still
					// left. Example: six characters give a row of four and then a row of two at
					// -10 and 10.
					fInitPos = ((ToolExt.MinInt(iMaxColumns,iNbMonsters-iNbMonstersPlaced)-1) * F_ROW_SIZE) * 0.5f;
				}
			}
		}
	}
}
