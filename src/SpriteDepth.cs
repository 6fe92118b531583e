/*
 * Maps y linearly to z, so lower y gives smaller z: y -100 gives 10, y 5000 gives 238, and y 1000
 * gives about 59.2. Values outside that range are not clamped.
 */
using UnityEngine;

public class SpriteDepth : MonoBehaviour 
{
	private const float F_MAX_Z = 238f;
	private const float F_MIN_Z = 10f;
	private const float F_MIN_Y = -100f; 
	private const float F_MAX_Y = 5000f;
	private const float F_Z_Y_FACTOR = ((F_MAX_Z-F_MIN_Z)/(F_MAX_Y-F_MIN_Y));// ~= 0.044705883
	private QuickRandom m_oQuicRandom = new QuickRandom();

	public static float GetBehindSpriteZ()
	{
		// This is one past the z reached at the top of the y range.
		return F_MAX_Z + 1f;
	}

	public virtual void OnEnable()
	{
		UpdateDepthDefault();
	}
	
	public void UpdateDepth(float fYpos)
	{
		float fValue = (fYpos - F_MIN_Y) * F_Z_Y_FACTOR + F_MIN_Z;
		this.transform.position = new Vector3( transform.position.x, transform.position.y, fValue);
	}

	public virtual void UpdateDepthDefault()
	{
		UpdateDepth(this.transform.position.y);
	}
}
