using UnityEngine;
using System.Collections;

public class BouncingOnRoad : MonoBehaviour
{
	/// <summary>
	/// Upper clamp on a wheel's height; the lower clamp is 0.
	/// </summary>
	public float m_fBouncingMax 			= 10;
	/// <summary>
	/// Longest time the force stays on; each on period lasts a random fraction of this.
	/// </summary>
	public float m_fMaxBounceForTime 		= 5;
	/// <summary>
	/// Longest time the force stays off, likewise a random fraction per cycle.
	/// </summary>
	public float m_fMaxNoBounceForTime 		= 1;

	/// <summary>
	/// OnEnable sets this true. While false, the generator stops raising the force but keeps
	/// cycling and still zeroes it.
	/// </summary>
	public bool m_bBouncingActive;
	public float m_fGravityForce;
	public float m_fMaxForce;

	public float m_fBouncerSmooth 			= 2;
	public float m_fwheelMoveFactor 		= 5;
	public float m_fBouncerMoveFactor 		= 1;
	public float m_fBouncerRotateFactor 	= 10;

	public GameObject 	m_oBouncer;
	public GameObject 	m_oWheel1;
	public GameObject 	m_oWheel2;
	public GameObject 	m_oWheel3Extra;

	public Vector3 		m_vWheel1DefaultPos;
	public Vector3 		m_vWheel2DefaultPos;
	public Vector3 		m_vWheel3DefaultPos;
	public Vector3 		m_vBouncerDefaultPos;

	/// <summary>
	/// Per-wheel state: current upward force, vertical speed and height above rest.
	/// </summary>
	class Bouncing
	{
		public float 		m_fBouncingForce;
		public float 		m_fBouncingSpeed;
		public float 		m_fBouncing;
	};

	void Awake ()
	{
		// Captured once, before any OnEnable has moved the wheels, so these stay the true rest
		// positions.
		m_vWheel1DefaultPos = m_oWheel1.transform.localPosition;
		m_vWheel2DefaultPos = m_oWheel2.transform.localPosition;

		if ( m_oWheel3Extra != null )
		{
			m_vWheel3DefaultPos = m_oWheel3Extra.transform.localPosition;
		}
		m_vBouncerDefaultPos = m_oBouncer.transform.localPosition;
	}

	void OnEnable()
	{
		// Restored before the coroutines start because UpdateWheelPos and UpdateBouncer take the
		// current local position as their base. Without this, a part left raised would keep that
		// offset.
		m_oWheel1.transform.localPosition = m_vWheel1DefaultPos;
		m_oWheel2.transform.localPosition = m_vWheel2DefaultPos;

		if ( m_oWheel3Extra != null )
		{
			m_oWheel3Extra.transform.localPosition = m_vWheel3DefaultPos;
		}
		m_oBouncer.transform.localPosition = m_vBouncerDefaultPos;
		m_bBouncingActive = true;

		Bouncing oBouncingWheel1 = new Bouncing();
		Bouncing oBouncingWheel2 = new Bouncing();
		Bouncing oBouncingWheel3 = null;
		if ( m_oWheel3Extra != null )
		{
			oBouncingWheel3 = new Bouncing();
		}

		// Generate a bouncing force
		StartCoroutine( GenerateBouncingForce(m_oWheel1, oBouncingWheel1) );
		StartCoroutine( GenerateBouncingForce(m_oWheel2, oBouncingWheel2) );
		if ( oBouncingWheel3 != null )
		{
			StartCoroutine( GenerateBouncingForce(m_oWheel3Extra, oBouncingWheel3) );
		}

		StartCoroutine( UpdateWheelBouncing(oBouncingWheel1) );
		StartCoroutine( UpdateWheelBouncing(oBouncingWheel2) );
		if ( oBouncingWheel3 != null )
		{
			StartCoroutine( UpdateWheelBouncing(oBouncingWheel3) );
		}
		// Only wheels 1 and 2 drive the body; the optional third wheel bounces but never tilts or
		// lifts it.
		StartCoroutine( UpdateBouncer(oBouncingWheel1, oBouncingWheel2) );

		StartCoroutine( UpdateWheelPos(m_oWheel1, oBouncingWheel1) );
		StartCoroutine( UpdateWheelPos(m_oWheel2, oBouncingWheel2) );
		if ( m_oWheel3Extra != null )
		{
			StartCoroutine( UpdateWheelPos(m_oWheel3Extra, oBouncingWheel3) );
		}
	}

	IEnumerator GenerateBouncingForce(GameObject oWheel, Bouncing oBouncingWheel)
	{
		while (true)
		{
			if ( m_bBouncingActive )
			{
				oBouncingWheel.m_fBouncingForce = m_fMaxForce;
			}
			// Random.value can be 0, so an on or off period may last only until the next frame.
			yield return new WaitForSeconds( m_fMaxBounceForTime * Random.value );
			
			oBouncingWheel.m_fBouncingForce = 0;
			yield return new WaitForSeconds( m_fMaxNoBounceForTime * Random.value );
		}
	}

	// Apply gravity on wheel
	IEnumerator UpdateWheelBouncing(Bouncing oBouncingWheel)
	{
		while (true)
		{
			// Speed is updated first and then height, using the same frame delta. With force 30,
			// gravity 10 and dt 0.02, speed rises by 0.4.
			oBouncingWheel.m_fBouncingSpeed += (oBouncingWheel.m_fBouncingForce - m_fGravityForce) * Time.deltaTime;

			oBouncingWheel.m_fBouncing += oBouncingWheel.m_fBouncingSpeed * Time.deltaTime;
			// Both clamps also zero the speed, so a wheel stops dead at either limit with no
			// rebound. It rests at 0 whenever the force is below gravity.
			if ( oBouncingWheel.m_fBouncing > m_fBouncingMax )
			{
				oBouncingWheel.m_fBouncingSpeed = 0;
				oBouncingWheel.m_fBouncing = m_fBouncingMax;
			}
			if (oBouncingWheel.m_fBouncing < 0)
			{
				oBouncingWheel.m_fBouncingSpeed = 0;
				oBouncingWheel.m_fBouncing = 0;
			}

			yield return null;
		}
	}

	IEnumerator UpdateWheelPos(GameObject oWheel, Bouncing oBouncingWheel1)
	{
		// The base position is captured once when the coroutine starts; later the wheel is only
		// offset vertically from it.
		Vector3 vDefaultLocalWheelPosition = oWheel.transform.localPosition;

		while (true)
		{
			oWheel.transform.localPosition = vDefaultLocalWheelPosition + new Vector3(0, oBouncingWheel1.m_fBouncing * m_fwheelMoveFactor, 0);
			yield return null;
		}
	}

	IEnumerator UpdateBouncer(Bouncing oBouncingWheel1, Bouncing oBouncingWheel2)
	{
		float fBouncingSmoothWheel1 = 0;
		float fBouncingSmoothWheel2 = 0;
		Vector3 vDefaultLocalPosition = m_oBouncer.transform.localPosition;

		while (true)
		{
			// Exponential smoothing toward each wheel's height. The factor is capped at 1 so a
			// long frame snaps to the target without overshooting: with a smoothing of 2 and dt
			// 0.02, it closes 4% of the gap.
			fBouncingSmoothWheel1 += (oBouncingWheel1.m_fBouncing - fBouncingSmoothWheel1) * Mathf.Min(1, Time.deltaTime * m_fBouncerSmooth);
			fBouncingSmoothWheel2 += (oBouncingWheel2.m_fBouncing - fBouncingSmoothWheel2) * Mathf.Min(1, Time.deltaTime * m_fBouncerSmooth);

			// Sets the world rotation. The tilt follows the height difference, so with wheel 2
			// higher the z angle is positive.
			m_oBouncer.transform.rotation = Quaternion.Euler(0, 0, (fBouncingSmoothWheel2 - fBouncingSmoothWheel1) * m_fBouncerRotateFactor);

			// Lift follows the sum of both smoothed heights, so the body rises most when both
			// wheels are up.
			m_oBouncer.transform.localPosition = vDefaultLocalPosition + new Vector3(0, (fBouncingSmoothWheel1 + fBouncingSmoothWheel2) * m_fBouncerMoveFactor, 0);

			yield return null;
		}
	}
}
