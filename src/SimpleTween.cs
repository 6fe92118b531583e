/*
 * Animates a value of type T from a start to an end value over a set duration, using one of many
 * easing curves, and hands each new value to a caller-supplied setter. A Unity coroutine started
 * on the host MonoBehaviour advances a shared remaining-time counter each frame, maps elapsed time
 * to a value through the easing formula, and pushes the result to m_ModificationFunction. Delay,
 * loop count, ping-pong direction and a time scale are configured before StartTween or
 * StartTimeScaleIndependant. Easing is computed in float only, so the per-frame path is only bound
 * when T is float.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SimpleTween<T> where T : struct {
    private SimpleTweenType m_eTweenType;

    /// <summary>
    /// Endpoints are kept boxed and unboxed back to T or to float when used, so the float casts
    /// only succeed when T is float.
    /// </summary>
    private object m_oStartValue;
    private object m_oEndValue;
    private object m_oVar;
    private float m_fDuration;
    private MonoBehaviour m_oObject;
    /// <summary>
    /// Real-time timestamp of the last delta sample, read only in time-scale-independent mode.
    /// </summary>
    private float m_oCurrentTime;
    private float m_fDelayDuration;
    private float m_fDelayRemaning;
    private float m_fTimeScale;
    public ToolExt.SimpleCallBack m_EndFunction;
    public ToolExt.SimpleCallBack m_LooFunction;
    public ModificationFunction m_ModificationFunction;
    /// <summary>
    /// Per-frame evaluator mapping elapsed time to a T; assigned only in the constructor and only
    /// when T is float.
    /// </summary>
    private UpdateTween m_currentUpdateTween;

    private LoopType m_eLoopType;

    public delegate void ModificationFunction(T newValue);
    private delegate T UpdateTween(float fCurrentTime);

    /// <summary>
    /// Number of passes to play; the default of 1 plays once, and -1 means loop forever.
    /// </summary>
    private int m_iNbLoop = 1;

    public SimpleTween(MonoBehaviour oObject, ModificationFunction oModificationFunction, SimpleTweenType eTweenType, T oValueStart, T oValueEnd, float fDuration)
    {

        // A zero duration would divide by zero in every easing formula.
        Error.Assert(fDuration > 0);

        m_oObject = oObject;
        m_eTweenType = eTweenType;
        m_ModificationFunction = oModificationFunction;
        m_oStartValue = oValueStart;
        m_oEndValue = oValueEnd;
        m_fDuration = fDuration;
        m_fTimeScale = 1;
        if(typeof(T) == typeof(float))
        {
            m_currentUpdateTween = UpdateTweenFloat;
        }
    }

    /// <summary>
    /// Elapsed time within the current pass, derived from the countdown the coroutine maintains.
    /// </summary>
    public float GetCurrenTime()
    {
        return m_fDuration - m_fTimeRemaining;
    }

    public void RestoreTime(float fTime)
    {
        // The start methods reset m_fTimeRemaining to zero, so this only takes effect while the
        // tween is running. For example, with duration 2, RestoreTime(0.5) leaves 1.5 remaining.
        m_fTimeRemaining = m_fDuration - fTime;
    }

    public void SetDelay(float fDelay)
    {
        m_fDelayDuration = fDelay;
    }

    public void SetDuration(float fDuration)
    {
        m_fDuration = fDuration;
    }

    public float GetDuration()
    {
        return m_fDuration;
    }

    public void SetTimeAnimScale(float fTimeScale)
    {
        m_fTimeScale = fTimeScale;
    }

    public void SetBorderValue(T oValueStart, T oValueEnd)
    {
        m_oStartValue = oValueStart;
        m_oEndValue = oValueEnd;
    }

    /// <summary>
    /// Optional easing parameters. When unset, the easing code falls back to defaults. They are
    /// copied into locals per call, so changes made during a calculation never persist.
    /// </summary>
    float ? m_fAmplitudeElastic;
    float ? m_fPeriodeElastic;
    float ? m_fOverShootbackEasing;

    public void setAmplitudeElastic(float fAmplitudeElastic)
    {
        m_fAmplitudeElastic = fAmplitudeElastic;

    }
    public void setPeriodeElastic(float fPeriodeElastic)
    {
        m_fPeriodeElastic = fPeriodeElastic;
    }

    public void setOverShootbackEasing(float fOverShootbackEasing)
    {
        m_fOverShootbackEasing = fOverShootbackEasing;
    }

    /// <summary>
    /// The default iNbLoop of -1 makes the loop endless. The loop type only changes behaviour for
    /// PING_PONG.
    /// </summary>
    public void SetLoop(LoopType eLoopType, int iNbLoop = -1)
    {
        m_eLoopType = eLoopType;
        m_iNbLoop = iNbLoop;
    }

    /// <summary>
    /// Start the tween
    /// </summary>
    public void StartTimeScaleIndependant()
    {
        // Stopping first means a restarted tween never has two coroutines writing the same value.
        StopTween();
        m_oCurrentTime = Time.realtimeSinceStartup;
        m_bStop = false;
        m_fTimeRemaining = 0;
        // The coroutine is only started when the host is active in the hierarchy. Otherwise
        // nothing runs, even though m_bStop has already been cleared.
        if (m_oObject.gameObject.activeInHierarchy)
        {
            m_oUpdateCoroutine = m_oObject.StartCoroutine(Update(true));
        }
        else
        {
        }
    }
    
    /// <summary>
    /// Start the tween
    /// </summary>
    public void StartTween()
    {
        StopTween();
        m_bStop = false;
        m_fTimeRemaining = 0;
        if (m_oObject.gameObject.activeInHierarchy)
        {
            m_oUpdateCoroutine = m_oObject.StartCoroutine(Update(false));
        }
        else
        {
        }
    }
    /// <summary>
    /// Stop the tween
    /// </summary>
    public void StopTween()
    {
        // Because StopCoroutine halts the coroutine immediately, a tween stopped here never
        // reaches its m_EndFunction call.
        m_bStop = true;
        if(m_oUpdateCoroutine != null)
        {
            m_oObject.StopCoroutine(m_oUpdateCoroutine);
            m_oUpdateCoroutine = null;
        }
    }

    public bool IsStoped()
    {
        return m_bStop;
    }

    float GetDeltaTime( bool bTimeScaleIndependant)
    {
        if(bTimeScaleIndependant)
        {
            // Measures real time since the previous sample, so Time.timeScale has no effect. Both
            // modes still multiply by m_fTimeScale, and 0 freezes the tween.
            float fDeltaTime = Time.realtimeSinceStartup - m_oCurrentTime;
            m_oCurrentTime = Time.realtimeSinceStartup ;
            return fDeltaTime * m_fTimeScale;
        }
        return Time.deltaTime * m_fTimeScale;
    }

    /// <summary>
    /// Countdown for the current pass. Any negative overshoot is carried into the next pass, so
    /// frame overrun is not lost.
    /// </summary>
    float m_fTimeRemaining; 
    Coroutine m_oUpdateCoroutine;
    bool m_bStop = true;
    IEnumerator Update(bool bTimeScaleIndependant ) 
    {
        // Local countdown of passes, so the configured m_iNbLoop is left untouched for a restart.
        int iNbLoop = m_iNbLoop;
        bool bForwardDirection = true;
        m_fDelayRemaning = m_fDelayDuration;
        
        m_oCurrentTime = Time.realtimeSinceStartup;
        while (!m_bStop)
        {
            // Adding rather than assigning keeps the previous pass's overshoot. With duration 1
            // and frames of 0.3, a pass ends at -0.2, so the next one starts at 0.8 remaining.
            m_fTimeRemaining +=  m_fDuration;
            if(m_fDelayRemaning > 0)
            {
                // The delay is only applied on the first pass, since m_fDelayRemaning is zeroed
                // afterwards and only reset when the coroutine starts.
                while (m_fDelayRemaning > 0 && ! m_bStop)
                {
                    m_fDelayRemaning -= GetDeltaTime(bTimeScaleIndependant);
                    yield return null;
                }
                // A delay that overshoots below zero shortens the first pass by the excess.
                m_fTimeRemaining += m_fDelayRemaning;
                m_fDelayRemaning = 0;
            }
            while (m_fTimeRemaining > 0 && !m_bStop)
            {
                m_fTimeRemaining -= GetDeltaTime(bTimeScaleIndependant);
                if (bForwardDirection)
                {
                    // Forward passes evaluate at elapsed time, clamped so the last frame evaluates
                    // at exactly the duration. With duration 1 and 0.3 steps, the evaluations fall
                    // at 0.3, 0.6, 0.9, then 1.0.
                    m_ModificationFunction(m_currentUpdateTween(m_fDuration - Mathf.Max(0, m_fTimeRemaining)));
                }
                else
                {
                    // Backward ping-pong passes feed the remaining time instead, running the curve
                    // from its end value toward its start value.
                    m_ModificationFunction(m_currentUpdateTween(Mathf.Max(0, m_fTimeRemaining)));
                }
                  yield return null;
            }
            // Snaps to the exact endpoint of the pass, so the last value does not depend on frame
            // timing.
            if (bForwardDirection)
            {
                m_ModificationFunction((T)m_oEndValue);
            }
            else
            {
                m_ModificationFunction((T)m_oStartValue);
            }
            --iNbLoop;
            // The loop ends once the pass count runs out, unless it is -1. A configured count of 0
            // still plays one pass, since the count drops to -1 and meets the <= 0 test.
            m_bStop = m_bStop || ((m_iNbLoop != -1) && (iNbLoop <= 0)); //fin de la boucle
            if(m_eLoopType == LoopType.PING_PONG)
            {
                bForwardDirection = !bForwardDirection;
            }
            // The loop callback fires after every pass, including the last, and before
            // m_EndFunction.
            if(m_LooFunction != null)
            {
                m_LooFunction();
            }
        }
        if (m_EndFunction != null)
        {
            m_EndFunction();
        }
    }

    /// <summary>
    /// Evaluates the curve at an arbitrary time without touching the running state. The unboxing
    /// requires T to be float.
    /// </summary>
    public float GetValue(float fCurrentTime)
    {
        return UpdateTweenFloat(fCurrentTime, (float)m_oStartValue, (float)m_oEndValue, m_fDuration, m_eTweenType);
    }

    public void UpdateTweenTime(float fCurrentTime)
    {
        {
            // Applies the value at a given time directly, without the coroutine, for example to
            // scrub the animation.
            m_ModificationFunction(m_currentUpdateTween(fCurrentTime));
        }
    }

    private T UpdateTweenFloat(float fCurrentTime)
    {
        {
            // Boxes the float result so it can be returned as T, which only succeeds when T is
            // float.
            return (T)((object)(UpdateTweenFloat(fCurrentTime, (float)m_oStartValue, (float)m_oEndValue, m_fDuration, m_eTweenType)));
        }
    }

    private float UpdateTweenFloat(float fCurrentTime, float m_oStartValue, float fEndValue, float fDuration, SimpleTweenType eTweenType)
    {

        // Conventional easing variables: t is elapsed time, b is the start value, c is the total
        // change and d is the duration. Most curves return b at t = 0 and b + c at t = d.
        float t = fCurrentTime;
        float b = m_oStartValue;
        float c = fEndValue - m_oStartValue;
        float d = fDuration;

        // The fields are copied into locals, so the defaults and rescaling applied below stay
        // within this call.
        float? s = m_fAmplitudeElastic;
        float? p = m_fPeriodeElastic;
        float? a = m_fOverShootbackEasing;

        switch (eTweenType)
        {
            case SimpleTweenType.EASE_LINEAR:
                // For example, start 10, end 20, d 2 and t 0.5 give 10 * 0.5 / 2 + 10 = 12.5.
                return c * t / d + b;
            case SimpleTweenType.EASE_IN_QUAD:
                return c * (t /= d) * t + b;
            case SimpleTweenType.EASE_OUT_QUAD:
                return -c * (t /= d) * (t - 2) + b;
            case SimpleTweenType.EASE_INOUT_QUAD:
                if ((t /= d / 2) < 1) return c / 2 * t * t + b;
                return -c / 2 * ((--t) * (t - 2) - 1) + b;
            case SimpleTweenType.EASE_OUTIN_QUAD:
                // OUTIN curves play the OUT curve at double speed over the first half and the IN
                // curve over the second, each scaled to half the change. At t = d / 2 both halves
                // give b + c / 2, so the joined curve is continuous.
                if (t < d / 2) return UpdateTweenFloat(t * 2, (0), c, d, SimpleTweenType.EASE_OUT_QUAD) * 0.5f + b;
                return UpdateTweenFloat(t * 2 - d, (0), c, d, SimpleTweenType.EASE_IN_QUAD) * 0.5f + c * 0.5f + b;
            case SimpleTweenType.EASE_IN_CUBIC:
                return c * (t /= d) * t * t + b;
            case SimpleTweenType.EASE_OUT_CUBIC:
                return c * ((t = t / d - 1) * t * t + 1) + b;
            case SimpleTweenType.EASE_INOUT_CUBIC:
                if ((t /= d / 2) < 1) return c / 2 * t * t * t + b;
                return c / 2 * ((t -= 2) * t * t + 2) + b;
            case SimpleTweenType.EASE_OUTIN_CUBIC:
                if (t < d / 2) return UpdateTweenFloat(t * 2, (0), c, d, SimpleTweenType.EASE_OUT_CUBIC) * 0.5f + b;
                return UpdateTweenFloat(t * 2 - d, (0), c, d, SimpleTweenType.EASE_IN_CUBIC) * 0.5f + c * 0.5f + b;
            case SimpleTweenType.EASE_IN_QUART:
                return c * (t /= d) * t * t * t + b;
            case SimpleTweenType.EASE_OUT_QUART:
                return -c * ((t = t / d - 1) * t * t * t - 1) + b;
            case SimpleTweenType.EASE_INOUT_QUART:
                if ((t /= d / 2) < 1) return c / 2 * t * t * t * t + b;
                return -c / 2 * ((t -= 2) * t * t * t - 2) + b;
            case SimpleTweenType.EASE_OUTIN_QUART:
                if (t < d / 2) return UpdateTweenFloat(t * 2, (0), c, d, SimpleTweenType.EASE_OUT_QUART) * 0.5f + b;
                return UpdateTweenFloat(t * 2 - d, (0), c, fDuration, SimpleTweenType.EASE_IN_QUART) * 0.5f + c * 0.5f + b;
            case SimpleTweenType.EASE_IN_QUINT:
                return c * (t /= d) * t * t * t * t + b;
            case SimpleTweenType.EASE_OUT_QUINT:
                return c * ((t = t / d - 1) * t * t * t * t + 1) + b;
            case SimpleTweenType.EASE_INOUT_QUINT:
                if ((t /= d / 2) < 1) return c / 2 * t * t * t * t * t + b;
                return c / 2 * ((t -= 2) * t * t * t * t + 2) + b;
            case SimpleTweenType.EASE_OUTIN_QUINT:
                if (t < d / 2) return UpdateTweenFloat(t * 2, (0), c, d, SimpleTweenType.EASE_OUT_QUINT) * 0.5f + b;
                return UpdateTweenFloat(t * 2 - d, (0), c, d, SimpleTweenType.EASE_IN_QUINT) * 0.5f + c * 0.5f + b;
            case SimpleTweenType.EASE_IN_SINE:
                return -c * Mathf.Cos(t / d * (Mathf.PI / 2)) + c + b;
            case SimpleTweenType.EASE_OUT_SINE:
                return c * Mathf.Sin(t / d * (Mathf.PI / 2)) + b;
            case SimpleTweenType.EASE_INOUT_SINE:
                return -c / 2 * (Mathf.Cos(Mathf.PI * t / d) - 1) + b;
            case SimpleTweenType.EASE_OUTIN_SINE:
                if (t < d / 2) return UpdateTweenFloat(t * 2, (0), c, d, SimpleTweenType.EASE_OUT_SINE) * 0.5f + b;
                return UpdateTweenFloat(t * 2 - d, (0), c, d, SimpleTweenType.EASE_IN_SINE) * 0.5f + c * 0.5f + b;
            case SimpleTweenType.EASE_IN_EXPO:
                // The explicit t == 0 test is needed because the power term gives c / 1024 rather
                // than 0 at the start.
                return (t == 0) ? b : c * Mathf.Pow(2, 10 * (t / d - 1)) + b;
            case SimpleTweenType.EASE_OUT_EXPO:
                return (t == d) ? b + c : c * (-Mathf.Pow(2, -10 * t / d) + 1) + b;
            case SimpleTweenType.EASE_INOUT_EXPO:
                if (t == 0) return b;
                if (t == d) return b + c;
                if ((t /= d / 2) < 1) return c / 2 * Mathf.Pow(2, 10 * (t - 1)) + b;
                return c / 2 * (-Mathf.Pow(2, -10 * --t) + 2) + b;
            case SimpleTweenType.EASE_OUTIN_EXPO:
                if (t == 0) return b;
                if (t == d) return b + c;
                // Here t has been rescaled to the range 0 to 2. The first half eases out toward b
                // + c / 2, and the second half, at t - 2, eases in to b + c.
                if ((t /= d / 2) < 1) return c / 2 * (-Mathf.Pow(2, -10 * t / 1) + 1) + b;
                return c / 2 * (Mathf.Pow(2, 10 * (t - 2) / 1) + 1) + b;
            case SimpleTweenType.EASE_IN_CIRC:
                return -c * (Mathf.Sqrt(1 - (t /= d) * t) - 1) + b;
            case SimpleTweenType.EASE_OUT_CIRC:
                return c * Mathf.Sqrt(1 - (t = t / d - 1) * t) + b;
            case SimpleTweenType.EASE_INOUT_CIRC:
                if ((t /= d / 2) < 1) return -c / 2 * (Mathf.Sqrt(1 - t * t) - 1) + b;
                return c / 2 * (Mathf.Sqrt(1 - (t -= 2) * t) + 1) + b;
            case SimpleTweenType.EASE_OUTIN_CIRC:
                if (t < d / 2) return UpdateTweenFloat(t * 2, (0), c, d, SimpleTweenType.EASE_OUT_CIRC) * 0.5f + b;
                return UpdateTweenFloat(t * 2 - d, (0), c, d, SimpleTweenType.EASE_IN_CIRC) * 0.5f + c * 0.5f + b;
            case SimpleTweenType.EASE_IN_ELASTIC:
                // Elastic easing uses s as the amplitude and p as the period, defaulting to 0.3 of
                // the duration. When the amplitude is unset or smaller than |c|, it becomes c with
                // a quarter-period phase. Otherwise the phase comes from asin(c / s). The a local
                // is reused as this phase.
                if (t == 0) return b; if ((t /= d) == 1) return b + c; if (!p.HasValue) p = d * .3f;
                if (!s.HasValue || s < Mathf.Abs(c)) { s = c; a = p / 4; }
                else a = p / (2 * Mathf.PI) * Mathf.Asin((c / s).Value);
                return (-(s * Mathf.Pow(2, 10 * (t -= 1)) * Mathf.Sin((t * d - a.Value) * (2 * Mathf.PI) / p.Value))).Value + b;
            case SimpleTweenType.EASE_OUT_ELASTIC:
                if (t == 0) return b; if ((t /= d) == 1) return b + c; if (!p.HasValue) p = d * .3f;
                if (!s.HasValue || s < Mathf.Abs(c)) { s = c; a = p / 4; }
                else a = p / (2 * Mathf.PI) * Mathf.Asin((c / s).Value);
                return (s * Mathf.Pow(2, -10 * t) * Mathf.Sin((t * d - a.Value) * (2 * Mathf.PI) / p.Value) + c + b).Value;
            case SimpleTweenType.EASE_INOUT_ELASTIC:
                // The in-out variant works on time rescaled to the range 0 to 2, so reaching
                // exactly 2 marks the end. Its default period is longer, 0.45 of the duration.
                if (t == 0) return b; if ((t /= d / 2) == 2) return b + c; if (!p.HasValue) p = d * (.3f * 1.5f);
                if (!s.HasValue || s < Mathf.Abs(c)) { s = c; a = p / 4; }
                else a = p / (2 * Mathf.PI) * Mathf.Asin((c / s).Value);
                if (t < 1) return (-.5f * (s * Mathf.Pow(2, 10 * (t -= 1)) * Mathf.Sin(((t * d - a) * (2 * Mathf.PI) / p).Value)) + b).Value;
                return (s * Mathf.Pow(2, -10 * (t -= 1)) * Mathf.Sin((t * d - a.Value) * (2 * Mathf.PI) / p.Value) * .5f + c + b).Value;
            case SimpleTweenType.EASE_OUTIN_ELASTIC:
                if (t < d / 2) return UpdateTweenFloat(t * 2, 0, c, d, SimpleTweenType.EASE_OUT_ELASTIC) * .5f + b;
                return UpdateTweenFloat(t * 2 - d, 0, c, d, SimpleTweenType.EASE_IN_ELASTIC) * .5f + c * .5f + b;
            case SimpleTweenType.EASE_IN_BACK:
                // For back easing, a is the overshoot amount, with 1.70158 as the default when
                // unset.
                if (!a.HasValue) a = 1.70158f;
                return c * (t /= d) * t * (((float)a + 1) * t - (float)a) + b;
            case SimpleTweenType.EASE_OUT_BACK:
                if (!a.HasValue) a = 1.70158f;
                return c * ((t = t / d - 1) * t * (((float)a + 1) * t + (float)a) + 1) + b;
            case SimpleTweenType.EASE_INOUT_BACK:
                if (!a.HasValue) a = 1.70158f;
                // The in-out variant scales the overshoot by 1.525 in each half. Since a is local,
                // this never compounds across calls.
                if ((t /= d / 2) < 1) return c / 2 * (t * t * (float)(((a *= (1.525f)) + 1) * t - a)) + b;
                return c / 2 * ((t -= 2) * t * (float)(((a *= (1.525f)) + 1) * t + a) + 2) + b;
            case SimpleTweenType.EASE_OUTIN_BACK:
                if (t < d / 2) return UpdateTweenFloat(t * 2, (0), c, d, SimpleTweenType.EASE_OUT_BACK) * 0.5f + b;
                return UpdateTweenFloat(t * 2 - d, (0), c, d, SimpleTweenType.EASE_IN_BACK) * 0.5f + c * 0.5f + b;
            case SimpleTweenType.EASE_IN_BOUNCE:
                // Ease-in bounce mirrors the out curve, taking c minus the out bounce evaluated at
                // the time left.
                return c - UpdateTweenFloat(d - t, (0), c, d, SimpleTweenType.EASE_OUT_BOUNCE) + b;
            case SimpleTweenType.EASE_OUT_BOUNCE:
                // Four parabolic arcs split at 1/2.75, 2/2.75 and 2.5/2.75 of the normalised time.
                // Each segment's constant lifts its arc so that it peaks at 0.75, 0.9375 or
                // 0.984375 of the change.
                if ((t /= d) < (1 / 2.75f))
                {
                    return c * (7.5625f * t * t) + b;
                }
                else if (t < (2 / 2.75f))
                {
                    return c * (7.5625f * (t -= (1.5f / 2.75f)) * t + 0.75f) + b;
                }
                else if (t < (2.5f / 2.75))
                {
                    return c * (7.5625f * (t -= (2.25f / 2.75f)) * t + 0.9375f) + b;
                }
                else
                {
                    return c * (7.5625f * (t -= (2.625f / 2.75f)) * t + 0.984375f) + b;
                }
            case SimpleTweenType.EASE_INOUT_BOUNCE:
                if (t < d / 2) return UpdateTweenFloat(t * 2, (0), c, d, SimpleTweenType.EASE_IN_BOUNCE) * 0.5f + b;
                return UpdateTweenFloat(t * 2 - d, (0), c, d, SimpleTweenType.EASE_OUT_BOUNCE) * 0.5f + c * 0.5f + b;
            case SimpleTweenType.EASE_OUTI_NBOUNCE:
                if (t < d / 2) return UpdateTweenFloat(t * 2, (0), c, d, SimpleTweenType.EASE_OUT_BOUNCE) * 0.5f + b;
                return UpdateTweenFloat(t * 2 - d, (0), c, d, SimpleTweenType.EASE_IN_BOUNCE) * 0.5f + c * 0.5f + b;
            // An unknown tween type yields 0 rather than the start value.
            default:
                return 0f;
        }

    }
}
