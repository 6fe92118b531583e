using UnityEngine;

/// <summary>
/// Conversions between screen positions (pixels of the game view, what the input gives), viewport
/// positions (0..1 across the view, z the depth in front of the camera) and world positions.
/// </summary>
public class ScreenManager : Manager
{
	// ---------------------------------------------------------------------------------------------
	/// <summary>
	/// Pixel position of the game view to a 0..1 viewport position.
	/// </summary>
	public Vector3 GetViewportPos_From_ScreenPos(float fScreenPosX, float fScreenPosY)
	{
		Vector2 vViewSize = GetMainGameViewSize();
		return new Vector3(fScreenPosX / vViewSize.x, fScreenPosY / vViewSize.y, 0f);
	}

	// ---------------------------------------------------------------------------------------------
	/// <summary>
	/// 0..1 viewport position, z in front of the camera, to the world position seen there.
	/// </summary>
	public Vector3 GetWorldPos_From_ViewportPos(Vector3 vViewportPos, Camera oCamera)
	{
		return oCamera.ViewportToWorldPoint(vViewportPos);
	}

	// ---------------------------------------------------------------------------------------------
	/// <summary>
	/// World position to its 0..1 viewport position through the main camera; z is its depth in front
	/// of the camera.
	/// </summary>
	public Vector3 GetViewportPos_From_WorldPos(Vector3 vWorldPos)
	{
		return Camera.main.WorldToViewportPoint(vWorldPos);
	}

	// ---------------------------------------------------------------------------------------------
	/// <summary>
	/// Size of the game view in pixels.
	/// </summary>
	public Vector2 GetMainGameViewSize()
	{
		return new Vector2(Screen.width, Screen.height);
	}
}
