/*
 * Makes a Light2D flicker. Its default colour is divided channel by channel by the global
 * day-night light colour, and every few tenths of a second it is darkened by a random amount. The
 * base colour is recomputed whenever the day-night time-changed callback fires. The subscription
 * lasts only while the component is enabled.
 */
using UnityEngine;
using System.Collections;

public class TrembleLight : MonoBehaviour
{
    Color m_oLightColorDefault;
    Color m_oCurrentColor;

    Light2D m_oLigh2D;
    public bool m_bTremble = true;
    public void Awake()
    {
        m_oLigh2D = GetComponent<Light2D>();
        m_oLightColorDefault = m_oLigh2D.LightColor;
        m_oCurrentColor = m_oLightColorDefault;
    }


    public void OnEnable()
    {
        DayNight.m_sDayNight.m_oTimeChangedCallBack += TimeChanged;
        // The colour is computed once right away so the flicker starts from a correct value before
        // the first callback.
        TimeChanged();
        if (m_bTremble)
        {
            StartCoroutine(Trembling());
        }
    }
    private void OnDisable()
    {
        // The singleton may already be gone when this object is disabled during teardown, so it is
        // checked before unsubscribing.
        if (DayNight.m_sDayNight != null)
        {
            DayNight.m_sDayNight.m_oTimeChangedCallBack -= TimeChanged;
        }
    }
    void TimeChanged()
    {
        // Dividing by the ambient colour makes the light stronger as the ambient light gets
        // darker. For example, a red of 0.8 under an ambient 0.5 becomes 1.6. Alpha is set to 1 by
        // the three-argument constructor.
        m_oCurrentColor = new Color(m_oLightColorDefault.r / DayNightLight.m_sDayNightLight.m_oLightColor.r, m_oLightColorDefault.g / DayNightLight.m_sDayNightLight.m_oLightColor.g, m_oLightColorDefault.b / DayNightLight.m_sDayNightLight.m_oLightColor.b);
    }

    IEnumerator Trembling()
    {
        if (m_oLigh2D != null)
        {
            while (true)
            {
                // Each step moves the colour up to 40% of the way to black, then waits a random 0
                // to 0.3 seconds. The loop runs until Unity stops the coroutine when the component
                // is disabled.
                m_oLigh2D.LightColor = Color.Lerp(m_oCurrentColor, Color.black, Random.value * 0.4f);
                yield return new WaitForSeconds(Random.value * 0.3f);
            }
        }
    }
}
