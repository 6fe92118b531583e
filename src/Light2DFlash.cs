/*
 * Flashes the attached Light2D each time the object is enabled: a cubic tween ping-pongs twice
 * between 0 and 1, blending the light colour between black and m_oColorFlash.
 */
using UnityEngine;

public class Light2DFlash : MonoBehaviour {

	Light2D m_oLigh2D;

	public float m_fFlashDuration = 0.2f;

	public Color m_oColorFlash;

	
	SimpleTween<float> m_oLight2DFlash;

	public void Awake()
	{
		m_oLigh2D = GetComponent<Light2D>();
	}

	public void OnEnable()
	{
		

		m_oLight2DFlash = new SimpleTween<float>(this, UpdateLight, SimpleTweenType.EASE_OUTIN_CUBIC, 0, 1, m_fFlashDuration);
		m_oLight2DFlash.SetLoop( LoopType.PING_PONG,2);
		m_oLight2DFlash.StartTween();
	}

	void OnDisable()
	{

	}

	void UpdateLight(float fValue)
	{
		// A value of 1 gives the full flash colour and 0 gives black; Refresh applies the new
		// colour.
		m_oLigh2D.LightColor =  Color.Lerp(m_oColorFlash , Color.black , 1- fValue);
		m_oLigh2D.Refresh();
	}
}
