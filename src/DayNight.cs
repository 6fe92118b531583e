/*
 * Keeps game time as a running count of in-game seconds, where one hour is 20 seconds. It maps
 * that count onto a 480-second cycle: 140 seconds of night after midnight, 300 of day and 40 of
 * night before midnight. Update advances the count unless time is stopped. While GameMaster is
 * RUNNING it also recomputes the phase and time within the phase, fires the day-rise or night-fall
 * callback on a phase change, fires the time callback every frame and fires the hour callback when
 * the hour changes. Static helpers convert between seconds, hours and days, and AddData and
 * GetData save and restore the running count.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

public class DayNight : MonoBehaviour, ISaveLoad
{
    /// <summary>
    /// Set in Awake and cleared in OnDestroy.
    /// </summary>
    public static DayNight m_sDayNight;
	//1h = 20 second in game
    public const float F_HOUR_TO_IN_GAME_SECOND = 20f; 
    public const float DAY_DURATION = 300f;
    public const float NIGHT_DURATION = 180f;
    public const float NIGHT_BEFORE_MIDNIGHT = 40f;
    public const float NIGHT_AFTER_MIDNIGHT = 140f;
    /// <summary>
    /// Equal to NIGHT_AFTER_MIDNIGHT, so a new clock starts exactly at daybreak.
    /// </summary>
    public const float FIRST_DAY_TIME = 140f;
    public const int I_HOUR_PER_DAY = 24;

    /// <summary>
    /// Seconds since the current phase began: 0 to 300 during the day and 0 to 180 at night,
    /// counted from nightfall.
    /// </summary>
    public float m_fCurrentTimeInTheDay;

    private bool m_bGameEnd = false;   
    
    /// <summary>
    /// Static, so these callbacks are shared by all instances and outlive any one component.
    /// </summary>
    public static ToolExt.SimpleCallBack m_oDayRiseCallBack;
    public static ToolExt.SimpleCallBack m_oNightFallCallBack;

    public ToolExt.SimpleCallBack m_oTimeChangedCallBack;
    public delegate void HourCallbakc (int iNewHour);
    public HourCallbakc m_oHoursChangedCallBack;


    public float m_fTimeSinceGameStart;

    private bool m_bTimeStoped = false;

    public static DateTime m_sStartDate = new DateTime(1985,4,2,12,0,0);

    public void Awake()
    {
        m_sDayNight = this;
        m_fTimeSinceGameStart = FIRST_DAY_TIME;
        m_bTimeStoped = false;
    }

    public bool m_bIsDay = true;

	// Use this for initialization
	void Start ()
    {
        
	}

    public void Update()
    {
        if (!m_bTimeStoped)
        {
            // The clock advances whatever the game state is; only the callbacks below wait for
            // RUNNING.
            m_fTimeSinceGameStart += Time.deltaTime;
        }

        if (!m_bGameEnd && GameMaster.m_sGameMaster != null && GameMaster.m_sGameMaster.m_eGameState == GameMaster.GameStates.RUNNING)
        {
            bool bOldIsDay = m_bIsDay;
            // Captured before the refresh, so the comparisons below see the values from the
            // previous frame.
            int iOldHour = GetHourInDay();

            RefreshCurrentTimeFromDate();

            if (bOldIsDay != m_bIsDay)
            {
                if (m_bIsDay)
                {
                    if (m_oDayRiseCallBack != null)
                        m_oDayRiseCallBack();
                    Singleton<AchievementManager>.m_sInstance.ProgressAchievement(AchievementManager.AchievementId.ACHIEVEMENT_DAY_LEVEL1);
                        

                }
                else
                {
                    if (m_oNightFallCallBack != null)
                        m_oNightFallCallBack();
                }
            }

            if (m_oTimeChangedCallBack != null)
                m_oTimeChangedCallBack();

            // Hours count within the current phase, so a phase change also resets the hour. The
            // day ends at hour 14 and the night at hour 8, and each new phase starts at hour 0.
            if (iOldHour != GetHourInDay())
            {
                if (m_oHoursChangedCallBack != null)
                    m_oHoursChangedCallBack(GetHourInDay());
            }
        }
    }

    void OnEnable()
    {
        m_bGameEnd = false;
        //parcque in load je prends puis je save au new il faut que je prenne le bon temps, Donc quand on load il faut set le temps et au new aussi, sinon c'est brake
        m_fTimeSinceGameStart = FIRST_DAY_TIME;

        RefreshCurrentTimeFromDate();
    }

	IEnumerator RefreshGameTime()
	{
        while (true)
        {
            if (!m_bTimeStoped)
            {
                m_fTimeSinceGameStart += Time.deltaTime;
            }
            yield return null;
        }
	}

    public static float IngameSecondToHour(float fInGameSecond)
    {
        return fInGameSecond / F_HOUR_TO_IN_GAME_SECOND;
    }

    public static float HourToInGameSecond(float fHours)
    {
        return fHours * F_HOUR_TO_IN_GAME_SECOND;
    }

    /// <summary>
    /// 24 × 20 gives 480 seconds per day, the same as the DAY_DURATION + NIGHT_DURATION used by
    /// InGameSecondToDay.
    /// </summary>
    public static float DayToInGameSecond(float fDays)
    {
        return fDays * I_HOUR_PER_DAY * F_HOUR_TO_IN_GAME_SECOND;
    }

    public static float InGameSecondToDay(float fInGameSecond)
    {
        return fInGameSecond / (DAY_DURATION + NIGHT_DURATION);
    }

    public int GetHourInDay()
    {
        // Truncates. For example, 65 seconds into the night gives 3.25, which becomes hour 3.
        return (int)IngameSecondToHour(m_fCurrentTimeInTheDay);
    }
    public float GetDayDuration()
    {
        return DAY_DURATION + NIGHT_DURATION;
    }

    void OnDestroy()
    {
        m_bGameEnd = true;
        m_sDayNight = null;
    }

    /// <summary>
    /// Same detection and callbacks as Update, but without advancing the clock. The loop runs until
    /// m_bGameEnd is set.
    /// </summary>
    IEnumerator DayNightCycle()
    {
        while (!m_bGameEnd)
        {
            if (GameMaster.m_sGameMaster != null && GameMaster.m_sGameMaster.m_eGameState == GameMaster.GameStates.RUNNING)
            {
                bool bOldIsDay = m_bIsDay;
                int iOldHour = (int)IngameSecondToHour(m_fCurrentTimeInTheDay);

                RefreshCurrentTimeFromDate();

                if (bOldIsDay != m_bIsDay)
                {
                    if (m_bIsDay)
                    {
                        if (m_oDayRiseCallBack != null)
                            m_oDayRiseCallBack();
                        Singleton<AchievementManager>.m_sInstance.ProgressAchievement(AchievementManager.AchievementId.ACHIEVEMENT_DAY_LEVEL1);
                            
                    }
                    else
                    {
                        if (m_oNightFallCallBack != null)
                            m_oNightFallCallBack();
                    }
                }

                if (m_oTimeChangedCallBack != null)
                    m_oTimeChangedCallBack();

                if (iOldHour != ((int)IngameSecondToHour(m_fCurrentTimeInTheDay)))
                {
                    if(m_oHoursChangedCallBack != null)
                        m_oHoursChangedCallBack((int)IngameSecondToHour(m_fCurrentTimeInTheDay));
                }
            }

            yield return null;
        }
    }

    public void ResetTime()
    {        
        m_fTimeSinceGameStart = FIRST_DAY_TIME;
        RefreshCurrentTimeFromDate();
    }

    /// <summary>
    /// Only freezes the clock's increment in Update; the callbacks in Update keep firing while
    /// RUNNING.
    /// </summary>
    public void SwitchStopTime()
    {
        m_bTimeStoped = !m_bTimeStoped;
    }
    public bool IsTimeStopped()
    {
        return m_bTimeStoped;
    }

    private void RefreshCurrentTimeFromDate()
    {
        // Position in the 480-second cycle, counted from midnight. For example, a count of 500
        // gives 20.
        float fOldFeelIJustInvented = m_fTimeSinceGameStart % (NIGHT_BEFORE_MIDNIGHT + NIGHT_AFTER_MIDNIGHT + DAY_DURATION);

        // Below 140 is the night after midnight. It follows the 40 seconds before midnight, so 20
        // becomes 60 seconds into the night.
        if (fOldFeelIJustInvented < NIGHT_AFTER_MIDNIGHT)
        {
            m_bIsDay = false;
            m_fCurrentTimeInTheDay = NIGHT_BEFORE_MIDNIGHT + fOldFeelIJustInvented;
        }
        else if (fOldFeelIJustInvented > NIGHT_AFTER_MIDNIGHT + DAY_DURATION)
        {
            m_bIsDay = false;
            m_fCurrentTimeInTheDay = fOldFeelIJustInvented - NIGHT_AFTER_MIDNIGHT - DAY_DURATION;
        }
        else
        {
            // From 140 to 440 is day, so 290 becomes 150 seconds into the day.
            m_bIsDay = true;
            m_fCurrentTimeInTheDay = fOldFeelIJustInvented - NIGHT_AFTER_MIDNIGHT;
        }
    }

	public int GetTotalNbDays()
	{
		// Truncates: 1000 seconds gives 2.08, which becomes 2 days.
		return (int) InGameSecondToDay(m_fTimeSinceGameStart);
	}

    public int GetTotalNbHour()
    {
        return (int)IngameSecondToHour(m_fTimeSinceGameStart);
    }

    public void AddData(JObject oData)
    {
        oData["TimeSinceGameStart"] = m_fTimeSinceGameStart;
    }

    public void GetData(JObject oData)
    {
        JToken oTimeToken;
        // If the key is missing, the count set by OnEnable is kept.
        if(oData.TryGetValue("TimeSinceGameStart",out oTimeToken))
        {
            m_fTimeSinceGameStart = oTimeToken.ToObject<float>();
        }

        // Refreshing here sets m_bIsDay for the loaded time, so the next Update does not mistake
        // the load for a phase change.
        this.RefreshCurrentTimeFromDate();
    }
}
