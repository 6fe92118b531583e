/*
 * Two Unity components that drive small 2D animations. AnimOnEvent calls AppearAnim on three
 * arrays of Object2DAnimate: one when the object is enabled, and one of the other two on the next
 * Update. Balance tilts its transform about Z. By default it swings on a damped spring driven by
 * horizontal movement. SetAnim instead plays a tween for hit, attack, trouble or sleeping. Tween
 * end callbacks switch back to the default mode, where Update resumes the spring.
 */
using UnityEngine;



public class AnimOnEvent : MonoBehaviour
{
    public Object2DAnimate [] m_oAnimateAfterStart;
    public Object2DAnimate [] m_oAnimateAfterEnable;
    public Object2DAnimate [] m_oAnimateOnEnable;

    /// <summary>
    /// Unity calls OnEnable before Start on first activation, so both flags are set before the
    /// first Update.
    /// </summary>
    bool m_bAfterStart = false;
    bool m_bAfterEnable = false;

    void Start()
    {
        m_bAfterStart = true;
    }

    void OnEnable()
    {
        m_bAfterEnable = true;
        foreach (Object2DAnimate oAnim in m_oAnimateOnEnable)
        {
            oAnim.AppearAnim();
        }
    }

    void Update()
    {
        // After Start this branch clears both flags, so on first activation only the AfterStart
        // list plays. The AfterEnable list plays only on later re-enables.
        if (m_bAfterStart)
        {
            foreach (Object2DAnimate oAnim in m_oAnimateAfterStart)
            {
                oAnim.AppearAnim();
            }
            m_bAfterStart = false;
            m_bAfterEnable = false;
        }
        else if (m_bAfterEnable)
        {
            foreach (Object2DAnimate oAnim in m_oAnimateAfterEnable)
            {
                oAnim.AppearAnim();
            }
            m_bAfterEnable = false;
        }
    }
}

public class Balance : MonoBehaviour
{
    public enum AnimBalance
    {
        DEFAULT_BALANCE_ON_SPEED,
        HIT_LEFT,
        HIT_RIGHT,
        ATTACK_LEFT,
        ATTACK_RIGHT,
        TROUBLE,
        SLEEPING
    }

    private float m_fCurrentRotateSpeed = 0;
    private float m_fCurrentAngle = 0;

    public bool m_bTimeScaleIndependant = false;
    private float m_fOldTime;

    private Vector3 m_vOldPosition;



    public float m_fMaxAngle = 0.2f;
    public float m_fForceToCenter = 1f;
    public float m_fInertiaFactor = 2f;

    /// <summary>
    /// Sign (+1 or -1) applied to hit and attack tween angles by UpdateHitAttack.
    /// </summary>
    private float m_sAnimSide = 1f;

    /// <summary>
    /// Direction and amplitude multipliers that UpdateBalance applies to the trouble and sleeping
    /// tweens.
    /// </summary>
    private float m_fBalanceDirection = 1f;
    private float m_fBalanceAmplitude = 1f;

    float F_AMPLITUDE_BALANCE_REDUC_FACTOR = 0.7f;
    int I_NB_BALANCE_CYCLE = 6;
    float F_TROUBLE_ANIM_DURATION = 1f;
    float F_SLEEP_ANIM_DURATION = 2f;

    private SimpleTween<float> m_oAnimBalanceHit;
    private SimpleTween<float> m_oAnimBalanceAttack;
    private SimpleTween<float> m_oAnimBalanceTrouble;
    private SimpleTween<float> m_oAnimBalanceSleeping;
    /// <summary>
    /// Swings left in the trouble animation, counted down by OnEndBalance.
    /// </summary>
    int m_iIndexCycle;

    private AnimBalance m_oCurrentAnimType = AnimBalance.DEFAULT_BALANCE_ON_SPEED;
 
    void OnEnable()
    {
        m_vOldPosition = transform.position;
        m_fCurrentRotateSpeed = 0f;
        m_fCurrentAngle = 0f;
        // m_fOldTime is only refreshed when the flag is set, so turning the flag on while enabled
        // gives a first delta measured from a stale time.
        if (m_bTimeScaleIndependant)
        {
            m_fOldTime = Time.realtimeSinceStartup;
        }
        m_oCurrentAnimType = AnimBalance.DEFAULT_BALANCE_ON_SPEED;
    }

    void Update()
    {
        // Runs only in the default mode. While a tween plays, this method leaves the rotation
        // alone and m_vOldPosition keeps its old value.
        if (m_oCurrentAnimType == AnimBalance.DEFAULT_BALANCE_ON_SPEED)
        {
            float fDeltaTime = Time.deltaTime;
            if (m_bTimeScaleIndependant)
            {
                fDeltaTime = Time.realtimeSinceStartup - m_fOldTime;
                m_fOldTime = Time.realtimeSinceStartup;
            }

            float fDeltaPosition = transform.position.x - m_vOldPosition.x;
            // Spring step from rest, with inertia 2, after moving 0.1 units right: speed becomes
            // 0.2, damping makes it 0.14, and the angle becomes 0.14. The angle is then clamped to
            // ±m_fMaxAngle degrees, since Quaternion.Euler takes degrees.
            m_fCurrentRotateSpeed += fDeltaPosition * m_fInertiaFactor;
            // The clamp keeps the pull toward zero at most one full angle per frame, even after a
            // long real-time gap.
            m_fCurrentRotateSpeed += -m_fCurrentAngle * Mathf.Clamp(m_fForceToCenter * fDeltaTime, 0f, 1f);
            m_fCurrentRotateSpeed *= 0.7f;
            m_fCurrentAngle = Mathf.Clamp(m_fCurrentAngle + m_fCurrentRotateSpeed, -m_fMaxAngle, m_fMaxAngle);
            transform.rotation = Quaternion.Euler(0f, 0f, m_fCurrentAngle);
            m_vOldPosition = transform.position;
        }
    }

    public void SetSleeping(bool bSleeping)
    {
        if (bSleeping)
        {
            SetAnim(AnimBalance.SLEEPING);
        }
        else if (m_oCurrentAnimType == AnimBalance.SLEEPING)
        {
            SetAnim(AnimBalance.DEFAULT_BALANCE_ON_SPEED);
        }
    }

    public void SetAnimHit(Vector3 vPosTarget, Vector3 vPosDestination)
    {
        // Target x right of destination tilts positive (side +1). The attack mapping below is
        // reversed on purpose of its own branch: source right of destination gives side -1.
        if (vPosTarget.x > vPosDestination.x)
        {
            SetAnim(AnimBalance.HIT_LEFT);
        }
        else
        {
            SetAnim(AnimBalance.HIT_RIGHT);
        }
    }

    public void SetAnimAttack(Vector3 vPosSource, Vector3 vPosDestination)
    {
        if (vPosSource.x > vPosDestination.x)
        {
            SetAnim(AnimBalance.ATTACK_RIGHT);
        }
        else
        {
            SetAnim(AnimBalance.ATTACK_LEFT);
        }
    }

    public void SetAnim(AnimBalance eAnimBalance)
    {
        // The first call creates all four tweens. Later calls stop all four, so at most one runs
        // after the switch. Passing DEFAULT_BALANCE_ON_SPEED starts none and hands control back to
        // Update.
        if (m_oAnimBalanceHit != null)
        {
            m_oAnimBalanceHit.StopTween();
        }
        else
        {
            // Each ping-pong leg takes 1/6 s (trouble duration over cycle count) and swings 0 to
            // 30 degrees and back.
            m_oAnimBalanceHit = new SimpleTween<float>(this, UpdateHitAttack, SimpleTweenType.EASE_OUT_QUINT, 0f, 30f, F_TROUBLE_ANIM_DURATION / I_NB_BALANCE_CYCLE);
            m_oAnimBalanceHit.SetLoop(LoopType.PING_PONG, 2);
            m_oAnimBalanceHit.m_EndFunction += OnAnimEnd;
        }

        if (m_oAnimBalanceAttack != null)
        {
            m_oAnimBalanceAttack.StopTween();
        }
        else
        {
            m_oAnimBalanceAttack = new SimpleTween<float>(this, UpdateHitAttack, SimpleTweenType.EASE_OUT_QUINT, 0f, 30f, F_TROUBLE_ANIM_DURATION / I_NB_BALANCE_CYCLE);
            m_oAnimBalanceAttack.SetLoop(LoopType.PING_PONG, 2);
            m_oAnimBalanceAttack.m_EndFunction += OnAnimEnd;
        }

        if (m_oAnimBalanceTrouble != null)
        {
            m_oAnimBalanceTrouble.StopTween();
        }
        else
        {
            m_oAnimBalanceTrouble = new SimpleTween<float>(this, UpdateBalance, SimpleTweenType.EASE_OUT_QUINT, 0, 30f, F_TROUBLE_ANIM_DURATION / I_NB_BALANCE_CYCLE);
            m_oAnimBalanceTrouble.SetLoop(LoopType.PING_PONG, 2);
            m_oAnimBalanceTrouble.m_EndFunction += OnEndBalance;
            
        }

        if (m_oAnimBalanceSleeping != null)
        {
            m_oAnimBalanceSleeping.StopTween();
        }
        else
        {
            m_oAnimBalanceSleeping = new SimpleTween<float>(this, UpdateBalance, SimpleTweenType.EASE_INOUT_QUINT, -15f, 15f, F_SLEEP_ANIM_DURATION);
            // Loop count -1 and no end callback: sleeping keeps swinging ±15 degrees until SetAnim
            // is called again.
            m_oAnimBalanceSleeping.SetLoop(LoopType.PING_PONG, -1);
        }

        switch (eAnimBalance)
        {
            case AnimBalance.HIT_LEFT:

                m_oAnimBalanceHit.StartTween();
                m_sAnimSide = 1;

                break;

            case AnimBalance.HIT_RIGHT:

                m_oAnimBalanceHit.StartTween();
                m_sAnimSide = -1;

                break;
            case AnimBalance.ATTACK_LEFT:

                m_oAnimBalanceAttack.StartTween();
                m_sAnimSide = 1;

                break;

            case AnimBalance.ATTACK_RIGHT:

                m_oAnimBalanceAttack.StartTween();
                m_sAnimSide = -1;

                break;

            case AnimBalance.TROUBLE:

                {
                    m_fBalanceDirection = 1f;
                    m_fBalanceAmplitude = 1f;

                    // Six runs with amplitudes 1, 0.7, 0.49, 0.343, 0.24 and 0.168 and alternating
                    // sign give peaks of 30, -21, 14.7, -10.3, 7.2 and -5 degrees.
                    m_iIndexCycle = I_NB_BALANCE_CYCLE;

                    m_oAnimBalanceTrouble.StartTween();
                }
                
                break;

            case AnimBalance.SLEEPING:

                {
                    m_fBalanceDirection = 1f;
                    m_fBalanceAmplitude = 1f;

                    m_oAnimBalanceSleeping.StartTween();
                }
                break;
        }

        m_oCurrentAnimType = eAnimBalance;
    }

   


    private void UpdateBalance(float fBalance)
    {
        // Writes localRotation, whereas the default mode in Update writes world rotation.
        transform.localRotation = Quaternion.Euler(0f, 0f, m_fBalanceDirection * fBalance * m_fBalanceAmplitude);
    }

    private void OnEndBalance()
    {
        m_iIndexCycle -= 1;

        // Once the count reaches zero, the sixth end returns to the default mode instead of
        // restarting.
        if (m_iIndexCycle > 0)
        {
            m_fBalanceDirection *= -1;
            m_fBalanceAmplitude *= F_AMPLITUDE_BALANCE_REDUC_FACTOR;
            m_oAnimBalanceTrouble.StopTween();
            m_oAnimBalanceTrouble.StartTween();
        }
        else
        {
            OnAnimEnd();
        }
    }

    private void UpdateHitAttack(float fBalance)
    {
        transform.localRotation = Quaternion.Euler(0f, 0f, fBalance * m_sAnimSide);
    }

    private void OnAnimEnd()
    {
        m_oCurrentAnimType = AnimBalance.DEFAULT_BALANCE_ON_SPEED;
    }

}
