/*
 * Flickering Light2D for lightning. It can switch itself off after a set time. The starting colour
 * is taken in Awake, or again from the inspector button. Trembling darkens it randomly for as long
 * as it is active. When m_fDuration is positive, Extinguishing turns the light off when the time
 * is up and ends the flicker loop.
 */
using UnityEngine;
using System.Collections;

public class TrembleLightning : MonoBehaviour
{
    Color m_oCurrentColor;

    /// <summary>
    /// Largest fraction of the way to black in each flicker step. It is clamped to 1 when used.
    /// </summary>
    public float m_fRandomness = 0.4f;
    public bool m_bTremble = true;

    /// <summary>
    /// Lifetime in seconds. Zero or a negative value, such as the default -1, means the light never
    /// switches itself off.
    /// </summary>
    public float m_fDuration = -1;
    bool m_bActive = true;

    Light2D m_oLigh2D;
    public void Awake()
    {
        m_oLigh2D = GetComponent<Light2D>();
        m_oCurrentColor = m_oLigh2D.LightColor;
    }


    public void OnEnable()
    {
        m_bActive = true;
        // Enabling the component turns the light back on, because Extinguishing may have switched
        // it off during an earlier activation.
        m_oLigh2D.enabled = true;
        if (m_bTremble)
        {
            StartCoroutine(Trembling());
        }

        if (m_fDuration > 0)
        {
            StartCoroutine(Extinguishing());
        }
    }

    [AdvancedInspector.Inspect]
    void RefreshLightStartColor()
    {
        m_oCurrentColor = m_oLigh2D.LightColor;
    }

    IEnumerator Extinguishing()
    {
        // A local copy is counted down, so each activation gets the full m_fDuration. The wait
        // starts with a yield, so the first frame's time is counted only after it has passed.
        float fDuration = m_fDuration;
        while (fDuration > 0)
        {
            yield return null;
            fDuration -= Time.deltaTime;
        }
        // Clearing m_bActive ends the Trembling loop after its current wait.
        m_bActive = false;
        m_oLigh2D.enabled = false;
    }

    IEnumerator Trembling()
    {
        if (m_oLigh2D != null)
        {
            while (m_bActive)
            {
                // Moves the colour toward black by a random fraction of m_fRandomness, capped at
                // full black. For example, with 0.4 and a random value of 0.5 it moves 20% of the
                // way.
                m_oLigh2D.LightColor = Color.Lerp(m_oCurrentColor, Color.black, Mathf.Min(Random.value * m_fRandomness, 1));
                yield return new WaitForSeconds(Random.value * 0.3f);
            }
        }
    }
}
