/*
 * Makes a sprite or UI image breathe by scaling it. Each frame a Balancing value ping-pongs
 * between 0 and 1 and is eased by a smoothstep curve. The eased value widens X while narrowing Y
 * around the starting scale. Start reads the base scale from a tk2dSprite or, if present, an
 * Image. The same scale also goes to every sprite in m_oSprites. Time comes from deltaTime or from
 * real time, tracked by a timestamp that is reset on enable.
 */
using UnityEngine.UI;
using System.Collections.Generic;

public class Squeesh : UnityEngine.MonoBehaviour
{
	public float m_fScalSpeed = 1.0f;
	public UnityEngine.Vector2 m_ScaleAmplitude = new UnityEngine.Vector2(0.015f, 0.015f);
	public bool m_bStartRandom = true;
	public bool m_TimeScaleIndependant;
	[UnityEngine.HideInInspector]
	public UnityEngine.Vector3 m_vScaleStart;
	private float m_fOldTime;

	/// <summary>
	/// Holds the ping-pong progress, speed and direction; its speed is copied from m_fScalSpeed
	/// every frame.
	/// </summary>
	private Balancing m_oScaleBalancing = new Balancing();

	private tk2dSprite m_oSprite = null;
	
	public List<tk2dSprite> m_oSprites;
	private UnityEngine.UI.Image m_oImage = null;

	private void Start()
	{
		m_oSprite = gameObject.GetComponent<tk2dSprite>();
		if(m_oSprite != null)
		{
			m_vScaleStart = m_oSprite.scale;
		}

		m_oImage = gameObject.GetComponent<UnityEngine.UI.Image>();
		if(m_oImage != null)
		{
			// When both a tk2dSprite and an Image exist, the Image's scale becomes the base.
			m_vScaleStart = m_oImage.transform.localScale;
		}

		if(m_bStartRandom)
		{
			m_oScaleBalancing.fProgression = UnityEngine.Random.Range(0.0f, 1.0f);
		}

		m_oScaleBalancing.fSpeed = m_fScalSpeed;
	}

	private void OnEnable()
	{
		if(m_TimeScaleIndependant)
		{
			// Resetting the timestamp on enable keeps time spent disabled from counting as one
			// large step.
			m_fOldTime = UnityEngine.Time.realtimeSinceStartup;
		}
	}

	private void Update()
	{
		m_oScaleBalancing.fSpeed = m_fScalSpeed;
		float absDelTaTime = UnityEngine.Time.deltaTime;
		if(m_TimeScaleIndependant)
		{
			absDelTaTime = UnityEngine.Time.realtimeSinceStartup - m_fOldTime;
			m_fOldTime = UnityEngine.Time.realtimeSinceStartup;
		}
		float progression = UpdateBalancing(m_oScaleBalancing, absDelTaTime);

		// The axes move in opposition. With amplitude 0.015, progression 0.5 adds 0.0075 to each
		// axis, while progression 1 adds 0.015 to X and nothing to Y.
		UnityEngine.Vector3 vNewScale = new UnityEngine.Vector3(m_vScaleStart.x + progression * m_ScaleAmplitude.x,
																m_vScaleStart.y + (1.0f - progression) * m_ScaleAmplitude.y,
																m_vScaleStart.z);

		if(m_oSprite != null)
		{
			m_oSprite.scale = vNewScale;
		}

		if(m_oImage != null)
		{
			m_oImage.transform.localScale = vNewScale;
		}

		for(int i = 0; i < m_oSprites.Count; ++i)
		{
			m_oSprites[i].scale = vNewScale;
		}
	}

	public static float UpdateBalancing(Balancing oBalancing, float fDeltaTime)
	{
		oBalancing.fProgression += oBalancing.fSpeed * oBalancing.fDirection * fDeltaTime;
		// Clamping at each end and flipping direction makes the ping-pong. Example: at speed 1, a
		// 0.3 s frame from 0.9 clamps progression to 1 and turns it downward.
		if(oBalancing.fProgression > 1 )
		{
			oBalancing.fDirection = -1;
			oBalancing.fProgression = 1.0f;
		}
		if(oBalancing.fProgression < 0)
		{
			oBalancing.fDirection = 1;
			oBalancing.fProgression = 0;
		}

		float radiusScale = Hermite(0.0f, 1.0f, oBalancing.fProgression);
		return UnityEngine.Mathf.Min(UnityEngine.Mathf.Max(radiusScale, 0.0f), 1.0f);
	}

	public static float Hermite(float start, float end, float value)
	{
		// Smoothstep 3v²−2v³ slows motion near both ends; 0.25 maps to 0.15625.
		return UnityEngine.Mathf.Lerp(start, end, value * value * (3.0f - 2.0f * value));
	}

    public class Balancing
    {
        public float fProgression = 0.0f;
        public float fSpeed = 1.0f;
        public float fDirection = 1.0f;
    }
}
