/*
 * Shows a countdown in seconds in a tk2d text, whose color and sun or moon object follow whether
 * it is day or night.
 */
using UnityEngine;

public class DayNightCounter : MonoBehaviour
{
    public tk2dTextMesh  m_oSpriteText;
    public Color         m_oColorDay;
    public Color         m_oColorNight;

    public GameObject	 m_oGameObjectSun;
    public GameObject	 m_oGameObjectNight;

    // Use this for initialization
    void Start()
    {
        TimeChanged();
        DayNightChange();
        // Day-rise and night-fall are static events, while the time change event belongs to the
        // instance. OnDestroy checks that the instance exists before unsubscribing from it.
        DayNight.m_oDayRiseCallBack += DayNightChange;
        DayNight.m_oNightFallCallBack += DayNightChange;
        DayNight.m_sDayNight.m_oTimeChangedCallBack += TimeChanged;
    }

    void OnDestroy()
    {
        DayNight.m_oDayRiseCallBack -= DayNightChange;
        DayNight.m_oNightFallCallBack -= DayNightChange;
        if (DayNight.m_sDayNight != null)
            DayNight.m_sDayNight.m_oTimeChangedCallBack -= TimeChanged;
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void DayNightChange()
    {
        if(DayNight.m_sDayNight.m_bIsDay)
        {
            m_oSpriteText.color = m_oColorDay;
        }
        else
        {
            m_oSpriteText.color = m_oColorNight;
        }
        // tk2d text changes take effect only on Commit.
        m_oSpriteText.Commit();
    }

    public void TimeChanged()
    {
        if (DayNight.m_sDayNight.m_bIsDay)
        {
            m_oGameObjectSun.SetActive(true);
            m_oGameObjectNight.SetActive(false);
            // Shows 300 minus the current time in the day, truncated: at 120.7 it shows "179 s".
            m_oSpriteText.text = ((int)(300f - DayNight.m_sDayNight.m_fCurrentTimeInTheDay)).ToString() + " s";
        }
        else
        {
            m_oGameObjectSun.SetActive(false);
            m_oGameObjectNight.SetActive(true);
            // At night the same countdown starts from 180.
            m_oSpriteText.text = ((int)(180f - DayNight.m_sDayNight.m_fCurrentTimeInTheDay)).ToString() + " s";
        }
        m_oSpriteText.Commit();
    }
}
