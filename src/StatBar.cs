/*
 * Shows a 0-to-1 fraction by scaling a sprite's width from its initial scale; 0.5 halves it.
 */
using UnityEngine;

public class StatBar : MonoBehaviour 
{

	public tk2dSprite m_LineFullsprite;

	private Vector3 m_vScaleValueInit;

	private bool m_bInit = false;

	void Awake()
	{
		if( m_bInit == false )
			Init();
	}

	void Init()
	{
		m_bInit = true;
		m_vScaleValueInit = m_LineFullsprite.scale;
		Set( 0.0f );
	}
	
	/// <summary>
	/// Initializes on first use, so a call made before Awake still captures the original scale;
	/// values out of range are logged, then clamped.
	/// </summary>
	public void Set( float fNewValue )
	{
		if( m_bInit == false )
			Init();

		if( fNewValue < 0 || fNewValue > 1 )
		{
			Debug.LogError( "Fvalue out of range in stat bar" );
		}
		
		fNewValue = Mathf.Clamp( fNewValue, 0.0f, 1.0f );
		m_LineFullsprite.scale = new Vector3( m_vScaleValueInit.x * fNewValue, m_vScaleValueInit.y, m_vScaleValueInit.z );
	}
	
}
