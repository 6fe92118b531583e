/*
 * Makes a Light2D flicker by endlessly fading its color toward random targets between the color it
 * had at Awake and m_oDarkColor. Each fade starts from the light's current color and lasts a
 * random time between the min and max durations.
 */
using UnityEngine;
using System.Collections;

public class Light2DTremble : MonoBehaviour
{
    private Light2D m_oLight2D;
    private Color m_oCurrentColor;

    public float m_fTrembleChangeMinDuration = 1;
    public float m_fTrembleChangeMaxDuration = 4;

    // Flickering Color
    public Color m_oDarkColor = Color.black;

    private void Awake()
    {
        m_oLight2D = GetComponent<Light2D>();
        m_oCurrentColor = m_oLight2D.LightColor;
    }

    private void OnEnable()
    {
        StartCoroutine(TrembleLight());
    }

    private IEnumerator TrembleLight()
    {
        while(true)
        {
            // New tremble form +1s to +4s
            float fTotalDuration = Random.Range(m_fTrembleChangeMinDuration, m_fTrembleChangeMaxDuration);
            float fTrembleChangeTargetDuration = fTotalDuration; 

            // Choose a dark color
            Color fTargetLightColor = Color.Lerp(m_oCurrentColor, m_oDarkColor, Random.value);

            // store current color before lerping
            Color oCurrentLightColor = m_oLight2D.LightColor;

            while (fTrembleChangeTargetDuration > 0)
            {
                // The factor rises from 0 as the remaining time counts down. For example, with a
                // 2s fade and 0.5s left it is 0.75. The loop exits before the factor reaches 1, so
                // the target color is approached but never written exactly.
                m_oLight2D.LightColor = Color.Lerp(oCurrentLightColor, fTargetLightColor, 1f - (fTrembleChangeTargetDuration / fTotalDuration));

                fTrembleChangeTargetDuration -= Time.deltaTime;
                yield return null;
            }
        }
    }
}
