using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class RoadUpgrade
{
  public float m_fVictimPerDayProba;
  public CraftList m_oRoadUpgradeCost;
}

public class RoadManager : MonoBehaviour
{
  public CharacterType[] m_oCharacterTypeList;
  public RoadUpgrade[] m_oRoadUpgrades;
  public int m_iCurrentUpgrade;
  [HideInInspector] public static RoadManager m_sRoadManager;
  private float m_fNbVictimPerDayProba;
  public bool m_bRoadClosed;
  public bool m_bFisrtVictim = false;
  /// <summary>
  /// At 96 hours the road opens; the alert is raised 160 real seconds after the coroutine starts.
  /// </summary>
  private float m_fRoadOpeningDelayInHour = 96.0f;  // 96 heures apres le début du jeu
  private float m_fRoadOpeningDelayWarningStartInSecond = 160.0f;

  void Awake ()
  {
    // Starts from the first upgrade's chance until AfterLoad or Upgrade replaces it.
    m_fNbVictimPerDayProba = m_oRoadUpgrades[0].m_fVictimPerDayProba;
    m_sRoadManager = this;
  }

  void OnDestroy ()
  {
    m_sRoadManager = null;
  }

  public void AfterLoad ()
  {
    // The saved index is used directly, so it must stay below m_oRoadUpgrades.Length.
    m_iCurrentUpgrade = PlayerData.m_sPlayerData.GetValue( "RoadUpgrade", 0 );
    m_fNbVictimPerDayProba = m_oRoadUpgrades[m_iCurrentUpgrade].m_fVictimPerDayProba;
  }

  private void Upgrade()
  {
    // Reading past the last upgrade would throw, so callers must check for a further upgrade
    // first.
    m_iCurrentUpgrade = m_iCurrentUpgrade + 1;
    m_fNbVictimPerDayProba = m_oRoadUpgrades[m_iCurrentUpgrade].m_fVictimPerDayProba;
  }

  void OnEnable()
  {
    StartCoroutine( GenerateVictimCrowd() );
    // Hooking night fall is put off until the first update, when DayNight can be assumed to exist.
    FirstUpdate.m_oOnFirstUpdate += LinkNightFall;
  }

  void LinkNightFall ()
  {
    DayNight.m_oNightFallCallBack += OnNightFall;
  }

  void OnDisable()
  {
    DayNight.m_oNightFallCallBack -= OnNightFall;
  }

  IEnumerator GenerateVictimCrowd ()
  {
    m_bRoadClosed = true;
    // Waits one frame so DayNight has its elapsed time, including after a load, before the check
    // below.
    yield return null;
    // En cas de reprise en cours de partie ressort de la coroutine
    if ( DayNight.IngameSecondToHour( DayNight.m_sDayNight.m_fTimeSinceGameStart ) < m_fRoadOpeningDelayInHour )
    {
      // Attend le debut de l'alerte
      yield return new WaitForSeconds( m_fRoadOpeningDelayWarningStartInSecond );
      // Re-measured after the wait, since in-game time kept running; if opening time has already
      // passed, the road opens with no alert.
      float fDelayInHour = m_fRoadOpeningDelayInHour - DayNight.IngameSecondToHour( DayNight.m_sDayNight.m_fTimeSinceGameStart );
      if ( fDelayInHour > 0.0f )
      {
        // Active l'alerte
        Singleton<GameUserAlert>.m_sInstance.AlertRoadOpening( fDelayInHour );
        // S'assure qu'il y aura des victimes lors de l'ouverture de la route
        m_bFisrtVictim = true;
        // Attend l'ouverture
        yield return new WaitForSeconds( DayNight.HourToInGameSecond( fDelayInHour ) );
      }
    }
    m_bRoadClosed = false;
  }

  void OnNightFall ()
  {
    // The first visitor is forced even while the road is still closed; after that each night fall
    // spawns one with probability m_fNbVictimPerDayProba.
    if ( m_bFisrtVictim || ( !m_bRoadClosed && Random.value < m_fNbVictimPerDayProba ) )
    {
      // Generation d'une victime
      GenerateVictim();
      m_bFisrtVictim = false;
    }
  }

  void GenerateVictim()
  {
    // choix aléatoire d'une position sur la route hors du map
    int iRoadsRandomPos = Random.Range( 0, GridMap.m_sGridMap.m_oRoadEnterPosition.Count );
    Vector2 vDirection = ToolExt.GetApproxim2DRandomDirection();
    // Offset by about one cell in a random direction from a road entry, so visitors do not all
    // appear on the same spot.
    Vector3 vSpawnPos = GridMap.m_sGridMap.m_oRoadEnterPosition[iRoadsRandomPos] +
                        new Vector3( vDirection.x * GridMap.m_sGridMap.m_fCellWidth, vDirection.y * GridMap.m_sGridMap.m_fCellHeight, 0.0f );


    // Spawn a character
    GameObject oVictim = CharacterSpawn.m_sCharacterSpawn.SpawnVictim( m_oCharacterTypeList[Random.Range( 0, m_oCharacterTypeList.Length )], vSpawnPos );
    // Once a front door exists visitors head for the mansion, otherwise they only walk along the
    // road.
    if ( ObjectOnMapDoor.m_oFrontDoor != null )
    {
      // Team et comportement humain de la victime
      oVictim.GetComponent<VictimAI>().m_oTaskPool.StartMission( typeof ( TaskMissionExploreMansion ), new ActionInfo() );
    }
    else
    {
      // Team et comportement humain de la victime
      oVictim.GetComponent<VictimAI>().m_oTaskPool.StartMission( typeof ( TaskMissionWalkingRoad ), new ActionInfo() );
    }
  }
}
