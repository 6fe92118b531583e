/*
 * Base class for trap animations. Two SimpleTween<float> objects feed a value to the virtual
 * UpdateAnim: a 0.3 s elastic push from 0 to 1, then a cubic reload from 1 back to 0. Subclasses
 * move their parts in UpdateAnim and may rescale the reload time. AnimReload reads the push tween
 * when it first builds its own, so AnimTrapStart must have run before.
 */
using UnityEngine;

public class AnimTrap : MonoBehaviour
{
    private SimpleTween<float> m_oAnim;
    private SimpleTween<float> m_oAnimReload;

    private const float F_ANIM_PUSH_DURATION = 0.3f;

	public virtual void AnimTrapStart()
    {
        if (m_oAnim != null)
        {
            m_oAnim.StopTween();
            m_oAnim.StartTween();
        }
        else
        {
            m_oAnim = new SimpleTween<float>(this, UpdateAnim, SimpleTweenType.EASE_OUT_ELASTIC, 0f, 1f, F_ANIM_PUSH_DURATION);
            m_oAnim.StartTween();
        }
    }

    public void AnimReload(float fDuration)
    {
        // Once built, the reload tween is restarted as it is, so fDuration only sets the length on
        // the first call.
        if (m_oAnimReload != null)
        {
            m_oAnimReload.StopTween();
            m_oAnimReload.StartTween();
        }
        else
        {
            m_oAnimReload = new SimpleTween<float>(this, UpdateAnim, SimpleTweenType.EASE_IN_CUBIC, 1f, 0f, GetAnimReloadDuration(fDuration));
            // Holds the reload until the push has finished. For example, a push at 0.1 s gives a
            // 0.2 s delay.
            if (m_oAnim.GetCurrenTime() < F_ANIM_PUSH_DURATION)
            {
                m_oAnimReload.SetDelay(F_ANIM_PUSH_DURATION - m_oAnim.GetCurrenTime());
            }
            m_oAnimReload.StartTween();
        }
    }

    public virtual float GetAnimReloadDuration(float fReload)
    {
        return fReload;
    }

    public virtual void UpdateAnim(float fValue)
    {

    }
}
