/*
 * Tracks which characters, moving objects and grid objects sit on a set of trigger cells of the
 * grid map, and forwards their enter, leave and after-load events to assignable delegates.
 * RefreshZone is abstract. The protected BeforeSetingZone and AfterSettingZone pair unhooks the
 * per-cell map callbacks from the current cells and re-hooks them once the cell sets have changed,
 * then redraws the display. Trigger cells get character, moving-object, add/remove and build
 * callbacks. Covered cells outside the trigger set only get add/remove callbacks that recompute
 * the zone. The inside sets are rebuilt by scanning the map after load or repositioning, and each
 * tracked member has its disable event subscribed so it can be dropped when it goes away.
 */
using UnityEngine;

using System;
using System.Collections.Generic;


public abstract class ObjectOnMapFuncZoneTrigger : ObjectOnMapFunc
{
	[HideInInspector]
	public GridMap.GridCallBack m_oCharacterEnterGridCellInZone = null;
	[HideInInspector]
	public GridMap.GridCallBack m_oCharacterEnterZone = null;
	[HideInInspector]
	public GridMap.GridCallBack m_oCharacterLeaveZone = null;
	[HideInInspector]
	public GridMap.GridCallBack m_oCharacterInZoneAfterLoad = null;

	/// <summary>
	/// Characters counted inside the zone; each member has OnCharacterDie subscribed to its
	/// m_oCallDisable, and membership decides whether an enter is a first entry into the zone.
	/// </summary>
	protected HashSet<Character> m_oCharacterInside = new HashSet<Character>();
	protected HashSet<ObjectOnMapMoving> m_oObjectOnMapMovingInside = new HashSet<ObjectOnMapMoving>();

	[HideInInspector]
	public GridMap.GridObjectCallBack m_oObjectOnMapGridSetOnMapZone = null;
	[HideInInspector]
	public GridMap.GridObjectCallBack m_oObjectOnMapGridRemoveOnMapZone = null;
	[HideInInspector]
	public GridMap.GridObjectCallBack m_oObjectOnMapGridInZoneAfterLoad = null;

	[HideInInspector]
	public GridMap.BuildObjectCallBack m_oObjectOnMapBuildCallbackBuildOnMap = null;
	[HideInInspector]
	public GridMap.BuildObjectCallBack m_oObjectOnMapBuildCallbackBuildOnMapAfterLoad = null;

	[HideInInspector]
	public GridMap.GridObjectOnMapCallBack m_oObjectOnMapMoveEnterZone = null;
	[HideInInspector]
	public GridMap.GridObjectOnMapCallBack m_oObjectOnMapMoveLeaveZone = null;
	[HideInInspector]
	public GridMap.GridObjectOnMapCallBack m_oObjectOnMapMoveInZoneAfterLoad = null;

	public Color m_oZoneColor = Color.blue;

	public ToolExt.SimpleCallBack m_oBeforeUpdateZone = null;
	public ToolExt.SimpleCallBack m_oAfterUpdateZone = null;

	/// <summary>
	/// Cells whose events drive the zone delegates; InitZone draws one square per cell and
	/// IsInsideZone tests positions against this set.
	/// </summary>
	protected HashSet<IntVector2> m_oGridCellTrigger = new HashSet<IntVector2>();
	/// <summary>
	/// Cells whose object changes can alter the zone; the ones not also in m_oGridCellTrigger only
	/// get add/remove hooks that call RefreshZone.
	/// </summary>
	protected HashSet<IntVector2> m_oGridCellZoneCovered = new HashSet<IntVector2>();

	/// <summary>
	/// Squares handed back by ZoneFeedback; ClearDisplayZone deactivates and forgets them.
	/// </summary>
	protected HashSet<GameObject> m_oSquareZoneDisplay = new HashSet<GameObject>();
	/// <summary>
	/// A negative value stops InitZone from drawing any square.
	/// </summary>
	public int m_iZoneDisplayIndex = 0;

	public bool m_bDisplayOnSelect = true;

	/// <summary>
	/// True while the zone is shown, so RefreshDisplayZone redraws only a zone that is visible.
	/// </summary>
	private bool m_bDisplay = false;

	public override void OnDisable()
	{
		base.OnDisable();

		HideDisplayZone();
		// Unhooks while the cell sets are still filled; UpdateCallBack walks those sets to know
		// which map cells to detach from.
		ClearLinkAndInside();
		ClearDisplayZone();

		m_bDisplay = false;
	}

	/// <summary>
	/// Detaches from every map cell and from each tracked member's disable event, then empties all
	/// four sets; the zone stays empty until RefreshExistingElement rebuilds it.
	/// </summary>
	public void ClearLinkAndInside()
	{
		if (GridMap.m_sGridMap != null)
		{
			UpdateCallBack(false);
		}

		foreach (Character oCharacter in m_oCharacterInside)
		{
			oCharacter.m_oCallDisable -= OnCharacterDie;
		}

		foreach (ObjectOnMapMoving oObjectOnMapMove in m_oObjectOnMapMovingInside)
		{
			oObjectOnMapMove.m_oCallbackOnDisable -= OnObjectOnMapDisable;
		}

		m_oObjectOnMapMovingInside.Clear();
		m_oCharacterInside.Clear();
		m_oGridCellTrigger.Clear();
		m_oGridCellZoneCovered.Clear();
	}

	/// <summary>
	/// Si il y a un changement dans la fonction de visiblité il faut la refaire pour obtenir la nouvelle portée du bonus
	/// </summary>
	protected void BeforeSetingZone()
	{
		if (m_oBeforeUpdateZone != null)
		{
			m_oBeforeUpdateZone();
		}

		// The removal walks the old cell sets, so the cells must be changed only after this call
		// for each -= to match the earlier +=.
		UpdateCallBack(false);
	}

	protected void AfterSettingZone()
	{
		// Hooks the new cells and redraws before m_oAfterUpdateZone runs, so listeners see a zone
		// that is already registered.
		UpdateCallBack(true);
		RefreshDisplayZone();

		if (m_oAfterUpdateZone != null)
		{
			m_oAfterUpdateZone();
		}
	}

	private void RefreshDisplayZone()
	{
		// Colour or zone changes on a hidden zone create no squares.
		if (m_bDisplay)
		{
			ClearDisplayZone();
			InitZone();
		}
	}

	public void HideDisplayZone()
	{
		ClearDisplayZone();
		m_bDisplay = false;
	}

	public void ShowDisplayZone()
	{
		ClearDisplayZone();
		InitZone();
		m_bDisplay = true;
	}

	public virtual void ClearDisplayZone()
	{
		foreach (GameObject oSquare in m_oSquareZoneDisplay)
		{
			oSquare.SetActive(false);
		}
		m_oSquareZoneDisplay.Clear();
	}

	public virtual void InitZone()
	{
		// Nothing is drawn when the object is inactive, the index is negative or no ZoneFeedback
		// exists; each trigger cell becomes a square from (x, y) to (x+1, y-1), e.g. cell (3,5)
		// spans to (4,4).
		if (gameObject.activeInHierarchy == true && m_iZoneDisplayIndex >= 0 && ZoneFeedback.m_sZoneFeedback != null)
		{
			foreach (IntVector2 oGridCell in m_oGridCellTrigger)
			{
				GameObject oSqare = ZoneFeedback.m_sZoneFeedback.DisplaySquareZone(m_iZoneDisplayIndex, m_oObjectOnMapLinked.gameObject, oGridCell, new IntVector2(oGridCell.x + 1, oGridCell.y - 1), m_oZoneColor);
				m_oSquareZoneDisplay.Add(oSqare);
			}
		}
	}

	public void SetColor(Color oColor)
	{
		m_oZoneColor = oColor;
		RefreshDisplayZone();
	}

	#region ui
	public override void OnSelected()
	{
		base.OnSelected();

		// The same m_bDisplayOnSelect flag gates the display both on selection and in the setting
		// helpers.
		if (m_bDisplayOnSelect == true)
		{
			ShowDisplayZone();
		}
	}

	public override void OnUnselected()
	{
		base.OnUnselected();

		if (m_bDisplayOnSelect == true)
		{
			HideDisplayZone();
		}
	}
	#endregion

	#region ObjectOnMapSetings
	public override void SetPosition(Vector3 vposition)
	{
		base.SetPosition(vposition);
		// Drops every link made for the old cells, then rebuilds the zone and the inside sets
		// around the new position.
		ClearLinkAndInside();
		RefreshExistingElement();
	}

	public override void ShowGUIHelperOnSetting()
	{
		base.ShowGUIHelperOnSetting();

		if (m_bDisplayOnSelect == true)
		{
			ShowDisplayZone();
		}
	}

	public override void HideGUIHelperOnSetting()
	{
		base.HideGUIHelperOnSetting();

		if (m_bDisplayOnSelect == true)
		{
			HideDisplayZone();
		}
	}
	#endregion

	#region map
	public override void AfterAllObjectOnMapLoad()
	{
		base.AfterAllObjectOnMapLoad();
		RefreshExistingElement();
		// The zone is rebuilt and the after-load delegates fired first, then any display left from
		// setting is hidden.
		HideDisplayZone();
	}

	/// <summary>
	/// Rafraichi les objet déjas présent dans la zone et appel les callback correspondant
	/// N'est pas appelé lors de l'ajout sur map car les méthodes GridObjectAddOnMap et GridCallBackEnter se charge des callback 
	/// </summary>
	public void RefreshExistingElement()
	{
		// The two scans after it read m_oGridCellTrigger as it stands once RefreshZone has run.
		RefreshZone();
		RefreshCharacterInside();
		RefreshObjectOnMapMovingInside();

		//Character
		if (m_oCharacterInZoneAfterLoad != null)
		{
			foreach (Character oCharacter in m_oCharacterInside)
			{
				m_oCharacterInZoneAfterLoad(oCharacter, oCharacter.m_oCharacterMove.m_oGridPos.x, oCharacter.m_oCharacterMove.m_oGridPos.y);
			}
		}

		//Objet on map grid
		if (m_oObjectOnMapGridInZoneAfterLoad != null)
		{
			foreach (IntVector2 oGridCell in m_oGridCellTrigger)
			{
				HashSet<ObjectOnMapGrid> oObjectOnMapGridList = GridMap.m_sGridMap.m_oObjectOnMapGrid[oGridCell.x, oGridCell.y];
				foreach (ObjectOnMapGrid oObjectOnMapGrid in oObjectOnMapGridList)
				{
					m_oObjectOnMapGridInZoneAfterLoad(oObjectOnMapGrid, oGridCell.x, oGridCell.y);
				}
			}
		}

		//Objet on map build
		if (m_oObjectOnMapBuildCallbackBuildOnMapAfterLoad != null)
		{
			foreach (IntVector2 oGridCell in m_oGridCellTrigger)
			{
				List<ObjectOnMapBuild> oObjectOnMapBuildList = GridMap.m_sGridMap.GetObjectOnMapGridList<ObjectOnMapBuild>(oGridCell);
				foreach (ObjectOnMapBuild oObjectOnMapBuild in oObjectOnMapBuildList)
				{
					m_oObjectOnMapBuildCallbackBuildOnMapAfterLoad(oObjectOnMapBuild, oGridCell.x, oGridCell.y);
				}
			}
		}

		//Objet on map moving
		if (m_oObjectOnMapMoveInZoneAfterLoad != null)
		{
			foreach (ObjectOnMapMoving oObjectOnMapMove in m_oObjectOnMapMovingInside)
			{
				m_oObjectOnMapMoveInZoneAfterLoad(oObjectOnMapMove, oObjectOnMapMove.m_oGridPosition.x, oObjectOnMapMove.m_oGridPosition.y);
			}
		}
	}

	public void RefreshObjectOnMapMovingInside()
	{
		// The HashSet keeps a single entry per object even when it is listed under several trigger
		// cells.
		m_oObjectOnMapMovingInside.Clear();
		foreach (IntVector2 oGridCell in m_oGridCellTrigger)
		{
			List<ObjectOnMapMoving> oObjectOnMapMovingList = GridMap.m_sGridMap.GetObjectOnMapList<ObjectOnMapMoving>(oGridCell);
			for (int i = 0; i < oObjectOnMapMovingList.Count; i++)
			{
				ObjectOnMapMoving oObjectOnMapMove = oObjectOnMapMovingList[i];
				m_oObjectOnMapMovingInside.Add(oObjectOnMapMove);
				oObjectOnMapMove.m_oCallbackOnDisable += OnObjectOnMapDisable;
			}
		}
	}

	public void RefreshCharacterInside()
	{
		m_oCharacterInside.Clear();
		foreach (IntVector2 oGridCell in m_oGridCellTrigger)
		{
			List<Character> oCharacterList = GridMap.m_sGridMap.m_oGridCharacterList[oGridCell.x, oGridCell.y];
			foreach (Character oCharacter in oCharacterList)
			{
				m_oCharacterInside.Add(oCharacter);
				oCharacter.m_oCallDisable += OnCharacterDie;
			}
		}
	}

	/// <summary>
	/// Enregistre les fonctions qui mettent à jour le bonus lors d'un changement sur la map, sur les cases de la zone et sur celles recouvertes par la portée du bonus
	/// </summary>
	private void UpdateCallBack(bool bAdd)
	{
		if (GridMap.m_sGridMap != null)
		{
			//On enregistre sur les case de notre zone
			foreach (IntVector2 oGridCell in m_oGridCellTrigger)
			{
				if (bAdd == true)
				{
					GridMap.m_sGridMap.m_oCaracterGridCallbackEnter[oGridCell.x, oGridCell.y] += GridCallBackEnter;
					GridMap.m_sGridMap.m_oCaracterGridCallbackLeave[oGridCell.x, oGridCell.y] += GridCallBackLeave;

					GridMap.m_sGridMap.m_oObjectOnMapGridCallbackAddOnMap[oGridCell.x, oGridCell.y] += GridObjectAddOnMap;
					GridMap.m_sGridMap.m_oObjectOnMapGridCallbackRemoveFromMap[oGridCell.x, oGridCell.y] += GridObjectRemoveOnMap;

					GridMap.m_sGridMap.m_oObjectOnMapMovingCallbackEnter[oGridCell.x, oGridCell.y] += ObjectOnMapMoveEnter;
					GridMap.m_sGridMap.m_oObjectOnMapMovingCallbackLeave[oGridCell.x, oGridCell.y] += ObjectObjectOnMapMoveLeave;

					GridMap.m_sGridMap.m_oObjectOnMapGridCallbackBuildOnMap[oGridCell.x, oGridCell.y] += ObjectBuildFinishedOnMap;
				}
				else
				{
					GridMap.m_sGridMap.m_oCaracterGridCallbackEnter[oGridCell.x, oGridCell.y] -= GridCallBackEnter;
					GridMap.m_sGridMap.m_oCaracterGridCallbackLeave[oGridCell.x, oGridCell.y] -= GridCallBackLeave;

					GridMap.m_sGridMap.m_oObjectOnMapGridCallbackAddOnMap[oGridCell.x, oGridCell.y] -= GridObjectAddOnMap;
					GridMap.m_sGridMap.m_oObjectOnMapGridCallbackRemoveFromMap[oGridCell.x, oGridCell.y] -= GridObjectRemoveOnMap;

					GridMap.m_sGridMap.m_oObjectOnMapMovingCallbackEnter[oGridCell.x, oGridCell.y] -= ObjectOnMapMoveEnter;
					GridMap.m_sGridMap.m_oObjectOnMapMovingCallbackLeave[oGridCell.x, oGridCell.y] -= ObjectObjectOnMapMoveLeave;

					GridMap.m_sGridMap.m_oObjectOnMapGridCallbackBuildOnMap[oGridCell.x, oGridCell.y] -= ObjectBuildFinishedOnMap;
				}
			}

			//On enregistre sur les case recouvert par notre bonus
			foreach (IntVector2 oGridCell in m_oGridCellZoneCovered)
			{
				// Cells in both sets are already hooked through GridObjectAddOnMap and
				// GridObjectRemoveOnMap, which call the cover handlers themselves, so skipping
				// them avoids a second RefreshZone per change.
				if (m_oGridCellTrigger.Contains(oGridCell) == false)
				{
					if (bAdd == true)
					{
						GridMap.m_sGridMap.m_oObjectOnMapGridCallbackAddOnMap[oGridCell.x, oGridCell.y] += GridObjectAddOnMapCoverZone;
						GridMap.m_sGridMap.m_oObjectOnMapGridCallbackRemoveFromMap[oGridCell.x, oGridCell.y] += GridObjectRemoveOnMapCoverZone;
					}
					else
					{
						GridMap.m_sGridMap.m_oObjectOnMapGridCallbackAddOnMap[oGridCell.x, oGridCell.y] -= GridObjectAddOnMapCoverZone;
						GridMap.m_sGridMap.m_oObjectOnMapGridCallbackRemoveFromMap[oGridCell.x, oGridCell.y] -= GridObjectRemoveOnMapCoverZone;
					}
				}
			}
		}
	}

	/// <summary>
	/// The zone-enter delegate fires only when the character was outside, the per-cell delegate on
	/// every trigger cell entered; stepping from one trigger cell to a neighbouring one fires only
	/// m_oCharacterEnterGridCellInZone.
	/// </summary>
	public void GridCallBackEnter(Character oCharacter, int iX, int iY)
	{
		if (m_oCharacterInside.Contains(oCharacter) == false)
		{
			m_oCharacterInside.Add(oCharacter);
			oCharacter.m_oCallDisable += OnCharacterDie;

			if (m_oCharacterEnterZone != null)
			{
				m_oCharacterEnterZone(oCharacter, iX, iY);
			}
		}

		if (m_oCharacterEnterGridCellInZone != null)
		{
			m_oCharacterEnterGridCellInZone(oCharacter, iX, iY);
		}
	}

	public void GridCallBackLeave(Character oCharacter, int iX, int iY)
	{
		// Tests the character's current grid position rather than iX/iY, so leaving one trigger
		// cell for another keeps it inside; this relies on m_oGridPos already holding the new cell
		// when the leave callback runs.
		if (IsInsideZone(oCharacter.m_oCharacterMove.m_oGridPos) == false)
		{
			m_oCharacterInside.Remove(oCharacter);
			oCharacter.m_oCallDisable -= OnCharacterDie;

			if (m_oCharacterLeaveZone != null)
			{
				m_oCharacterLeaveZone(oCharacter, iX, iY);
			}
		}
	}

	/// <summary>
	/// Virtual so a subclass can change the test; the base compares the position against every
	/// trigger cell with Equals.
	/// </summary>
	public virtual bool IsInsideZone(IntVector2 oGridPosition)
	{
		foreach (IntVector2 vTriggerCell in m_oGridCellTrigger)
		{
			if (oGridPosition.Equals(vTriggerCell))
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Reports a leave at the character's last grid position and unsubscribes, so a disabled
	/// character is removed without any grid leave event.
	/// </summary>
	private void OnCharacterDie(Character oCharacter)
	{
		m_oCharacterInside.Remove(oCharacter);

		if (m_oCharacterLeaveZone != null)
		{
			m_oCharacterLeaveZone(oCharacter, oCharacter.m_oCharacterMove.m_oGridPos.x, oCharacter.m_oCharacterMove.m_oGridPos.y);
		}

		oCharacter.m_oCallDisable -= OnCharacterDie;
	}

	/// <summary>
	/// Returns the live set rather than a copy, so a caller that changes it changes the zone state.
	/// </summary>
	public HashSet<Character> GetCharacterInside()
	{
		return m_oCharacterInside;
	}

	public HashSet<IntVector2> GetGridCellTriggerList()
	{
		return m_oGridCellTrigger;
	}

	//PERMET DE GERER LA NOUVELLE POSITION DU BONUS
	//Appeler si un objet recouvre une des case de la portée
	public void GridObjectAddOnMapCoverZone(ObjectOnMapGrid oObjectOnMapGrid, int iX, int iy)
	{
		// Changes made by the linked object itself are ignored, so placing or removing the owner
		// does not recompute its own zone.
		if (oObjectOnMapGrid != m_oObjectOnMapLinked)
		{
			RefreshZone();
		}
	}

	public void GridObjectRemoveOnMapCoverZone(ObjectOnMapGrid oObjectOnMapGrid, int iX, int iy)
	{
		if (oObjectOnMapGrid != m_oObjectOnMapLinked)
		{
			RefreshZone();
		}
	}

	////////////////////////////////////////////////
	//BONUS AREA
	public void GridObjectAddOnMap(ObjectOnMapGrid oObjectOnMapGrid, int iX, int iy)
	{
		if (oObjectOnMapGrid != m_oObjectOnMapLinked)
		{
			// The cover handler recomputes the zone before the set-on-map delegate fires, so that
			// delegate sees the updated cells.
			GridObjectAddOnMapCoverZone(oObjectOnMapGrid, iX, iy);
			if (m_oObjectOnMapGridSetOnMapZone != null)
			{
				m_oObjectOnMapGridSetOnMapZone(oObjectOnMapGrid, iX, iy);
			}
		}
	}

	public void GridObjectRemoveOnMap(ObjectOnMapGrid oObjectOnMapGrid, int iX, int iy)
	{
		if (oObjectOnMapGrid != m_oObjectOnMapLinked)
		{
			GridObjectRemoveOnMapCoverZone(oObjectOnMapGrid, iX, iy);
			if (m_oObjectOnMapGridRemoveOnMapZone != null)
			{
				m_oObjectOnMapGridRemoveOnMapZone(oObjectOnMapGrid, iX, iy);
			}
		}
	}

	public void ObjectOnMapMoveEnter(ObjectOnMapMoving oObjectOnMapMove, int iX, int iy)
	{
		if (m_oObjectOnMapMovingInside.Contains(oObjectOnMapMove) == false)
		{
			m_oObjectOnMapMovingInside.Add(oObjectOnMapMove);
			oObjectOnMapMove.m_oCallbackOnDisable += OnObjectOnMapDisable;

			if (m_oObjectOnMapMoveEnterZone != null)
			{
				m_oObjectOnMapMoveEnterZone(oObjectOnMapMove, iX, iy);
			}
		}
	}

	public void ObjectObjectOnMapMoveLeave(ObjectOnMapMoving oObjectOnMapMove, int iX, int iy)
	{
		// A deactivated object counts as leaving even when its cell is still in the zone;
		// OnObjectOnMapDisable depends on this.
		if (IsInsideZone(oObjectOnMapMove.m_oGridPosition) == false || oObjectOnMapMove.gameObject.activeInHierarchy == false)
		{
			m_oObjectOnMapMovingInside.Remove(oObjectOnMapMove);
			oObjectOnMapMove.m_oCallbackOnDisable -= OnObjectOnMapDisable;

			if (m_oObjectOnMapMoveLeaveZone != null)
			{
				m_oObjectOnMapMoveLeaveZone(oObjectOnMapMove, iX, iy);
			}
		}
	}

	private void OnObjectOnMapDisable(ObjectOnMap oObjectOnMapMove)
	{
		// The as-cast yields null for a sender that is not an ObjectOnMapMoving; in this file only
		// ObjectOnMapMoving instances subscribe this handler.
		ObjectObjectOnMapMoveLeave(oObjectOnMapMove as ObjectOnMapMoving, oObjectOnMapMove.m_oGridPosition.x, oObjectOnMapMove.m_oGridPosition.y);
	}

	public void ObjectBuildFinishedOnMap(ObjectOnMapBuild oObjectOnMapBuild, int iX, int iy)
	{
		// Recomputes the zone before the build delegate runs; unlike the add handlers, there is no
		// check against the linked object.
		RefreshZone();
		if (m_oObjectOnMapBuildCallbackBuildOnMap != null)
		{
			m_oObjectOnMapBuildCallbackBuildOnMap(oObjectOnMapBuild, iX, iy);
		}
	}

	/// <summary>
	/// Rebuilds the trigger set from the covered cells by casting a ray from oStartPoint to each
	/// covered cell with the given visibility test; with no VisibilityCalculator the set is left
	/// empty.
	/// </summary>
	public void IntCellTriggerFromCellCover(IntVector2 oStartPoint, VisibilityCalculator.IsVisible oIsVisibleFunction)
	{
		m_oGridCellTrigger.Clear();

		//Detérmine quelle cases de notre zone peuvent activer le bonus
		if (VisibilityCalculator.m_sVisibilityCalculator != null)
		{
			foreach (IntVector2 iGridCellInPlant in m_oGridCellZoneCovered)
			{
				IntVector2 iFirstCell = VisibilityCalculator.m_sVisibilityCalculator.Ray(oStartPoint, iGridCellInPlant, false, oIsVisibleFunction);
				if (iFirstCell.Equals(iFirstCell))
				{
					m_oGridCellTrigger.Add(iGridCellInPlant);
				}
			}
		}
	}
	#endregion

	/// <summary>
	/// Runs on load, on repositioning and on any add, remove or build on a trigger or covered cell.
	/// </summary>
	public abstract void RefreshZone();
}
