using UnityEngine;

public class WeatherManager : Singleton<WeatherManager>
{
    /** Flag to know if a stom had been started */
    public bool m_bInStorm;
    
    /** Lightning sprite */
    public GameObject m_oLightning;
    
    /** Day end by bloodmoon tirgger by game stage */
    public bool m_bBloodMoon;
    
    /** Distance from activity where lightning can be striked */
    public int m_oLightningDistanceFromActivity = 10;
    
    public override void Awake()
    {
        base.Awake();
        // A new instance always starts out of storm.
        m_bInStorm = false;
    }
    
    /**
     * Start the storm
     */
    public void StartStorm(bool bSlowFx)
    {
        m_bInStorm = true;
        StartCoroutine(DayNightLight.m_sDayNightLight.StartStorm(bSlowFx));
    }
    
    /**
     * Stop the storm
     */
    public void StopStorm()
    {
        m_bInStorm = false;
        StartCoroutine(DayNightLight.m_sDayNightLight.StopStorm());
    }
    
    /**
     * Lighting strike a position
     */
    public void LightingStrike()
    {
        // Simulate strike
        IntVector2 oGridPos = IntVector2.Zero;
        // Picks a random floor cell of a random room. With no rooms it falls back to a random
        // monster, and that needs at least one monster in the list.
        if (RoomManager.m_sRoomManager.m_oRoomList.Count > 0)
        {
            // Lightning strike sometimes a room
            RoomManager.Room oRoom = RoomManager.m_sRoomManager.m_oRoomList[Random.Range(0, RoomManager.m_sRoomManager.m_oRoomList.Count)];
            oGridPos = oRoom.m_oRoomFloors[Random.Range(0, oRoom.m_oRoomFloors.Count)].m_oGridPosition;
        }
        else
        {
            // lightning strike a physical point, let's strike near the monster (not at it feet)
            oGridPos = Monster.m_sMonsterList[Random.Range(0, Monster.m_sMonsterList.Count)].m_oCharacterMove.m_oGridPos;
        }
        
        // Make strike a little off
        oGridPos += new IntVector2(Random.Range(-m_oLightningDistanceFromActivity, m_oLightningDistanceFromActivity),Random.Range(-m_oLightningDistanceFromActivity, m_oLightningDistanceFromActivity));
        
        // Check if somewhere around there is a lightning rod
        bool bHasStruckSth = false;
        // The first rod that accepts the strike takes it, and the strike moves to the rod's cell.
        foreach (ObjectOnMapLightningRod oRod in ObjectOnMapLightningRod.m_oObjectOnMapLightningRodList)
        {
            if (oRod.ConfirmStrikeFromGridPosition(oGridPos))
            {
                oGridPos = oRod.m_oGridPosition;

                oRod.OnStruckByLightning();
                oRod.DisplayThunder();

                bHasStruckSth = true;
                break;
            }
        }
        
        // If not hard strike
        if (!bHasStruckSth)
        {
            // Clamp inside map
            GridMap.m_sGridMap.ClampPositionMapLimit(ref oGridPos);
            
            // Strike FX
            GridMap.m_sGridMap.SetHeat(oGridPos.x,oGridPos.y,5);
            FXSystem.m_sFXSystem.StartFX(52, GridMap.m_sGridMap.GetCenterCell(oGridPos));
            StartCoroutine(DayNightLight.m_sDayNightLight.StartLighting());
        }
    }
    
    /**
     * Start the bloodmoon
     */
    public void StartBloodMoon(bool bSlowFx)
    {
        m_bBloodMoon = true;
        StartCoroutine(DayNightLight.m_sDayNightLight.StartBloodMoon(bSlowFx));
    }
    
    /**
     * Reset bloodmoon state
     */
    public void StopBloodMoon()
    {
        m_bBloodMoon = false;
        StartCoroutine(DayNightLight.m_sDayNightLight.StopBloodMoon());
    }
}
