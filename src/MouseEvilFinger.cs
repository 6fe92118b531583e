/*
 * Switches the cursor effect between a charging effect that grows with the charge level and a
 * charged effect once the level reaches 1.
 */
using UnityEngine;

public class MouseEvilFinger : MonoBehaviour
{
    public GameObject m_oEffectCharging;
    public GameObject m_oEffectCharged;

    public Vector3 m_vScaleLow;
    public Vector3 m_vScaleHigh;

    public void SetCharge(float fLevel)
    {
        if (fLevel < 1.0f)
        {
            m_oEffectCharging.SetActive(true);
            m_oEffectCharged.SetActive(false);

            // Vector3.Lerp clamps its factor to 0–1, so negative levels show the low scale; 0.5
            // gives the midpoint.
            m_oEffectCharging.transform.localScale = Vector3.Lerp(m_vScaleLow, m_vScaleHigh, fLevel);
        }
        else
        {
            m_oEffectCharging.SetActive(false);
            m_oEffectCharged.SetActive(true);
        }
    }
}
