/*
 * Moves a UI overlay each frame to the world point under the first tracked finger or mouse, pushed
 * along z by a depth offset, and can then keep it inside its parent canvas. LateUpdate converts
 * the pointer from screen to viewport coordinates and then to world coordinates through the screen
 * manager and the given camera. When screen fitting is on, it then calls FitInView. FitInView is
 * public so that other code can clamp a box right after placing it.
 */
using UnityEngine;

public class Overlay : MonoBehaviour
{
	public Camera m_oCamera;
	public bool m_bFlipAnchorOutside;
	public GameObject m_oDownRightAnchor;
	public float m_fZDepthAdd;
	public bool m_bFitScreen;
	

	/// <summary>
	/// Runs in LateUpdate so the overlay is placed after the pointer state for the frame is known.
	/// When no pointer is tracked, the position is left unchanged.
	/// </summary>
	private void LateUpdate()
	{

		InputManager.FingerInput oMouseInput = InputManager.FingersList[0];
		if (oMouseInput!=null)
		{
			Vector3 oMousePos = Managers.m_oScreenManager.GetViewportPos_From_ScreenPos(oMouseInput.fPositionX,oMouseInput.fPositionY);
			transform.position = Managers.m_oScreenManager.GetWorldPos_From_ViewportPos(new Vector3(oMousePos.x,oMousePos.y,0f),m_oCamera);
			transform.position = transform.position + new Vector3(0,0,m_fZDepthAdd);
		}

		if (m_bFitScreen)
		{
			FitInView();
		}
	}

	public void FitInView()
	{
		RectTransform oRectTransformOverlay = GetComponent<RectTransform>();
		RectTransform oRectTransformCanvas = transform.parent as RectTransform;
		// Edges are computed in the parent's local space from position, size and pivot. For
		// example, x 100, width 200 and pivot 0.5 give left 0 and right 200.
		float left = (oRectTransformOverlay.localPosition.x - oRectTransformOverlay.sizeDelta.x * oRectTransformOverlay.pivot.x);
		float right = (oRectTransformOverlay.localPosition.x + oRectTransformOverlay.sizeDelta.x * (1 - oRectTransformOverlay.pivot.x));
		float top = (oRectTransformOverlay.localPosition.y + oRectTransformOverlay.sizeDelta.y * (1 - oRectTransformOverlay.pivot.y));
		float bottom = (oRectTransformOverlay.localPosition.y - oRectTransformOverlay.sizeDelta.y * oRectTransformOverlay.pivot.y);

		// The canvas is treated as centred on its local origin, so half its size bounds each side.
		// A side that sticks out shifts the overlay back by the overshoot, left before right and
		// bottom before top. An overlay wider or taller than the canvas therefore ends up aligned
		// to the right or top edge.
		if (left < -oRectTransformCanvas.sizeDelta.x*0.5f)
		{
			Vector3 oVectorMove = new Vector3(-oRectTransformCanvas.sizeDelta.x*0.5f-left,0);
			oRectTransformOverlay.localPosition += oVectorMove;
		}
		if (right > oRectTransformCanvas.sizeDelta.x*0.5f)
		{
			Vector3 oVectorMove = new Vector3(oRectTransformCanvas.sizeDelta.x*0.5f-right,0);
			oRectTransformOverlay.localPosition += oVectorMove;
		}
		if (bottom < -oRectTransformCanvas.sizeDelta.y*0.5f)
		{
			Vector3 oVectorMove = new Vector3(0,-oRectTransformCanvas.sizeDelta.y*0.5f-bottom);
			oRectTransformOverlay.localPosition += oVectorMove;
		}
		if (top > oRectTransformCanvas.sizeDelta.y*0.5f)
		{
			Vector3 oVectorMove = new Vector3(0,oRectTransformCanvas.sizeDelta.y*0.5f-top);
			oRectTransformOverlay.localPosition += oVectorMove;
		}
	}
}
