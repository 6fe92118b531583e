/*
 * Starts every leg animation when the object begins moving in x or y. When it stops, the legs'
 * animations stop and their rotations reset, and only changes of state trigger these calls.
 */
using UnityEngine;

/// <summary>
/// Initialize Objects2DAnimate
/// </summary>
public class SpideLegsAnim : MonoBehaviour
{
	public GameObject[] m_oLegs;
	public Object2DAnimate[] m_oLegsAnim;
	
	Vector3 m_vOldPosition;
	bool m_bMoving;
	CharacterDisplay m_oCharacterDisplay;
	
	void Awake()
	{
		// m_oLegsAnim is rebuilt here so that each index matches the same index in m_oLegs.
		m_oLegsAnim = new Object2DAnimate[m_oLegs.Length];
		for(int i = 0; i < m_oLegs.Length; ++i )
		{
			m_oLegsAnim[i] = m_oLegs[i].GetComponent<Object2DAnimate>();
		}
		
		m_oCharacterDisplay = GetComponent<CharacterDisplay>();
	}
	
	void OnEnable()
	{
		m_vOldPosition = transform.position;
		m_bMoving = false;
		ResetLegsPosition();
	}
	
	// Update is called once per frame
	void Update ()
	{
		if( m_oCharacterDisplay.m_oRoot.activeInHierarchy )
		{
			// The position is compared with the last frame checked. Since it is only sampled while
			// the display root is active, a move made while inactive reads as movement once.
			bool bNewMoving = transform.position.x != m_vOldPosition.x || transform.position.y != m_vOldPosition.y;
			m_vOldPosition = transform.position;
			
			if( bNewMoving != m_bMoving  )
			{
				m_bMoving = bNewMoving;
				if( m_bMoving )
				{
					for( int i = 0; i < m_oLegs.Length ; ++i )
					{
						m_oLegsAnim[i].AppearAnim();
					} 
				}
				else
				{
					ResetLegsPosition();
				}
			}
		}
	}
	
	void ResetLegsPosition()
	{
		for( int i = 0; i < m_oLegs.Length ; ++i )
		{
			m_oLegsAnim[i].StopAnim();
			m_oLegs[i].transform.rotation = Quaternion.identity;
		}
	}
}
