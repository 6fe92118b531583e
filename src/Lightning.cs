/*
 * Plays a lightning strike each time the object is enabled: m_iNbStrike times it shows the light
 * and line, plays a sound and rebuilds a random bolt every m_fDeltaChangeLightning seconds, then
 * hides and waits before the next. m_oTween has no update callback; it is only sampled through
 * GetValue as an ease-in cubic curve that shapes the bolt's height and width.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Lightning : MonoBehaviour {

	public int m_iNbSectment = 20;

	public float m_fHeight = 1000;
	public float m_fMaxRandom = 50;
	public float m_fMinRandom = 10;
	public float m_fMaxWidth= 50.0f;
	public float m_fDeltaChangeLightning = 0.2f;
	public int m_iNbStrike = 2;
	public float m_fStrikeDuration = 0.5f;
	public float m_fDeltaTimeBetweenStrike = 0.3f;
	public float m_fRandomWithPercentage = 0.3f; 


	public LineRenderer m_oLineRenderer;

	public GameObject m_oLight;


	SimpleTween<float> m_oTween;

	// Use this for initialization
	void OnEnable () {
		m_oTween = new SimpleTween<float>(this, null , SimpleTweenType.EASE_IN_CUBIC , 0 , 1 , 1.0f);

		StartCoroutine(Strike());
	}

	IEnumerator Strike()
	{
		for(int iStrike = 0 ; iStrike < m_iNbStrike ; iStrike++)
		{
			float fTimeLeft = m_fStrikeDuration;
			Show();
			SoundManager.m_sSoundManager.PlayGameSound(SoundName.LIGHTNING , this.gameObject);
			// With the defaults (0.5 s strike, 0.2 s step) the bolt is rebuilt at 0.5, 0.3 and 0.1
			// s left, giving three shapes over about 0.6 s.
			while(fTimeLeft >0)
			{
				BuildLightning();
				yield return new WaitForSeconds( m_fDeltaChangeLightning);
				fTimeLeft -= m_fDeltaChangeLightning;
			}
			Hide();			
			yield return new WaitForSeconds( m_fDeltaTimeBetweenStrike);
		}
		Hide();
	}

	void Hide()
	{
		m_oLight.gameObject.SetActive(false);
		m_oLineRenderer.gameObject.SetActive(false);
	}

	void Show()
	{
		m_oLight.gameObject.SetActive(true);
		m_oLineRenderer.gameObject.SetActive(true);

	}

	void BuildLightning()
	{
		AnimationCurve oAnimCurve = new AnimationCurve();	
		Vector3[] oPositions = new Vector3[m_iNbSectment];
		float fLastPos = 0;
		float fPosX = 0;
		for(int i = 0 ; i < m_iNbSectment ; i++)
		{
			// Samples the curve at i/N, so the points run from 0 up to just below m_fHeight,
			// closer together near the base.
			float fCurveValue = m_oTween.GetValue(i/ (float)m_iNbSectment);

			float fPosY = fCurveValue * m_fHeight ;
			oPositions[i] = transform.position + new Vector3(fPosX , fPosY ,0);
			float fDeltaY = fPosY - fLastPos;
			// Sideways jitter grows with height and is clamped to the vertical step, so no segment
			// drifts sideways more than it climbs.
			fPosX += Mathf.Clamp( Random.Range(  -m_fMinRandom + -m_fMaxRandom*fCurveValue , m_fMinRandom + m_fMaxRandom*fCurveValue ) , -fDeltaY , fDeltaY);

			// Width key at the point's eased time, up to 30% wider than the curve value with the
			// default percentage.
			oAnimCurve.AddKey(fCurveValue , fCurveValue + Random.value * m_fRandomWithPercentage * fCurveValue );

			fLastPos = fCurveValue * m_fHeight;
		}

		m_oLineRenderer.positionCount = oPositions.Length;
		m_oLineRenderer.SetPositions(oPositions);
		m_oLineRenderer.widthCurve = oAnimCurve;
		// The curve values are scaled by this, so a curve value of 1 gives a width of 50.
		m_oLineRenderer.widthMultiplier = m_fMaxWidth;
	}
}
