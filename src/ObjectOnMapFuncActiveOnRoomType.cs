/*
 * Activation condition met when the room at the linked grid object's grid position has the
 * configured room type. OnRoomTypeChange re-runs the shared refresh. When the condition fails on a
 * finished build, a wrong-room-type marker from the GUI provider is placed at the object's center;
 * it is deactivated and dropped when the reason is hidden. The info text names the needed room
 * type when the object is off the map, and flags the wrong type in red for finished builds.
 */
using UnityEngine;

/// <summary>
/// check all attached premises (or just itself if ground grid) and return true if ALL of them have the correct room type
/// </summary>
public class ObjectOnMapFuncActiveOnRoomType : ObjectOnMapFuncActiveCondition
{
    public RoomType m_oRoomType;

    private GameObject m_oWrongRoomTypeDisplay;

    #region Unity Callbacks
    public override void DisplayDeactiveReason()
    {
        base.DisplayDeactiveReason();

        // The marker is created only for finished builds, only when a GUI provider exists, and
        // only if none is held yet, so repeated display calls reuse the same marker.
        if (m_oObjectOnMapLinked is ObjectOnMapBuild && (m_oObjectOnMapLinked as ObjectOnMapBuild).IsBuildFinish() && m_oWrongRoomTypeDisplay == null && GUIProvider.m_sGUIProvider != null)
        {
            m_oWrongRoomTypeDisplay = GUIProvider.m_sGUIProvider.GetGUIIngame(GUIProvider.GUIType.WRONG_ROOM_TYPE);
            m_oWrongRoomTypeDisplay.transform.position = (m_oObjectOnMapLinked as ObjectOnMapGrid).GetCenterWorldPos();
        }
    }

    public override void HideDeactivateReason()
    {
        base.HideDeactivateReason();
        if (m_oWrongRoomTypeDisplay != null)
        {
            // Deactivating and clearing the reference means the next display fetches a fresh
            // marker.
            m_oWrongRoomTypeDisplay.SetActive(false);
            m_oWrongRoomTypeDisplay = null;
        }
    }
    #endregion Unity Callbacks

    #region Call Back
    public void OnRoomTypeChange()
    {
        RefreshAllConditionObjectOnMapGridActive();
    }
    #endregion Call Back

    #region Condition Form Condition Class ObjectOnMapFuncActiveCondition
    public override bool IsConditionObjectOnMapActive()
    {
        IntVector2 oGridPos = (m_oObjectOnMapLinked as ObjectOnMapGrid).m_oGridPosition;
        // Only the single cell at m_oGridPosition is checked. If there is no room there, GetRoom
        // returns null and the condition fails.
        RoomManager.Room oRoom = RoomManager.m_sRoomManager.GetRoom(oGridPos.x, oGridPos.y);
        return oRoom != null && oRoom.m_oRoomType == m_oRoomType; ;
    } 
    #endregion

    #region GUI
    public override string GetExtraInfo()
    {
        System.Text.StringBuilder stbExtrainfo = new System.Text.StringBuilder();
        stbExtrainfo.Append(base.GetExtraInfo());

        // Off the map, the needed type is listed without the red warning, whatever the condition
        // result is.
        if (!m_oObjectOnMapLinked.IsOnMap())
        {
            //Not on any room, should not need to be here (see RequireRoomTypeToBeBuild()).
            stbExtrainfo.Append(ScriptLocalization.GUI_ROOM_TYPE_NEEDED.Replace("[ROOMTYPE]", RoomManager.GetRoomTypeName(m_oRoomType)));
        }
        else if (m_oObjectOnMapLinked is ObjectOnMapBuild && (m_oObjectOnMapLinked as ObjectOnMapBuild).IsBuildFinish() && !IsConditionObjectOnMapActive())
        {
            stbExtrainfo.AppendFormat("<color=red>{0}</color>\n", ScriptLocalization.GUI_WRONG_ROOM_TYPE);
            stbExtrainfo.Append(ScriptLocalization.GUI_ROOM_TYPE_NEEDED.Replace("[ROOMTYPE]", RoomManager.GetRoomTypeName(m_oRoomType)));
        }
        return stbExtrainfo.ToString();
    }
    #endregion
}
