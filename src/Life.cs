/*
 * Holds a hit-point value clamped between 0 and m_fFullLife and reports every change to
 * m_oLifeCallBack with the old and new values.
 */
using UnityEngine;

public class Life : MonoBehaviour
{
	public delegate void LifeCallback( float fOldLife, float fNewLife );

	public float m_fFullLife = 1000.0f;
	[SerializeField]
	private float m_fInternalCurrentLife;

	public LifeCallback m_oLifeCallBack;

	public float m_fLife
	{
		set
		{
			// Values are clamped before storing, so setting -50 stores 0 and the callback receives
			// the clamped value.
			if ( value > m_fFullLife )
				value = m_fFullLife;

			if ( value < 0f )
				value = 0f;

			float fOldValue = m_fInternalCurrentLife;

			m_fInternalCurrentLife = value;

			if ( m_oLifeCallBack != null )
				m_oLifeCallBack( fOldValue, m_fInternalCurrentLife );
		}

		get
		{
			return m_fInternalCurrentLife;
		}
	}

	// Use this for initialization
	void Awake()
	{
		ResetLife();
	}

	// Update is called once per frame
	void Update()
	{

	}

	public void ResetLife()
	{
		m_fLife = m_fFullLife;
	}

	public bool IsFull()
	{
		return m_fLife == m_fFullLife;
	}
}
