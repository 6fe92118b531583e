/*
 * Advances its particle system by real elapsed time each frame, so it keeps animating while the
 * time scale is zero.
 */
using UnityEngine;

public class PlayFXInPause : MonoBehaviour
{
	ParticleSystem m_oParticle;

	double m_oLastTime;
	void Awake()
	{
		m_oParticle = GetComponent<ParticleSystem>();
	}

	void Start()
	{
		m_oLastTime = Time.realtimeSinceStartup;
	}

	// Update is called once per frame
	void Update()
	{
	
			float fElapseTime = Time.realtimeSinceStartup - (float)m_oLastTime;

				// Simulates children too, without restarting, continuing from the current state.
				m_oParticle.Simulate(fElapseTime, true, false);

			
		m_oLastTime = Time.realtimeSinceStartup;
	}
}
