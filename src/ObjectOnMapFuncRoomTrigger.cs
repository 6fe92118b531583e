/*
 * Passes room enter and leave events on to this component's own public callbacks, for the room at
 * one grid cell (by default the linked object's cell). RefreshRoom looks that room up. If it
 * exists, the component subscribes to the room's destroyed, enter and leave events. If it does
 * not, the component registers on the grid map's add-on-map callback for that cell and refreshes
 * again when an object is added there. When the room is destroyed, the link is dropped and the
 * lookup is retried one frame later. Subclasses change the watched cell by overriding
 * GetPosWhereRoomIs.
 */
using Newtonsoft.Json.Linq;
using System.Collections;
using UnityEngine;

public class ObjectOnMapFuncRoomTrigger : ObjectOnMapFunc
{
    #region IObjectOnMap member
    public delegate void CharacterCallBack(Character oCharacter);
    private RoomManager.Room m_oRoomSet;
    public CharacterCallBack m_oCharacterEnterCallback;
    public CharacterCallBack m_oCharacterLeaveCallback;
    private IntVector2 m_oWatchRoomBuildPos;
    private bool m_bWatchingBuildRoom;
    #endregion

    public ObjectOnMapFuncRoomTrigger()
    {

    }

    #region MonoBehaviour Methods

    public override void OnDisable()
    {
        base.OnDisable();
        // Unsubscribing here stops a disabled component from getting room events. m_oRoomSet stays
        // set, so the next RefreshRoom unlinks it again, and removing handlers that are not
        // attached does nothing.
        UnlinkRoom(m_oRoomSet);
        RemoveWatchBuildRoom();
    }
    public override void SetOnMap(Vector3 vPosition)
    {
        base.SetOnMap(vPosition);
        RefreshRoom();
    }

    private void OncharacterEnteringRoom()
    {

    }
    #endregion

    private void LinkRoom(RoomManager.Room oRoom)
    {
        if (oRoom != null)
        {
            oRoom.m_oRoomdestroyed += OnRoomDestroy;
            oRoom.m_oCharacterEnterCallback += OnCharacterEnter;
            oRoom.m_oCharacterLeaveCallback += OnCharacterLeave;
        }
    }
    private void UnlinkRoom(RoomManager.Room oRoom)
    {
        if (oRoom != null)
        {
            oRoom.m_oRoomdestroyed -= OnRoomDestroy;
            oRoom.m_oCharacterEnterCallback -= OnCharacterEnter;
            oRoom.m_oCharacterLeaveCallback -= OnCharacterLeave;
        }
    }

    private void OnRoomDestroy()
    {
        UnlinkRoom(m_oRoomSet);
        m_oRoomSet = null;
        // Unity's bool check on this is false once the component is destroyed, and no coroutine is
        // started in that case.
        if (this)
        {
            StartCoroutine(RefreshRoomNextFrame());
        }
    }
    private IEnumerator RefreshRoomNextFrame()
    {
        // Yielding null resumes on the next frame, so the new lookup runs after the current
        // destroy callback has returned.
        yield return null;
        RefreshRoom();
    }
    private void RemoveWatchBuildRoom()
    {
        if (m_bWatchingBuildRoom && GridMap.m_sGridMap != null)
        {
            GridMap.m_sGridMap.m_oObjectOnMapGridCallbackAddOnMap[m_oWatchRoomBuildPos.x, m_oWatchRoomBuildPos.y] -= GridObjectCallBack;
            m_bWatchingBuildRoom = false;
        }
    }
    public virtual void RefreshRoom()
    {
        // Both kinds of subscription are cleared first, so repeated refreshes do not stack
        // duplicate handlers on the room or the grid cell.
        RemoveWatchBuildRoom();

        UnlinkRoom(m_oRoomSet);
        m_oRoomSet = GetRoomTrigger();
        if (m_oRoomSet == null)
        {
            m_oWatchRoomBuildPos = GetPosWhereRoomIs();
            m_bWatchingBuildRoom = true;
            // GridObjectCallBack is called when an object is added on the watched cell. It removes
            // itself and calls RefreshRoom again.
            GridMap.m_sGridMap.m_oObjectOnMapGridCallbackAddOnMap[m_oWatchRoomBuildPos.x, m_oWatchRoomBuildPos.y] += GridObjectCallBack;
        }
        else
        {
            LinkRoom(m_oRoomSet);
        }
    }
    public void GridObjectCallBack(ObjectOnMapGrid oObjectOnMapGrid, int iX, int iy)
    {
        // The handler is removed before RefreshRoom, which adds it again if the room is still
        // missing, so at most one copy stays attached.
        GridMap.m_sGridMap.m_oObjectOnMapGridCallbackAddOnMap[m_oWatchRoomBuildPos.x, m_oWatchRoomBuildPos.y] -= GridObjectCallBack;
        m_bWatchingBuildRoom = false;
        RefreshRoom();
    }
    public virtual RoomManager.Room GetRoomTrigger()
    {
        IntVector2 oTriggerRoomPosition = GetPosWhereRoomIs();
        return RoomManager.m_sRoomManager.GetRoom(oTriggerRoomPosition.x, oTriggerRoomPosition.y);
    }
    public virtual IntVector2 GetPosWhereRoomIs()
    {
        return m_oObjectOnMapLinked.m_oGridPosition;
    }
    private void OnCharacterEnter(Character oCharacter)
    {
        if (m_oCharacterEnterCallback != null)
        {
            m_oCharacterEnterCallback(oCharacter);
        }
    }
    private void OnCharacterLeave(Character oCharacter)
    {
        if (m_oCharacterLeaveCallback != null)
        {
            m_oCharacterLeaveCallback(oCharacter);
        }
    }

    #region Public Methods
    public override void RestoreStateOnMapLoad()
    {
        base.RestoreStateOnMapLoad();
        RefreshRoom();
    }

    #endregion
}
