/*
 * Runs a squash-and-stretch pulse on the transform through a chain of SimpleTween<float> runs,
 * each going from 0 to 1 in PING_PONG loop mode. During a run X grows while Y shrinks, and each
 * following run flips the sign. Play, also called on enable, stops any running tween and starts
 * the chain. EndLoop is attached to each run's end and starts the next run until m_iNbLoop runs
 * have ended. m_fStartScale must be set through SetStartScale, or every scale is multiplied by 0.
 */
using UnityEngine.UI;

public class SqueeshPulse : UnityEngine.MonoBehaviour
{
	public bool m_bTimeScaleIndependent;
	public SimpleTweenType m_oSqueeshType;

	public float m_fScaleX = 2;
	public float m_fScaleY = 2;
	public int m_iNbLoop = 10;

	public float m_fSqueeshDecreaseDuration = 2.0f;

	private float m_fSign = 1.0f;

	private SimpleTween<float>	m_oScaleAnimate;
	private int 				m_iCurrentLoop;

	private float m_fStartScale;

	public void SetStartScale(float fStartScale)
	{
		m_fStartScale = fStartScale;
	}
	private void OnEnable()
	{
		Play();
	}

	public void Play()
	{
		if(m_oScaleAnimate != null)
		{
			m_oScaleAnimate.StopTween();
		}

		m_oScaleAnimate = new SimpleTween<float>(this, 
												 UpdateScale, 
												 m_oSqueeshType, 
												 0.0f, 
												 1.0f, 
												 m_fSqueeshDecreaseDuration/(m_iNbLoop*m_iNbLoop));

		m_oScaleAnimate.SetLoop(LoopType.PING_PONG, 2);
        if (m_bTimeScaleIndependent)
        {
            m_oScaleAnimate.StartTimeScaleIndependant();
        }
        else
        {
            m_oScaleAnimate.StartTween();
        }

		m_oScaleAnimate.m_EndFunction += EndLoop;
		
		// The counter and sign are reset here, so EndLoop counts from 0 and the first run
		// stretches X.
		m_iCurrentLoop = 0;

		m_fSign = 1.0f;
	}

	public void EndLoop()
	{
		m_iCurrentLoop++;
		if(m_iCurrentLoop < m_iNbLoop)
		{
			int newNbLoop = m_iNbLoop - m_iCurrentLoop;
			// Uses the remaining count, so runs lengthen. With 2 s and 10 loops, the second run
			// takes 2/81 ≈ 0.025 s and the last one 2/1 = 2 s.
			m_oScaleAnimate = new SimpleTween<float>(this, 
													 UpdateScale, 
													 m_oSqueeshType, 
													 0.0f, 
													 1.0f, 
													 m_fSqueeshDecreaseDuration/(newNbLoop*newNbLoop));

			m_oScaleAnimate.SetLoop(LoopType.PING_PONG, 2);

			m_oScaleAnimate.m_EndFunction += EndLoop;
		
			
			m_fSign = -m_fSign;

            if (m_bTimeScaleIndependent)
            {
                m_oScaleAnimate.StartTimeScaleIndependant();
            }
            else
            {
                m_oScaleAnimate.StartTween();
            }

		}
	}

	private void UpdateScale(float fNewValue)
	{
		// Example with scale 2 and start scale 1 at value 1: sign +1 gives X 2 and Y 0, and sign
		// −1 gives X 0 and Y 2.
		float newScaleX = ((m_fScaleX - 1.0f) * m_fSign * fNewValue + 1.0f) * m_fStartScale;
		float newScaleY = ((m_fScaleY - 1.0f) * -m_fSign * fNewValue + 1.0f) * m_fStartScale;
		transform.localScale = new UnityEngine.Vector3(newScaleX, newScaleY, transform.localScale.z);
	}
}
