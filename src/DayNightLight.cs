/*
 * Each frame it computes a light color from the day or night gradient at the current phase's
 * progress and blends it toward storm, blood-moon and lightning colors by their weights. It then
 * writes the result as _SunColor on every material in both collections. Coroutines ramp the storm
 * and blood-moon weights over two seconds, and starting or stopping the storm also switches the
 * rain sound and effect. Update reads DayNight.m_sDayNight and the WeatherManager instance, so
 * both must exist.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DayNightLight : MonoBehaviour
{
    public Gradient m_oDayGradient;
    public Gradient m_oNightGradient;
    public Color m_oLightColor = new Color();

    [SerializeField]
    public List<Material> m_oMaterielWithSunColor2 = new List<Material>();

    /// <summary>
    /// A set, so a material added more than once is written only once per frame.
    /// </summary>
    public HashSet<Material> m_oMaterielWithSunColor2Dyna = new HashSet<Material>();

    [HideInInspector]
    public static DayNightLight m_sDayNightLight;

    private void Awake()
    {
        m_sDayNightLight = this;
    }

    void Start ()
    {
	}

    void OnDestroy()
    {
        m_sDayNightLight = null;
    }

    public GameObject m_fRainFX;

    public Color m_oStormColor;
    public Color m_oLightingColor;

    float m_fTranstionToStorm = 0f;
    float m_fLightingCurrentPower = 0f;
    const float F_WEATHER_TRANSITION_DURATION = 2f;
    bool m_bInLightning = false;
    SoundInfo m_oSoundInfoRain;

    void Update()
    {
        if (DayNight.m_sDayNight.m_bIsDay)
        {
            // Progress through the day as a fraction: 150 seconds into the day gives 0.5.
            m_oLightColor = m_oDayGradient.Evaluate(DayNight.m_sDayNight.m_fCurrentTimeInTheDay / DayNight.DAY_DURATION);
        }
        else
        {
            // Night time runs from 0 to 180 from nightfall, so the gradient spans the whole night
            // from 0 to 1.
            m_oLightColor = m_oNightGradient.Evaluate(DayNight.m_sDayNight.m_fCurrentTimeInTheDay / DayNight.NIGHT_DURATION);
        }


        if (Singleton<WeatherManager>.m_sInstance.m_bInStorm)
        {
            // The target is only halfway to the storm color, so a full transition moves the light
            // half the way there, and a weight of 0.5 moves it a quarter.
            Color oStormColor = Color.Lerp(m_oLightColor, m_oStormColor, 0.5f);
            m_oLightColor = Color.Lerp(m_oLightColor, oStormColor, m_fTranstionToStorm);
        }

        if (Singleton<WeatherManager>.m_sInstance.m_bBloodMoon)
        {
            Color oColor = Color.Lerp(m_oLightColor, m_oBloodMoonColor, 0.5f);
            // Same halfway blend as the storm, but toward m_oBloodMoonColor and weighted by its
            // own transition.
            m_oLightColor = Color.Lerp(m_oLightColor, oColor, m_fTranstionToBloodMoon);
        }

        if (m_bInLightning)
        {
            // Applied last, so lightning blends on top of any storm and blood-moon tint.
            m_oLightColor = Color.Lerp(m_oLightColor, m_oLightingColor, m_fLightingCurrentPower);
        }

        foreach (Material oMaterial in m_oMaterielWithSunColor2)
        {
            oMaterial.SetColor("_SunColor", m_oLightColor);
        }

        foreach (Material oMaterial in m_oMaterielWithSunColor2Dyna)
        {
            oMaterial.SetColor("_SunColor", m_oLightColor);
        }
    }

    /// <summary>
    /// With a slow transition the weight rises from 0 to 1 over F_WEATHER_TRANSITION_DURATION.
    /// Otherwise it jumps straight to 1.
    /// </summary>
    public IEnumerator StartStorm(bool bSlowTransition)
    {
        if (bSlowTransition)
        {
            float fTransitionDuration = F_WEATHER_TRANSITION_DURATION;
            while (fTransitionDuration > 0f)
            {
                fTransitionDuration -= Time.deltaTime;
                m_fTranstionToStorm = 1f - (fTransitionDuration / F_WEATHER_TRANSITION_DURATION);
                yield return null;
            }
        }
        // Rain sound and effect start only after the ramp finishes.
        m_oSoundInfoRain = SoundManager.m_sSoundManager.PlayGameSound(SoundName.RAIN,gameObject);
        m_fRainFX.SetActive(true);

        m_fTranstionToStorm = 1f;
    }
    public IEnumerator StopStorm()
    {
        // Ramps the weight from 1 down to 0 before stopping the rain, so the tint fades while the
        // rain continues.
        float fTransitionDuration = F_WEATHER_TRANSITION_DURATION;
        while (fTransitionDuration > 0f)
        {
            fTransitionDuration -= Time.deltaTime;
            m_fTranstionToStorm = fTransitionDuration / F_WEATHER_TRANSITION_DURATION;
            yield return null;
        }
        if(m_oSoundInfoRain != null)
            SoundManager.m_sSoundManager.StopSound(m_oSoundInfoRain);

        m_fRainFX.SetActive(false);
    }

    float m_fTranstionToBloodMoon = 0f;
    public Color m_oBloodMoonColor;

    /// <summary>
    /// Same ramp as StartStorm, but for the blood-moon weight and with no sound or effect.
    /// </summary>
    public IEnumerator StartBloodMoon(bool bSlowTransition)
    {
        if (bSlowTransition)
        {
            float fTransitionDuration = F_WEATHER_TRANSITION_DURATION;
            while (fTransitionDuration > 0f)
            {
                fTransitionDuration -= Time.deltaTime;
                m_fTranstionToBloodMoon = 1f - (fTransitionDuration / F_WEATHER_TRANSITION_DURATION);
                yield return null;
            }
        }
        m_fTranstionToBloodMoon = 1f;
    }

    /// <summary>
    /// Lowers the blood-moon weight to 0 over the same two seconds.
    /// </summary>
    public IEnumerator StopBloodMoon()
    {
        float fTransitionDuration = F_WEATHER_TRANSITION_DURATION;
        while (fTransitionDuration > 0f)
        {
            fTransitionDuration -= Time.deltaTime;
            m_fTranstionToBloodMoon = fTransitionDuration / F_WEATHER_TRANSITION_DURATION;
            yield return null;
        }
    }

    public IEnumerator StartLighting()
    {
        yield return null;
    }
}
