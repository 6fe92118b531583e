/*
 * Base for UI elements that show a shared overlay box while the pointer hovers them. Awake
 * subscribes to the element's 2D input enter and leave events. On enter, a coroutine waits for the
 * delay and checks that the hover is still active. It then lets the subclass fill the box,
 * activates it off screen and waits one frame. Next it places the box against the input rect by
 * the chosen alignment, applies the fixed-axis overrides and clamps it inside the canvas. Because
 * many targets share one box, the box's caller field records the target that owns it, and leave
 * only hides the box for its owner.
 */
using UnityEngine;
using System.Collections;

public abstract class OverlayTarget : MonoBehaviour
{
	public Object2DInputEvent m_o2DinpuEvent;
	/// <summary>
	/// Delay in seconds before the box appears. Zero skips the wait entirely.
	/// </summary>
	public float m_fDelay = 0.1f; 
	public OverlayAlign m_eOverlayAlign;
	/// <summary>
	/// Offset added to the computed box position in every alignment.
	/// </summary>
	public Vector3 m_vDecal=Vector3.zero;

	/// <summary>
	/// Cleared on leave, so a delayed display started by an earlier enter is dropped once its wait
	/// ends.
	/// </summary>
	public bool m_bDisplayOverlayBox = true;

	public bool m_bOverridWithFixedPositionX ;
	public bool m_bOverridWithFixedPositionY;
	/// <summary>
	/// Anchor whose x or y replaces the box position when the matching override flag is set.
	/// </summary>
	public GameObject m_oOverridePosAnchor;

	/// <summary>
	/// When false, enter events are ignored and no box is shown.
	/// </summary>
	[HideInInspector]
	public bool m_bOverlayActive=true;
	public bool m_bFitInputOnEnable=false;


	public enum OverlayAlign
	{
		MIDDLE,
		MIDDLE_DOWN,
		MIDDLE_UP,
		LEFT_DOWN,
		RIGHT,
		ON_MOUSE,
		FOLLOW_MOUSE,

	}

	public virtual void Awake ()
	{
		m_o2DinpuEvent.CallbackEnterOnOver += OnEnter;
		m_o2DinpuEvent.CallbackLeaveOnOver += OnLeave;
	}

	private void OnDestroy()
	{
		if (m_o2DinpuEvent!=null)
		{
			m_o2DinpuEvent.CallbackEnterOnOver -= OnEnter;
			m_o2DinpuEvent.CallbackLeaveOnOver -= OnLeave;
		}
	}

	public virtual void OnEnable()
	{
		if (m_bFitInputOnEnable)
		{
			m_o2DinpuEvent.FitRect();
		}
	}
	public virtual void OnDisable()
	{
		if (GetOverLayBox()!=null)
		{
			// A null caller counts as unowned, so disabling any target also hides an unowned box.
			if (GetOverLayBox().m_oCaller==this|| GetOverLayBox().m_oCaller==null)
			{
				GetOverLayBox().gameObject.SetActive(false);
			}
		}
	}

	public abstract OverlayBox GetOverLayBox();

	private void OnEnter (Object2DInputEvent oObject2DInputEvent)
	{
		if(m_bOverlayActive)
		{
			m_bDisplayOverlayBox=true;
			StartCoroutine(DisplayingOverLay());
			// The last target entered owns the box. With a zero delay the coroutine has already
			// activated the box by this point, but ownership is still set before the frame wait
			// and the placement.
			GetOverLayBox().m_oCaller = this;
		}
	}
	
	private void OnLeave (Object2DInputEvent oObject2DInputEvent)
	{
		// The flag is cleared even when another target owns the box, so this target's pending
		// display is cancelled either way.
		m_bDisplayOverlayBox=false;
		if (GetOverLayBox().m_oCaller==this)
		{
			GetOverLayBox().gameObject.SetActive(false);
		}
	}

	public abstract void RefreshDataBeforeActivate();
	public abstract void RefreshDataAfterActivate();

	private IEnumerator DisplayingOverLay ()
	{
		if (m_fDelay!=0)
		{
			yield return MonoExt.WaitTimeScaleIndependant (this, m_fDelay);
		}

		// Checked again after the wait, so leaving during the delay shows nothing.
		if (m_bDisplayOverlayBox)
		{
			RefreshDataBeforeActivate ();

			RectTransform oRectTransform = GetOverLayBox ().transform.GetComponent<RectTransform> ();
	
			// The box is parked far off screen before activation so it is not seen at its old
			// place during the frame wait.
			GetOverLayBox ().gameObject.transform.position = new Vector3 (-10000f, -10000f, 0f);
			GetOverLayBox ().gameObject.SetActive (true);

			RefreshDataAfterActivate ();

			// The one-frame wait lets the activated box settle its layout before its size is used
			// for placement.
			yield return null;

			Vector3 oMousePos = Vector3.zero;
			bool bGetMousePos = false;
			// ON_MOUSE converts the pointer to world space through the GUI camera, at this
			// target's viewport depth. Without a pointer it falls back to MIDDLE_DOWN, and that
			// change stays in the field for later displays.
			if (m_eOverlayAlign == OverlayAlign.ON_MOUSE)
			{
				InputManager.FingerInput oMouseInput = InputManager.FingersList[0];
				if (oMouseInput!=null)
				{
					Vector3 oMousePosIn = Managers.m_oScreenManager.GetViewportPos_From_ScreenPos(oMouseInput.fPositionX,oMouseInput.fPositionY);
					Vector3 oViewportPos = Managers.m_oScreenManager.GetViewportPos_From_WorldPos(transform.position);
					oMousePos = Managers.m_oScreenManager.GetWorldPos_From_ViewportPos(new Vector3(oMousePosIn.x,oMousePosIn.y,oViewportPos.z),MapBuilderInteraction.m_sMapEditorInteraction.m_oGUICamera);
					oMousePos.z = 0f;
					
					bGetMousePos = true;
				}
				else
				{
					m_eOverlayAlign = OverlayAlign.MIDDLE_DOWN;
				}
			}

			switch (m_eOverlayAlign)
			{
				case OverlayAlign.MIDDLE:
					// MIDDLE centres the box on the rect horizontally and raises it by its own
					// height above the vertical centre. For example, left 0, right 100, top 50,
					// bottom -50 and height 30 give (50, 30) before the offset is added.
					GetOverLayBox ().gameObject.transform.position = m_vDecal +new Vector3 (
							(m_o2DinpuEvent.m_fLeftX + m_o2DinpuEvent.m_fRightX) * 0.5f,
							(m_o2DinpuEvent.m_fTopY + m_o2DinpuEvent.m_fBottomY) * 0.5f + oRectTransform.sizeDelta.y,
							0f);
					break;
				case OverlayAlign.MIDDLE_DOWN:
					GetOverLayBox ().gameObject.transform.position =m_vDecal + new Vector3 (
							(m_o2DinpuEvent.m_fLeftX + m_o2DinpuEvent.m_fRightX) * 0.5f,
							m_o2DinpuEvent.m_fBottomY,
							0f);
					break;
				case OverlayAlign.MIDDLE_UP:
					GetOverLayBox ().gameObject.transform.position = m_vDecal + new Vector3 (
							(m_o2DinpuEvent.m_fLeftX + m_o2DinpuEvent.m_fRightX) * 0.5f,
							m_o2DinpuEvent.m_fTopY+oRectTransform.sizeDelta.y,
							0f);
					break;
				// LEFT_DOWN and RIGHT add the box width to the chosen rect side. For example,
				// RIGHT with a right edge of 100 and width 80 puts x at 180.
				case OverlayAlign.LEFT_DOWN:
					GetOverLayBox ().gameObject.transform.position = m_vDecal + new Vector3 (
							m_o2DinpuEvent.m_fLeftX+oRectTransform.sizeDelta.x,
							m_o2DinpuEvent.m_fBottomY,
							0f);
					break;
				case OverlayAlign.RIGHT:
					GetOverLayBox ().gameObject.transform.position = m_vDecal + new Vector3 (
							m_o2DinpuEvent.m_fRightX+oRectTransform.sizeDelta.x,
							(m_o2DinpuEvent.m_fTopY+m_o2DinpuEvent.m_fBottomY) * 0.5f + (oRectTransform.sizeDelta.y), 
							0f);
					break;
				case OverlayAlign.ON_MOUSE:
					
					if (bGetMousePos)
					{
						GetOverLayBox ().gameObject.transform.position = m_vDecal +new Vector3 (
							oMousePos.x,
							oMousePos.y, 
							0f);
					}
					break;
				// FOLLOW_MOUSE does not place the box here. It starts a per-frame follow loop, and
				// the overrides and clamp below still run once.
				case OverlayAlign.FOLLOW_MOUSE:
					StartCoroutine(FollowMouse());
					break;
			}

			// The overrides run after alignment, so an anchor axis replaces whatever the alignment
			// computed.
			if (m_bOverridWithFixedPositionX)
			{
				GetOverLayBox ().gameObject.transform.position =new Vector3 (
							m_oOverridePosAnchor.transform.position.x,
							GetOverLayBox ().gameObject.transform.position.y, 
							GetOverLayBox ().gameObject.transform.position.z);
			}

			if (m_bOverridWithFixedPositionY)
			{
				GetOverLayBox ().gameObject.transform.position =new Vector3 (
							GetOverLayBox ().gameObject.transform.position.x,
							m_oOverridePosAnchor.transform.position.y, 
							GetOverLayBox ().gameObject.transform.position.z);
			}
			GetOverLayBox ().FitInView ();
		}
	}

	/// <summary>
	/// Uses the same conversion as the ON_MOUSE case. It returns false, with a zero vector, when no
	/// pointer is tracked.
	/// </summary>
	public bool GetMousePos(out Vector3 oMousePosition)
	{
		InputManager.FingerInput oMouseInput = InputManager.FingersList[0];
		if (oMouseInput!=null)
		{
			Vector3 oMousePosIn = Managers.m_oScreenManager.GetViewportPos_From_ScreenPos(oMouseInput.fPositionX,oMouseInput.fPositionY);
			Vector3 oViewportPos = Managers.m_oScreenManager.GetViewportPos_From_WorldPos(transform.position);
			oMousePosition = Managers.m_oScreenManager.GetWorldPos_From_ViewportPos(new Vector3(oMousePosIn.x,oMousePosIn.y,oViewportPos.z),MapBuilderInteraction.m_sMapEditorInteraction.m_oGUICamera);
			oMousePosition.z = 0f;
			return true;
		}
		else
		{
			oMousePosition = Vector3.zero;
			return false;
		}
	}

	/// <summary>
	/// Each frame, places the box above the pointer, offset by its own height, and clamps it. The
	/// loop runs only while this target owns the box: the loop ends when another target takes the
	/// box or when GetOverLayBox returns null.
	/// </summary>
	private IEnumerator FollowMouse ()
	{
		Vector3 oMousePos = Vector3.zero;
		RectTransform oRectTransform = GetOverLayBox ().transform.GetComponent<RectTransform> ();
		
		while(GetOverLayBox()!=null && GetOverLayBox().m_oCaller==this)
		{
			if (GetMousePos(out oMousePos))
			{
				GetOverLayBox ().gameObject.transform.position =m_vDecal + new Vector3 (
							0f,
							oRectTransform.sizeDelta.y, 
							0f)+new Vector3 (
							oMousePos.x,
							oMousePos.y, 
							0f);
				GetOverLayBox ().FitInView ();
			}
			
			yield return null;
		}
	}

}
