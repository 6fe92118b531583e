/*
 * Completes once any closed room has a door of type ObjectOnMapDoorVictim. The rooms are checked
 * on every 0.2-second poll from the base class.
 */
using UnityEngine;

public class ObjectiveBuildRedDoorRoom : Objective
{
    public override bool IsDone()
    {
        if (m_bIsDoneSaved)
        {
            return true;
        }
        else if(RoomManager.m_sRoomManager != null)
        {
            for(int i = 0 ; i<RoomManager.m_sRoomManager.m_oRoomList.Count ; i++)
            {
                RoomManager.Room oRoom = RoomManager.m_sRoomManager.m_oRoomList[i];
                if(oRoom.m_bIsClosed)
                {
                    for(int j = 0 ; j<oRoom.m_oRoomDoors.Count ; j++)
                    {
                        if(oRoom.m_oRoomDoors[j] is ObjectOnMapDoorVictim)
                        {
                            return true;
                        }
                    }
                }
            }
        }

        return false;
    }
}
