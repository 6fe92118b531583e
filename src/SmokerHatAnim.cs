/*
 * Animates a hat tilting on a smoking chimney. A coroutine alternates random bursts of smoke
 * force, and Update integrates that force against a constant gravity into an angular speed and a
 * clamped angle. StopSmoking halts the particles and the motion and leaves the hat at its current
 * angle.
 */
using UnityEngine;
using System.Collections;

public class SmokerHatAnim : MonoBehaviour {

    private float  m_fSmokeForce;
    public float  m_fHatGravityForce;
    public float  m_fSmokeMaxForce;
    public GameObject  m_oSmokerHat;
    public float  m_fAngleMin;
    public float  m_fAngleMax;

    private float m_fCurrentAngle;
    private float m_fCurrentAngleSpeed;

    public ParticleSystem  m_oSmoke;

    public float m_fMaxSmokForTime = 5;

    public float m_fMaxNoSmokForTime = 1;

    private bool m_bSmocking;

    public Squeesh m_oSqueesh;

    void OnEnable()
    {
        m_bSmocking = false;

        m_oSqueesh.enabled = false;

        StopSmoking();
    }

	/// <summary>
	/// Coroutines run only on active objects, so the call is ignored while the object is inactive.
	/// </summary>
	public void StartSmoking () {
        if (this.gameObject.activeInHierarchy)
        {
            m_bSmocking = true;
            StartCoroutine(GenerateSmokForce());
        }
    }

    public void StopSmoking()
    {        
        m_oSmoke.gameObject.SetActive(false);
        m_fCurrentAngleSpeed = 0;
        m_oSmokerHat.transform.rotation = Quaternion.Euler(0, 0, m_fCurrentAngle);
        m_oSqueesh.enabled = false;
        m_bSmocking = false;
      
    }

    /// <summary>
    /// Each cycle pushes for a random 0 to m_fMaxSmokForTime seconds, then rests for 0 to
    /// m_fMaxNoSmokForTime seconds. The loop ends after the rest during which m_bSmocking turns
    /// false.
    /// </summary>
    IEnumerator GenerateSmokForce()
    {
        m_oSmoke.gameObject.SetActive(true);
        m_oSqueesh.enabled = true;
        while(m_bSmocking)
        {            
        	m_oSmoke.Play();
        	m_fSmokeForce = m_fSmokeMaxForce;
        	yield return new WaitForSeconds(m_fMaxSmokForTime*Random.value);

		    m_oSmoke.Stop();
		    m_fSmokeForce = 0;
		    yield return new WaitForSeconds(m_fMaxNoSmokForTime*Random.value);
            
        }
	}


	/// <summary>
	/// With force 100 and gravity 40, the speed grows by 60 degrees per second every second. At a
	/// bound the angle is held and the speed is zeroed, so speed does not build up against the
	/// limit.
	/// </summary>
	void Update () {
        if (m_bSmocking)
        {
            /*update angular speed*/
            m_fCurrentAngleSpeed += (m_fSmokeForce - m_fHatGravityForce) * Time.deltaTime;

            /*update angle*/
            m_fCurrentAngle += m_fCurrentAngleSpeed * Time.deltaTime;

            /*block position to avoid angle overflow*/
            if (m_fCurrentAngle > m_fAngleMax)
            {
                m_fCurrentAngleSpeed = 0;
                m_fCurrentAngle = m_fAngleMax;
            }
            if (m_fCurrentAngle < m_fAngleMin)
            {
                m_fCurrentAngleSpeed = 0;
                m_fCurrentAngle = m_fAngleMin;
            }

            m_oSmokerHat.transform.rotation = Quaternion.Euler(0, 0, m_fCurrentAngle);
        }
	}
}
