/*
 * A nest that spawns forest creatures at a child spawn point. Each creature records the nest's
 * position and plays an appear animation.
 */
using UnityEngine;

public class ObjectOnMapNest : ObjectOnMapSpawnCreature
{
    public GameObject m_oCreatureCreatePos;
    public bool m_bDoSpawnInsideRooms;

    protected override bool CheckCreatureSpawnValidity()
    {
        // When spawning inside rooms is not allowed, a spawn is valid only if the spawn point is
        // in no room or in a room that is not closed.
        if(!m_bDoSpawnInsideRooms)
        {
            IntVector2 vGridPosition = GridMap.m_sGridMap.GetGridPositionFromWorldPos(m_oCreatureCreatePos.transform.position);
            RoomManager.Room oRoom = RoomManager.m_sRoomManager.GetRoom(vGridPosition.x, vGridPosition.y);

            return oRoom == null || !oRoom.m_bIsClosed;
        }
        return true;
    }

    public override Character SpawnCreature(CharacterType oCharacterType)
    {
        GameObject oNewCreature = CharacterSpawn.m_sCharacterSpawn.SpawnForestCreature(oCharacterType, m_oCreatureCreatePos.transform.position, false);
        ForestCreature oForestCreature = oNewCreature.GetComponent<ForestCreature>();
        // The creature stores where its nest is.
        oForestCreature.m_vNestPosition = transform.position;
        oForestCreature.GetComponent<AnimateScale>().AppearAnim();

        return oForestCreature;
    }
}
