using UnityEngine;

/// <summary>
/// Scale animation
/// </summary>
public class AnimateScale : Object2DAnimate
{
    public Vector3 m_fStartScale = Vector3.one; //Scale at the beginning of animation
    public Vector3 m_fEndScale = Vector3.one * 2.0f; //Scale at the end of animation
    public float m_fScaleDuration = 1.0f; //Animation time

    public SimpleTweenType m_oScaleType; // Tween type
    SimpleTween<float> m_oScaleAnimate;

    public LoopType m_eLoopType;
    public int iNbLoop = 1;

    /// <summary>
    /// Animation launching
    /// </summary>
    protected override void PlayAppearAnim()
    {
        // Stops the running tween so that two tweens never write the scale at once when the
        // animation is replayed.
        if (m_oScaleAnimate != null)
        {
            m_oScaleAnimate.StopTween();
        }

        // The tween only drives progress from 0 to 1, and UpdateScale maps it to a scale, so edits
        // to the start or end scale apply on the next update.
        m_oScaleAnimate = new SimpleTween<float>(this, UpdateScale, m_oScaleType, 0, 1, m_fScaleDuration);

        // A loop is set only for counts other than 1; 1 means a single run.
        if (iNbLoop != 1)
            m_oScaleAnimate.SetLoop(m_eLoopType, iNbLoop);

        m_oScaleAnimate.SetDelay(m_fDelay);

        if (m_bTimeScaleIndependent)
        {
            m_oScaleAnimate.StartTimeScaleIndependant();
        }
        else
        {
            m_oScaleAnimate.StartTween();
        }

        // Snaps to the start scale at once, so the element shows it during the start delay instead
        // of its previous scale.
        transform.localScale = m_fStartScale;        
    }

    /// <summary>
    /// Scale update
    /// </summary>
    /// <param name="fNewValue">Value goes to 0 to 1</param>
    void UpdateScale(float fNewValue)
    {
        // For example, a start of (1,1,1), an end of (2,2,2) and progress 0.25 give
        // (1.25,1.25,1.25).
        transform.localScale = Vector3.Lerp(m_fStartScale, m_fEndScale, fNewValue);
    }
}
