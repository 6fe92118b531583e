/*
 * Scrolls the main texture of one renderer material at a constant speed, using scaled frame time
 * or real time, so the scroll can continue while the game's time scale is zero.
 */
using UnityEngine;
 

public class UVAnimate : MonoBehaviour
{
  public float velocityX = 0.5f;
  public float velocityY = 0.0f;
  public int matNumber = 0;
  public bool m_bTimeScaleIndependant = false;

  private Renderer m_oRenderer = null;
  private float m_fPreviousTime = 0.0f;

	// Use this for initialization
  void OnEnable()
  {
    // Resetting the reference time on enable keeps time spent disabled, including while invisible,
    // from being added as one jump.
    if ( m_bTimeScaleIndependant ) { m_fPreviousTime = Time.realtimeSinceStartup; }
	}
	
	// Update is called once per frame
	void Update()
  {
    if ( m_oRenderer == null )
    {
      m_oRenderer = ( Renderer ) GetComponent( typeof( Renderer ) );
    }

    if ( m_oRenderer != null )
    {
      float fTimeElapsed = 0.0f;
      if ( m_bTimeScaleIndependant )
      {
        fTimeElapsed = Time.realtimeSinceStartup - m_fPreviousTime;
        m_fPreviousTime = Time.realtimeSinceStartup;
      }
      else
      {
        fTimeElapsed = Time.deltaTime;
      }

      Vector2 vOffset = m_oRenderer.materials[ matNumber ].mainTextureOffset;

      m_oRenderer.materials[ matNumber ].mainTextureOffset =
      new Vector2(  vOffset.x + velocityX * fTimeElapsed,
                    vOffset.y + velocityY * fTimeElapsed
                 );
    }
  }

  
  void OnBecameVisible()
  {
    enabled = true;
  }

  void OnBecameInvisible()
  {
    enabled = false;
  }

}
