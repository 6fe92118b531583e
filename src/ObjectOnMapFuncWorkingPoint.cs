/*
 * Manages the WorkingPosition children of a map object. While the object is placed their cells are
 * marked on the grid map, and the marks are cleared when it is disabled. While the object is
 * selected or being previewed, at most m_iNbWorkingposShow of them are shown. Preview display
 * colours them forbidden or allowed. CanSet decides whether a cell may hold a working position:
 * either by the attached object's own rule, or by requiring a walkable floor cell with nothing on
 * it and no existing working position.
 */
using UnityEngine;

public class ObjectOnMapFuncWorkingPoint : ObjectOnMapFunc
{
	[HideInInspector]
	public WorkingPosition[] m_oWorkingPositionList;
	public WorkingPosSet m_eCanBeSetLikeObjectOnMapAttached;

	[HideInInspector]
	public int m_iNbWorkingposShow = -1;

	public override void OnEnable ()
	{
		base.OnEnable ();

		ShowWorkingPos ();
	}
	
	public override void OnDisable ()
	{
		base.OnDisable ();
		// Grid marks are cleared only for a placed object, matching SetOnMap, which sets them.
		if (m_oObjectOnMapLinked.IsOnMap()) {
			SetWorkingPosOnGridMap (false);
		}
		// Reset so the next enable or placement fetches the list and count again.
		m_iNbWorkingposShow = -1;
		m_oWorkingPositionList = null;

	}
	
	public override void SetOnMap (Vector3 vPosition)
	{
		base.SetOnMap (vPosition);
		m_oWorkingPositionList = GetComponentsInChildren<WorkingPosition> ();
		if (m_iNbWorkingposShow == -1) {
			m_iNbWorkingposShow = m_oWorkingPositionList.Length;
		}
		SetWorkingPosOnGridMap (true);
		
	}


	public override void OnSelected ()
	{
		base.OnSelected ();
		ShowWorkingPos ();
	}
	
	public override void OnUnselected ()
	{
		base.OnUnselected ();
		HideAllWorkiPos ();
	}

	public override void SetDisplay (ObjectOnMapDisplayType eObjectOnMapDisplayType)
	{
		// Before placement the list is fetched again on every call, so the preview reflects the
		// current children.
		if (!m_oObjectOnMapLinked.IsOnMap()) {
			m_oWorkingPositionList = GetComponentsInChildren<WorkingPosition> ();
		}
		base.SetDisplay (eObjectOnMapDisplayType);

		if (eObjectOnMapDisplayType == ObjectOnMapDisplayType.PREVIEW_CAN_T_ON_POSITION) {
			foreach (WorkingPosition oWorkingPosition in m_oWorkingPositionList) {
				oWorkingPosition.SetForbiddenColor ();
			}
		} else {
			if (m_oWorkingPositionList != null) {
				foreach (WorkingPosition oWorkingPosition in m_oWorkingPositionList) {
					oWorkingPosition.SetAllowedColor ();
				}
			}
		}
	}

	public WorkingPosition[] GetworkingPositionList()
	{
		return m_oWorkingPositionList;
	}

	private void SetWorkingPosOnGridMap(bool bOnGridMap)
	{
		if (m_oWorkingPositionList != null) {
			foreach (WorkingPosition oWorkingPosition in m_oWorkingPositionList) {
				IntVector2 vGridPos=oWorkingPosition.GetGridPos();
				if (GridMap.m_sGridMap != null) {
					GridMap.m_sGridMap.SetWorkingPos (vGridPos.x, vGridPos.y, bOnGridMap);
				}
			}
		}
	}



	private void HideAllWorkiPos()
	{
		// The list is fetched again when the object is not placed or has no list yet; once placed,
		// the cached list is kept.
		if (!m_oObjectOnMapLinked.IsOnMap()||m_oWorkingPositionList == null) {
			m_oWorkingPositionList = GetComponentsInChildren<WorkingPosition> ();
		}
		for (int i = 0; i < m_oWorkingPositionList.Length; i++) {
			m_oWorkingPositionList [i].Hide ();
		}
	}

	private void ShowWorkingPos ()
	{
		if (!m_oObjectOnMapLinked.IsOnMap()||m_oWorkingPositionList == null) {
			m_oWorkingPositionList = GetComponentsInChildren<WorkingPosition> ();
			if (m_iNbWorkingposShow == -1) {
				m_iNbWorkingposShow = m_oWorkingPositionList.Length;
			}
		}
		// Shows the first N children in list order. Example: 5 children with a limit of 3 shows
		// indices 0 to 2.
		int iCount = ToolExt.MinInt(m_oWorkingPositionList.Length, m_iNbWorkingposShow);
		for(int i=0;i<iCount;i++){
			m_oWorkingPositionList[i].Show();
		}
	}

	public void RefreshNbWorkposShow(int iNbWorkingPosShow)
	{
		// Everything is hidden first, so lowering the count also hides the extra positions.
		HideAllWorkiPos ();
		m_iNbWorkingposShow = iNbWorkingPosShow;
		ShowWorkingPos ();
	}

	public virtual bool CanSet(IntVector2 oGridPosition,ObjectOnMapGrid oObjectOnMapGrid)
	{
		// In this mode the attached grid object's own placement rule decides.
		if (m_eCanBeSetLikeObjectOnMapAttached == WorkingPosSet.LIKE_OBJECT_ON_M_ATTACHED) {
			return oObjectOnMapGrid.CanSet(oGridPosition.x,oGridPosition.y);
		}
		return GridMap.m_sGridMap.GetObjectOnMapGrid<ObjectOnMapFloor> (new IntVector2 (oGridPosition.x, oGridPosition.y)) !=null
			&& GridMap.m_sGridMap.IsWalkable(oGridPosition.x,oGridPosition.y) && GridMap.m_sGridMap.m_oObjectOnFloorOrGroundGrid[oGridPosition.x,oGridPosition.y]==ObjectOnFloorOrGroundType.NO_OBJECT_ON_FLOOR_OR_GROUND
				&& !GridMap.m_sGridMap.m_oWorkingPosGrid[oGridPosition.x,oGridPosition.y];
	}

	public override void GetData (Newtonsoft.Json.Linq.JObject oData)
	{
		base.GetData (oData);
		// Working positions start hidden after data is read and after all objects load.
		HideAllWorkiPos ();
	}

	public override void AfterAllObjectOnMapLoad ()
	{
		base.AfterAllObjectOnMapLoad ();
		HideAllWorkiPos ();
	}
}
