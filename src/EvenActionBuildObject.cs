/*
 * Places a finished object of a given type on the grid when an event action runs, then quickly
 * pans the player camera to it. The cell is either a fixed position passed in or, with the
 * two-argument constructor, worked out at action time from the front door, the first road object
 * and the map's road entry. The base text step runs before the object is placed.
 */
using UnityEngine;

public class EvenActionBuildObject : EventActionText
{
	ObjectOnMapType m_oBuildType;

	IntVector2 m_oPosition;
	enum BuildPos { CUSTOM_POSITION, ROAD_BORDER_OR_FRONT_DOOR }

	/// <summary>
	/// Set by the constructor. Only the three-argument constructor fills m_oPosition, which is read
	/// only in the custom mode.
	/// </summary>
	BuildPos m_oBuildPos;

	public EvenActionBuildObject(string sText, ObjectOnMapType oBuildType, IntVector2 oPosition) : base(sText)
	{
		m_oBuildType = oBuildType;
		m_oPosition = oPosition;
		m_oBuildPos = BuildPos.CUSTOM_POSITION;
	}

	public EvenActionBuildObject(string sText, ObjectOnMapType oBuildType) : base(sText)
	{
		m_oBuildType = oBuildType;
		m_oBuildPos = BuildPos.ROAD_BORDER_OR_FRONT_DOOR;
	}


	public override void DoAction(EventMessageBox oEventMessageBox)
	{
		base.DoAction(oEventMessageBox);

		GameObject oDoor = ObjectOnMapManager.m_sObjectOnMapManager.GetFreeGameObject((int)m_oBuildType);
		ObjectOnMap oObjectDoor = oDoor.GetComponent<ObjectOnMap>();
		oObjectDoor.GetComponent<ObjectOnMap>().SetOnMap(GridMap.m_sGridMap.GetCenterCell(this.GetBuildPos()));
		// The object is marked finished at once instead of going through normal construction.
		oObjectDoor.GetComponent<ObjectOnMapBuild>().ForceBuildFinished();

		Camera oCameraPlayer = MapBuilderInteraction.m_sMapEditorInteraction.m_oPlayerCamera;
		oCameraPlayer.GetComponent<CameraPanning>().QuickPanOnPos(GridMap.m_sGridMap.GetCenterCell(oObjectDoor.m_oGridPosition));
	}

	private IntVector2 GetBuildPos()
	{
		if (m_oBuildPos == BuildPos.CUSTOM_POSITION)
			return m_oPosition;
		if (ObjectOnMapDoor.m_oFrontDoor != null)
		{
			IntVector2 entryPoint = (ObjectOnMap.m_oObjectOnMapListByType[ObjectOnMapType.ROAD][0] as ObjectOnMapRoad).m_oGridPosition;
			if (entryPoint.y > ObjectOnMapDoor.m_oFrontDoor.m_oGridPosition.y)//front door is not faced to entry point
				return new IntVector2(ObjectOnMapDoor.m_oFrontDoor.m_oGridPosition.x, entryPoint.y);
			return new IntVector2(ObjectOnMapDoor.m_oFrontDoor.m_oGridPosition.x, entryPoint.y);
		}
		else
			return GridMap.m_sGridMap.GetGridPositionFromWorldPos(GridMap.m_sGridMap.m_oRoadEnterPosition[0]);
	}
}
