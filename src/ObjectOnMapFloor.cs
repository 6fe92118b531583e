/*
 * A buildable floor tile on one grid cell, drawn onto the shared floor tile map: layer 1 for
 * placed floors and layer 0 for previews. SetPosition, SetDisplay and RemoveDisplay keep those
 * tiles in step. When building finishes, the floor replaces any other floor on the cell, marks the
 * cell solid and refreshes ground speed and path-finding tags. Unless it is a pathway, it also
 * joins the room system and takes the room's prestige. OnDisable reverses those grid changes, and
 * static tables give movement and cleaning multipliers per floor type.
 */
using UnityEngine;
using System.Text;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;



public class ObjectOnMapFloor : ObjectOnMapBuild {

	/// <summary>
	/// Indexed by (int)FloorType + 2 through GetFloorSpeed; a floor type value of 0 reads index 2,
	/// a multiplier of 1.8.
	/// </summary>
	public static float[] m_oFloorSpeed = new float[] { 0.8f, 0.8f, 1.8f, 1.6f, 1.8f, 2.1f, 1.8f, 1.8f, 1.8f, 1.8f, 1.8f, 1.8f, 1.8f, 1.8f, 1.8f, 1.5f, 1.6f, 1.6f};
	/// <summary>
	/// Same indexing. Only index 8 (floor type value 6) doubles cleaning speed; every other entry
	/// is 1.
	/// </summary>
	public static float[] m_fCleaningSpeedBonus = new float[] { 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 2f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f};

    /// <summary>
    /// Set once tiles are drawn for the current position, so SetPosition erases them before drawing
    /// at the new spot.
    /// </summary>
    private bool m_bDisplayDone;

    // new structure for floor data.
    public FloorType m_eFloorType;

	public RoomManager.Room m_oRoom = null;

	public bool m_bFogOfWarVisible = false;
	/// <summary>
	/// Last prestige pushed to the grid. SetPrestige writes only when the value changes, and
	/// OnEnable resets it to 0.
	/// </summary>
	private float m_fPrestige = 0;

	/// <summary>
	/// Pathway floors are kept out of the room manager both when built and when removed.
	/// </summary>
	public bool m_bPathway;

	public ObjectOnMapFloor() {

	}

	public override void OnEnable() {
		base.OnEnable();
		m_bDisplayDone = false;
		m_fPrestige = 0;
	}

	public override void OnDisable() {
		base.OnDisable();
		if (GridMap.m_sGridMap != null && !m_oGridPosition.Equals(IntVector2.NegativeOne)) {
			if (m_bOnMap && GridMap.m_sGridMap.GetObjectOnMapGrid<ObjectOnMapFloor>(m_oGridPosition) == null) {
				// If there is no floor left on this tile then it is no longer a solid tile.
				GridMap.m_sGridMap.RemoveSolidFloor(m_oGridPosition.x, m_oGridPosition.y);
			}

			// Only finished floors changed speed, path-finding tags and prestige, so only they
			// undo them.
			if (m_bBuildFinished) {
				if (!m_bPathway && RoomManager.m_sRoomManager != null && m_oRoom != null) {
					RoomManager.m_sRoomManager.RemoveFloor(this);
				}
				GridMap.m_sGridMap.UpdateGroundSpeed(m_oGridPosition);
				GridMap.m_sGridMap.UpdateGroundPathFindTag(m_oGridPosition);
				SetPrestige(0);
			}
		}
	}

	public void RemoveFloorDisplay() {
		if (GridMap.m_sGridMap != null && !m_oGridPosition.Equals(IntVector2.NegativeOne)) {
			FloorType oFloorType = GridMap.m_sGridMap.m_oFloorTypeGrid[m_oGridPosition.x, m_oGridPosition.y];
			// A preview not placed on the map leaves the tile untouched while the grid records a
			// floor preview on that cell.
			if (!m_bOnMap && oFloorType != FloorType.NO_FLOOR && m_oTypeDisplay == ObjectOnMapDisplayType.PREVIEW && oFloorType == FloorType.FLOOR_PREVIEW) {
				return;
			}
		}

		if (m_oTypeDisplay == ObjectOnMapDisplayType.ON_MAP && GridMap.m_sGridMap != null) {
			GridMap.m_sGridMap.m_oTileMapFloor.RemoveFloor(1, m_oGridPosition.x, m_oGridPosition.y);
		}
		if(m_oTypeDisplay == ObjectOnMapDisplayType.PREVIEW || m_oTypeDisplay == ObjectOnMapDisplayType.PREVIEW_CAN_T_ON_POSITION) {
			if (GridMap.m_sGridMap != null) {
				GridMap.m_sGridMap.m_oTileMapFloor.RemoveFloor(0, m_oGridPosition.x, m_oGridPosition.y);
			}
		}
	}

	public void AddFloorDisplay() {
		if (m_oTypeDisplay == ObjectOnMapDisplayType.ON_MAP && GridMap.m_sGridMap != null) {
			if (m_bBuildFinished) {
				// FLOOR_FIRST_DISPLAY is offset by the floor type's enum value to pick that type's
				// tile. Unfinished placed floors show as a preview on layer 1.
				GridMap.m_sGridMap.m_oTileMapFloor.AddFloor(1, m_oGridPosition.x, m_oGridPosition.y, FloorDisplayType.FLOOR_FIRST_DISPLAY + (int)m_eFloorType);
			} else {
				GridMap.m_sGridMap.m_oTileMapFloor.AddFloor(1, m_oGridPosition.x, m_oGridPosition.y, FloorDisplayType.FLOOR_PREVIEW);
			}
		}
		if (m_oTypeDisplay == ObjectOnMapDisplayType.PREVIEW && GridMap.m_sGridMap != null) {
			GridMap.m_sGridMap.m_oTileMapFloor.AddFloor(0, m_oGridPosition.x, m_oGridPosition.y, FloorDisplayType.FLOOR_PREVIEW);
		}
		if (m_oTypeDisplay == ObjectOnMapDisplayType.PREVIEW_CAN_T_ON_POSITION && GridMap.m_sGridMap != null) {
			GridMap.m_sGridMap.m_oTileMapFloor.AddFloor(0, m_oGridPosition.x, m_oGridPosition.y, FloorDisplayType.FLOOR_PREVIEW_CAN_T_BUILD);
		}
		m_bDisplayDone = true;
	}

	public override void SetOnMap(Vector3 vPosition) {
		base.SetOnMap(vPosition);
	}

	public override void OnBuildFinished() {
		// The preview tile is cleared before base.OnBuildFinished so the finished tile can replace
		// it.
		RemoveFloorDisplay();

		List<ObjectOnMapFloor> oFloorToRemove = GridMap.m_sGridMap.GetObjectOnMapGridList<ObjectOnMapFloor>(new IntVector2(m_oGridPosition.x, m_oGridPosition.y));

		// Every other floor on the cell is removed through ForceDismantleFloor, bypassing the
		// occupancy check in Dismantle.
		foreach (ObjectOnMapFloor oFloorToDestroy in oFloorToRemove) {
			if (oFloorToDestroy != this) {
				oFloorToDestroy.ForceDismantleFloor();
			}
		}


		base.OnBuildFinished();
		if (GridMap.m_sGridMap != null) {
			GridMap.m_sGridMap.MakeSolideFloor(m_oGridPosition.x, m_oGridPosition.y, m_eFloorType);
			GridMap.m_sGridMap.UpdateGroundSpeed(m_oGridPosition);
			GridMap.m_sGridMap.UpdateGroundPathFindTag(m_oGridPosition);

			// Blood and fire zones are set on the new floor only once MapManager reports the map
			// loaded.
			if (MapManager.m_bIsMapLoaded) {
				GridMap.m_sGridMap.SetZone(m_oGridPosition.x, m_oGridPosition.y, GridMap.ZoneType.BLOOD_ZONE, true);
				GridMap.m_sGridMap.SetZone(m_oGridPosition.x, m_oGridPosition.y, GridMap.ZoneType.FIRE_ZONE, true);
			}
		}
		if (!m_bPathway) {
			RoomManager.m_sRoomManager.AddFloorCheckDoor(this);
			if (m_oRoom != null) {
				SetPrestige(m_oRoom.GetPrestige());
			}
		}
	}

	public void SetPrestige(float fPrestige) {
		if (m_fPrestige != fPrestige) {
			m_fPrestige = fPrestige;
			GridMap.m_sGridMap.SetPrestige(m_oGridPosition.x, m_oGridPosition.y, fPrestige);
		}
	}

	public override void SetPosition(Vector3 vPosition) {
		if (m_bDisplayDone) {
			RemoveFloorDisplay();
		}
		base.SetPosition(vPosition);
		AddFloorDisplay();
		m_bDisplayDone = true;
	}

	public override void SetDisplay(ObjectOnMapDisplayType eObjectOnMapDisplayType) {
		base.SetDisplay(eObjectOnMapDisplayType);
		AddFloorDisplay();
	}

	public override void RemoveDisplay(ObjectOnMapDisplayType eObjectOnMapDisplayType) {
		base.RemoveDisplay(eObjectOnMapDisplayType);
		RemoveFloorDisplay();
	}

	public override string GetExtraInfoDesc() {
		StringBuilder oStringBuilder = new StringBuilder();
		oStringBuilder.Append(base.GetExtraInfoDesc());
		// A speed of 1.8 gives (1.8 - 1) x 100 = 80, shown as "+80%".
		float fCraetedParcent = (GetFloorSpeed(m_eFloorType) - 1) * 100;
		oStringBuilder.AppendLine(ScriptLocalization.GUI_OBJECT_EXTRA_INFO_FLOOR_SPEED.Replace("[PERCENTAGE_SPEED]", "+" + Mathf.RoundToInt(fCraetedParcent).ToString()) + "%");

		// The cleaning line appears only for types whose multiplier is not 1; a multiplier of 2
		// shows "+100%".
		if (GetCleaningSpeed(m_eFloorType) != 1f) {
			float fCleaningCreatedParcent = (GetCleaningSpeed(m_eFloorType) - 1) * 100;
			oStringBuilder.AppendLine(ScriptLocalization.GUI_OBJECT_EXTRA_INFO_FLOOR_CLEANING_SPEED.Replace("[PERCENTAGE_SPEED]", "+" + Mathf.RoundToInt(fCleaningCreatedParcent).ToString()) + "%");
		}

		return oStringBuilder.ToString();
	}

	public override void Dismantle() {
		// Refuses with a text message while anything stands on the floor or ground of the cell.
		if (GridMap.m_sGridMap.m_oObjectOnFloorOrGroundGrid[m_oGridPosition.x, m_oGridPosition.y] != ObjectOnFloorOrGroundType.NO_OBJECT_ON_FLOOR_OR_GROUND) {
		    TextFeedBack.m_sTextFeedBack.DisplayTextWithIcon(ScriptLocalization.FLOOR_NO_FREE_CAN_T_DISMANTLE, GetCenterWorldPos());
		    return;
		}

		base.Dismantle();
	}

	/// <summary>
	/// Skips the occupancy check; OnBuildFinished uses it when a newly built floor replaces this
	/// one.
	/// </summary>
	public void ForceDismantleFloor() {
		base.Dismantle();
	}

	public override void Highlight() {
		base.Highlight();
		GridMap.m_sGridMap.m_oTileMapFloor.SetTileColor(m_oGridPosition.x, m_oGridPosition.y, ColorManager.DarkRed);
	}

	public override void StopHighlight() {
		base.StopHighlight();
		GridMap.m_sGridMap.m_oTileMapFloor.SetTileColor(m_oGridPosition.x, m_oGridPosition.y, ColorManager.White);
	}

	public override bool CanSet(int iGridX, int iGridY) {
		// Also requires no wall and no road on the cell.
		return base.CanSet(iGridX, iGridY) && GridMap.m_sGridMap.m_oWallTypeGrid[iGridX, iGridY] == WallType.NO_WALL && GridMap.m_sGridMap.GetObjectOnMapGrid<ObjectOnMapRoad>(new IntVector2(iGridX, iGridY)) == null;
	}

	public static float GetFloorSpeed(FloorType oFloorType) {
		// The +2 shift means the lowest mappable enum value, -2, reads index 0.
		return m_oFloorSpeed[(int)oFloorType + 2];
	}

	public static float GetCleaningSpeed(FloorType oFloorType) {
		return m_fCleaningSpeedBonus[(int)oFloorType + 2];
	}

	public void SetFogOfWar(bool Visible) {
		// Acting only on a change keeps each AddWatcherFogOfWar paired with one
		// RemoveWatcherFogOfWar.
		if (m_bFogOfWarVisible != Visible) {
			m_bFogOfWarVisible = Visible;
			if (m_bFogOfWarVisible) {
				GridMap.m_sGridMap.AddWatcherFogOfWar(m_oGridPosition.x, m_oGridPosition.y);
			} else {
				GridMap.m_sGridMap.RemoveWatcherFogOfWar(m_oGridPosition.x, m_oGridPosition.y);
			}
		}
	}
}
