using UnityEngine;
using System;

public class CountDownGameStart : MonoBehaviour
{
    public tk2dTextMesh m_oCounter;

	private TimeSpan m_oTimeSpan = new TimeSpan(0);
	static public float m_fSecondLate = 0.0f;

	void OnEnable()
    {
		m_fSecondLate = 0.0f;
	}

	void Update()
	{
		// The value is kept in seconds here and scaled by 1000 below, so the TimeSpan gets the time in
		// milliseconds.
		m_fSecondLate += Time.deltaTime;

		float fDelta = m_fSecondLate * 1000.0f;

		// A float above int range would overflow on this cast.
		m_oTimeSpan = new TimeSpan(0, 0, 0, 0, (int)fDelta);

		// Shown as minutes:seconds:milliseconds with a leading minus, zero-padded to 2, 2 and 3
		// digits.
		m_oCounter.text = "-" + m_oTimeSpan.Minutes.ToString("D2") + ":" + m_oTimeSpan.Seconds.ToString("D2") + ":" + m_oTimeSpan.Milliseconds.ToString("D3");

		m_oCounter.Commit();
	}

	public void ResetCounter()
	{
	}
}
