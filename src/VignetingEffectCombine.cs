/*
 * Keeps a static handle to itself and drives the post-process values held in VignetingLink. It
 * reads their default values in Start. It scales vignette intensity by a day-night factor, and it
 * plays a two-second blur and chromatic-aberration pulse that fades back to the defaults.
 */
using System.Collections;
using UnityEngine;

public class VignetingEffectCombine : MonoBehaviour
{
    float m_fAberationDefault;
    float m_fBlurDefault;
    float m_fVignetingDefault;
    float m_fVignetingDayNightFactor;

    /// <summary>
    /// Set in Awake and cleared in OnDestroy, so other code reads null when no instance exists.
    /// </summary>
    public static VignetingEffectCombine m_sVignetingEffectCombine;
    private void Awake()
    {
        m_sVignetingEffectCombine = this;
    }
    public void OnDestroy()
    {
        m_sVignetingEffectCombine = null;
    }
    // Use this for initialization
    void Start()
    {
        m_fAberationDefault = VignetingLink.m_fchromaticAberration;
        m_fBlurDefault = VignetingLink.m_fblur;
        m_fVignetingDefault = VignetingLink.m_fIntensity;
    }

    /// <summary>
    /// Scales the stored default intensity rather than the current one, so repeated calls do not
    /// compound. A factor of 0.5 on a default of 0.6 gives 0.3. It relies on Start having already
    /// captured the default.
    /// </summary>
    public void SetVignetingDayNightFactor(float fFactor)
    {
        VignetingLink.m_fIntensity = m_fVignetingDefault * fFactor;
    }

    public void Blur()
    {
        StartCoroutine(BlurVigneting());
    }

    IEnumerator BlurVigneting()
    {
        float fChromaticTrembleAmplitude = 35;
        float fBlurAmplitude = 1.5f;
        float fDuration = 2;
        float fcurrentTime = fDuration;
        // Both effects fade linearly to their defaults. With 1 second left of 2, aberration is
        // default plus 17.5 and blur is default plus 0.75. If time scale is 0, the loop stops
        // early and the values snap back to default.
        while (fcurrentTime > 0 && Time.timeScale != 0)
        {
            fcurrentTime -= Time.deltaTime;
            VignetingLink.m_fchromaticAberration = m_fAberationDefault + fChromaticTrembleAmplitude * (fcurrentTime / fDuration);

            VignetingLink.m_fblur = m_fBlurDefault + fBlurAmplitude * (fcurrentTime / fDuration);
            yield return null;
        }
        VignetingLink.m_fchromaticAberration = m_fAberationDefault;
        VignetingLink.m_fblur = m_fBlurDefault;
        yield return null;
    }
}
