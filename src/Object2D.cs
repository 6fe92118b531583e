using UnityEngine;

/// <summary>
/// An object placed on the screen in viewport units: (0.5, 0.5) is the centre of the screen
/// whatever its resolution.
/// </summary>
public class Object2D : MonoBehaviour
{
	public Vector2 m_fScreenPositionBaseResolution = new Vector2(0.5f, 0.5f);

	/// <summary>
	/// Moves the object to the viewport position (fX, fY), keeping its depth.
	/// </summary>
	public void SetScreenPosition(float fX, float fY)
	{
		m_fScreenPositionBaseResolution = new Vector2(fX, fY);
		Vector3 vViewportPos = Managers.m_oScreenManager.GetViewportPos_From_ScreenPos(fX, fY);
		transform.position = new Vector3(vViewportPos.x, vViewportPos.y, transform.position.z);
	}
}
