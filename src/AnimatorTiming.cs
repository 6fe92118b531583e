/*
 * Each time the component is enabled, it keeps the Animator off for m_fDelay, lets it run for
 * m_fDuration, then switches it off again. Both waits go through MonoExt.WaitTimeScaleIndependant.
 */
using UnityEngine;
using System.Collections;

public class AnimatorTiming : MonoBehaviour
{
    public Animator m_oAnimator;
    public float m_fDelay;
    public float m_fDuration;

    void OnEnable()
    {
        StartCoroutine(PlayTiming());
    }

    IEnumerator PlayTiming()
    {
        m_oAnimator.enabled = false;

        yield return StartCoroutine(MonoExt.WaitTimeScaleIndependant(this, m_fDelay));

        m_oAnimator.enabled = true;

        yield return StartCoroutine(MonoExt.WaitTimeScaleIndependant(this, m_fDuration));

        m_oAnimator.enabled = false;
    }

}
