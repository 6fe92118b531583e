/*
 * Fades a color by tweening a value from 0 to 1 and lerping origin to destination in UpdateColor,
 * which passes the result to SetColor. UpdateColor is virtual so subclasses can send the color
 * elsewhere.
 */
using UnityEngine;



/// <summary>

/// To color animation

/// </summary>

public class AnimateToColor : AnimateColor

{

    public Color m_oColorOrigin = Color.black;

    public Color m_oColorDestination = Color.white;

    public float m_fDuration = 1.0f; //Animation time 

    public SimpleTweenType m_oAnimType; // Tween type



    public LoopType m_eLoopType;



    SimpleTween<float> m_oAnimate;



    public int m_iNbLoop = 1;



    /// <summary>

    /// Animation launching

    /// </summary>

    protected override void PlayAppearAnim()

    {

        base.PlayAppearAnim();



        // Stopping the old tween on replay keeps two tweens from writing the color at once.
        if (m_oAnimate != null)

        {
            m_oAnimate.StopTween();

        }



        m_oAnimate = new SimpleTween<float>(this, UpdateColor, m_oAnimType, 0, 1, m_fDuration);



        m_oAnimate.SetDelay(m_fDelay);

        // A count of 1 leaves looping unset, giving a single pass.
        if (m_iNbLoop != 1)

            m_oAnimate.SetLoop(m_eLoopType, m_iNbLoop);



        if (m_bTimeScaleIndependent)

        {

            m_oAnimate.StartTimeScaleIndependant();

        }

        else

        {

            m_oAnimate.StartTween();

        }

    }



    /// <summary>

    /// Color update

    /// </summary>

    /// <param name="fNewValue">Value goes to 0 to 1</param>

    public virtual void UpdateColor(float fNewValue)
    {
        // At 0.5, black to white gives mid gray.
        SetColor(Color.Lerp(m_oColorOrigin, m_oColorDestination, fNewValue));
    }
}
