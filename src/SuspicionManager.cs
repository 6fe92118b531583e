/*
 * Tracks one global suspicion value that rises on victim escapes and kills, decays toward zero
 * over in-game days, and scales victim counts through a table of tiers. Awake publishes the
 * instance and hooks the save and load events, so the value persists under the key SuspicionLevel.
 * Every write goes through the property setter, which clamps the value between the minimum and
 * maximum and then fires the change callback.
 */
using UnityEngine;
using AdvancedInspector;

public class SuspicionManager : MonoBehaviour
{
    public static SuspicionManager m_sSuspicionManager;

    public ToolExt.SimpleCallBack m_oOnSuspicionChange;

    /// <summary>
    /// Backing store. Write it only through m_fSuspicionLevel so that clamping and the change
    /// callback are applied.
    /// </summary>
    [SerializeField] float m_fSuspicionLevelInter;
    public float m_fSuspicionLevel
    {
        get
        {
            return m_fSuspicionLevelInter; ;
        }
        set
        {
            m_fSuspicionLevelInter = value;

            // Clamping reassigns through the property itself, so the nested call stores the bound.
            // For example, with a max of 1000, setting 1200 ends as 1000.
            if (m_fSuspicionLevelInter < m_fMinSuspicion)
            {
                m_fSuspicionLevel = m_fMinSuspicion;
            }

            if (m_fSuspicionLevelInter > m_fMaxSuspicion)
            {
                m_fSuspicionLevel = m_fMaxSuspicion;
            }

            if (m_oOnSuspicionChange != null)
            {
                m_oOnSuspicionChange();
            }
        }
    }

    /// <summary>
    /// One tier: when no earlier tier matched and the level is below m_fTopThreshold, victim counts
    /// are multiplied by m_iBonusMalusNbVictims.
    /// </summary>
    [System.Serializable]
    public class SuspicionBonusMalus
    {
        public float m_fTopThreshold;
        public float m_iBonusMalusNbVictims;
    }

    public SuspicionBonusMalus[] m_oSuspicionBonusMalus;
    public float m_fMinSuspicion = -200;
    public float m_fMaxSuspicion = 1000;

    public float m_fSuspictionLevelDecreasePerDay = 30;

    public float m_fSuspicionIncreadOnKillInside = 10;
    public float m_fSuspicionIncreadOnEscape = 50;
    public float m_fSuspicionIncreadOnKillOutside = 30;

    public float m_fSuspicionDecreaseOnHappy = -5;
    public float m_fSuspicionIncreaseOnAfraid = 5;

    void Awake()
    {
        m_sSuspicionManager = this;

        // Both subscriptions are removed again in OnDestroy.
        PlayerData.m_oAfterGetData += OnLoad;
        PlayerData.m_oBeforeAddData += OnSave;
    }

    void OnDestroy()
    {
        m_sSuspicionManager= null;

        PlayerData.m_oAfterGetData -= OnLoad;
        PlayerData.m_oBeforeAddData -= OnSave;

    }

    void OnEnable()
    {
        // Each enable restarts the level at zero, and only OnLoad restores a saved value. The tier
        // checks below only log errors, and a misordered table is still used as it is.
        m_fSuspicionLevel = 0;
        float previousThreshold = m_fMinSuspicion;

        foreach (var oSuspicionBonusMalus in m_oSuspicionBonusMalus)
        {
            if (oSuspicionBonusMalus.m_fTopThreshold > m_fMaxSuspicion)
                Debug.LogError("oSuspicionBonusMalus.m_fTopThreshold above Max");

            if (oSuspicionBonusMalus.m_fTopThreshold < m_fMinSuspicion)
                Debug.LogError("oSuspicionBonusMalus.m_fTopThreshold below Min");

            if (oSuspicionBonusMalus.m_fTopThreshold < previousThreshold)
                Debug.LogError("oSuspicionBonusMalus.m_fTopThreshold should be increasing");

            previousThreshold = oSuspicionBonusMalus.m_fTopThreshold;

        }
    }


    // Update is called once per frame
    void Update()
    {
        // Only positive levels decay, by m_fSuspictionLevelDecreasePerDay per in-game day, and
        // they stop at zero. Negative levels stay until an event changes them. For example, 30 per
        // day over half a day removes 15.
        if (m_fSuspicionLevel > 0)
        {
            m_fSuspicionLevel -= DayNight.InGameSecondToDay(Time.deltaTime) * m_fSuspictionLevelDecreasePerDay;

            if (m_fSuspicionLevel < 0)
            {
                m_fSuspicionLevel = 0;
            }
        }
    }

    void OnSave()
    {
        PlayerData.m_sPlayerData.SetValue("SuspicionLevel", m_fSuspicionLevel);
    }

    void OnLoad()
    {
        m_fSuspicionLevel = PlayerData.m_sPlayerData.GetValue("SuspicionLevel", 0.0f);
    }

    public void VictimEscape(Victim oVictim)
    {
        if(oVictim.m_eVictimCategorie != VictimCategory.DOG)
        {
            AddSuspicion(ScriptLocalization.SUSPICION_VICTIM_ESCAPE, m_fSuspicionIncreadOnEscape, oVictim.transform.position);
        }
    }

    public void VictimKilled(Victim oVictim)
    {
        // A kill counts as inside when the victim's move component has a current room or stands on
        // a grid cell marked with any door type.
        if (oVictim.m_oCharacterMove.m_oCurrentRoom != null || GridMap.m_sGridMap.m_oDoorTypeGrid[oVictim.m_oCharacterMove.m_oGridPos.x, oVictim.m_oCharacterMove.m_oGridPos.y] != DoorType.NO_DOOR)
        {
            AddSuspicion(ScriptLocalization.SUSPICION_KILLED_INSIDE, m_fSuspicionIncreadOnKillInside, oVictim.transform.position);
        }
        else
        {
            AddSuspicion(ScriptLocalization.SUSPICION_KILLED_OUTSIDE, m_fSuspicionIncreadOnKillOutside, oVictim.transform.position);
        }
    }

    public void AddSuspicion(float fReputation)
    {
        m_fSuspicionLevel += fReputation;
    }

    public void AddSuspicion(string sText, float fReputation, Vector3 oDisplayPosition)
    {
        AddSuspicion(fReputation);
        // The amount is truncated for display, so 10.7 shows as +10 while the full value is added.
        string sFullText = sText + " +" + ((int)fReputation).ToString() + " " + MonoExt.GetSpriteRichText("GUI_Suspicion_Icon") + ScriptLocalization.GUI_FEED_BACK_SUSPICION;

        TextFeedBack.m_sTextFeedBack.DisplayTextWithIcon(sFullText, oDisplayPosition, true, null, 1f);

        Singleton<AlertTextManager>.m_sInstance.AddAlertText(sFullText, AlertTextManager.AlertTextType.WARNING);
    }

    /// <summary>
    /// For example, a factor of 1.5 with 4 victims gives RoundToInt(6) = 6.
    /// </summary>
    public int GetNbVictimWithSuspicionMalusBonus(int iNbVictims)
    {
        return Mathf.RoundToInt(BonusMalusVictimsCurrentSuspicionLevel() * iNbVictims);
    }

    public float BonusMalusVictimsCurrentSuspicionLevel()
    {
        // Returns the factor of the first tier whose top threshold is above the current level.
        // Returns 1 when the level reaches every threshold or the table is empty.
        foreach (var oSuspicionBonusMalus in m_oSuspicionBonusMalus)
        {
            if (m_fSuspicionLevel < oSuspicionBonusMalus.m_fTopThreshold)
            {
                return oSuspicionBonusMalus.m_iBonusMalusNbVictims;
            }
        }

        return 1;
    }

    public bool MaxSuspicionAttack()
    {
        // Needs at least two tiers. True once the level exceeds the second-to-last tier's
        // threshold.
        return m_fSuspicionLevel > m_oSuspicionBonusMalus[m_oSuspicionBonusMalus.Length - 2].m_fTopThreshold;
    }
}
