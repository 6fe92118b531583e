/*
 * Shows the in-game day count and hour, plus a sun or moon icon, updating on each hour change of
 * the day-night cycle once the map is loaded.
 */
using System.Linq;
using UnityEngine;

public class DateGUI : MonoBehaviour
{
	public TMPro.TextMeshProUGUI		m_oDateText;
	public GameObject	m_oSun;
	public GameObject	m_oMoon;
	
	bool		m_bIsDayOld = true;

    System.Text.StringBuilder m_oStringBuilder = new System.Text.StringBuilder();
	
	void OnEnable()
	{
        if(MapManager.m_bIsMapLoaded)
        {
            Init();
        }
        else
        {
            // Until the map is loaded, setup waits for the load event, and the handler
            // unsubscribes itself after running.
            MapManager.m_sOnMapLoaded += OnMapLoaded;
        }
	}

	void OnDisable()
	{
        MapManager.m_sOnMapLoaded -= OnMapLoaded;
        if (DayNight.m_sDayNight != null)
            DayNight.m_sDayNight.m_oHoursChangedCallBack -= HourChange;
	}

    void Init()
    {
        DayNight.m_sDayNight.m_oHoursChangedCallBack += HourChange;
        // Fills the label at once with the current time instead of waiting for the next change.
        HourChange((int)DayNight.IngameSecondToHour(DayNight.m_sDayNight.m_fCurrentTimeInTheDay));
    }

    void OnMapLoaded()
    {
        Init();
        MapManager.m_sOnMapLoaded -= OnMapLoaded;
    }

    void Start()
	{
		RefreshDayNight();
	}
	
	void Update()
	{
	}
	
	void HourChange(int iNewHour)
	{
		int iDays = DayNight.m_sDayNight.GetTotalNbDays();
		// Hour within the day: 53 total hours with 2 total days gives 5.
		int iHours = DayNight.m_sDayNight.GetTotalNbHour() - 24*iDays; 

        // The builder is emptied and reused on every hour change.
        m_oStringBuilder.Length = 0;

        m_oStringBuilder.Append(iDays.ToString());
        m_oStringBuilder.Append(" ");
        m_oStringBuilder.Append(MonoExt.GetRichTextSize(80, ScriptLocalization.GUI_DAY));
        m_oStringBuilder.Append(" ");
        m_oStringBuilder.Append(iHours.ToString());
        m_oStringBuilder.Append(" ");
        m_oStringBuilder.Append(MonoExt.GetRichTextSize(80, ScriptLocalization.HOURS));
        m_oDateText.text = m_oStringBuilder.ToString();
        // The icons switch only when day or night differs from the last value seen.
        if (DayNight.m_sDayNight.m_bIsDay != m_bIsDayOld)
		{
			RefreshDayNight();
			
		}
	}
	
	void RefreshDayNight()
	{
		m_bIsDayOld = DayNight.m_sDayNight.m_bIsDay;
		if(DayNight.m_sDayNight.m_bIsDay)
		{
			m_oSun.gameObject.SetActive(true);
			m_oMoon.gameObject.SetActive(false);
		}
		else
		{
			m_oMoon.gameObject.SetActive(true);
			m_oSun.gameObject.SetActive(false);
		}
	}
}
