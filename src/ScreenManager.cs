using UnityEngine;

/// <summary>
/// Conversions between the input's pixel positions, the game's screen positions and world
/// positions. In this game a "viewport" position is in pixels of the game view (what the input
/// gives), and a "screen" position is normalised: 0..1 across the view, z the depth in front of
/// the camera.
/// </summary>
public class ScreenManager : Manager
{
	// ---------------------------------------------------------------------------------------------
	/// <summary>
	/// Pixel position of the game view to a 0..1 screen position.
	/// </summary>
	public Vector3 GetScreenPos_From_ViewportPos(float fViewportPosX, float fViewportPosY)
	{
		Vector2 vViewSize = GetMainGameViewSize();
		return new Vector3(fViewportPosX / vViewSize.x, fViewportPosY / vViewSize.y, 0f);
	}

	// ---------------------------------------------------------------------------------------------
	/// <summary>
	/// 0..1 screen position, z in front of the camera, to the world position seen there.
	/// </summary>
	public Vector3 GetWorldPos_From_ScreenPos(Vector3 vScreenPos, Camera oCamera)
	{
		return oCamera.ViewportToWorldPoint(vScreenPos);
	}

	// ---------------------------------------------------------------------------------------------
	/// <summary>
	/// World position to its 0..1 screen position through the main camera; z is its depth in front
	/// of the camera.
	/// </summary>
	public Vector3 GetScreenPos_From_WorldPos(Vector3 vWorldPos)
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
