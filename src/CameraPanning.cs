/*
 * Moves an orthographic camera over the grid map, either panning from keyboard axes and edge
 * touches or following a target during a focus event. Each Update measures real elapsed time, so
 * movement ignores the time scale. It then refreshes edge-touch panning, recomputes the allowed
 * camera-centre range from the map and view sizes, and reads keyboard input. Finally it eases the
 * unshaken position toward the goal and adds the tremble offset. The tremble is kept out of the
 * stored base position so shaking never builds up.
 */
using UnityEngine;
using UnityEngine.UI;

public class CameraPanning : MonoBehaviour
{
	private Camera 					m_oCamera;
	public GridMap 					m_oGridMap;
	public GameObject				m_oGameObjectToFollowMargin;
	public float 					m_fMovingZoneSize;

	private Vector3					velocity 					= Vector3.zero;
	public float					m_oSmoothTime				= 0.1f;
	
	private float 					m_fCameraCenterMaxY;
	private float 					m_fCameraCenterMinY;
	private float 					m_fCameraCenterMinX;
	private float 					m_fCameraCenterMaxX;

	/// <summary>
	/// A value of 1.2 lets the view reach 20% of the map's width or height past each map edge.
	/// </summary>
	public float 					m_fExtrasSpaceFactor		= 1.2f;

	/// <summary>
	/// Fraction of the viewport at each edge in which the first touch triggers panning.
	/// </summary>
	public float 					m_fPanningBorderSizeFactor	= 0.05f;
	private Vector3 				m_vPanning 					= Vector3.zero;
	public float 					m_fPanningSpeed 			= 15.0f;

	public bool 					m_bPanning;

	/// <summary>
	/// Touches just outside the viewport, down to -0.03 or up to 1.03, still count as edge touches;
	/// farther out they are ignored.
	/// </summary>
	const 	float 					F_MARGIN_BORDER_EXTERIOR 	= 0.03f;

	/// <summary>
	/// Goal position in pan mode. It is clamped to the camera bounds each frame while panning.
	/// </summary>
	public 	Vector3 				m_vPanningPosition 			= Vector3.zero;
	/// <summary>
	/// Shake offset added only to the final transform, never to the stored base position.
	/// </summary>
	public  Vector3 				m_vTremblePosition 			= Vector3.zero;

	private bool 					m_bIsPanningBorder			= false;
	private bool 					m_bIsPanningInput			= false;

	private GameObject				m_oFocusDialogObject		= null;
	private GameObject 				m_oGameObjectToFollow 		= null;
	private GameObject 				m_oShootingDroneTarget 		= null;

	
	/// <summary>
	/// Starts as PAN_SCREEN, the enum's first value.
	/// </summary>
	private	CameraState				m_eCameraState;
	private CameraState				m_ePreviousCameraState;
	private CameraState				m_ePreviousShootingCameraState;
	
	enum CameraState
	{
		PAN_SCREEN,
		FOCUS_EVENT_FEEDBACK
	};

	float m_fLastTime 				= 0;
	float m_fDeltaTimeIndependant 	= 0;
	/// <summary>
	/// Camera position before the tremble offset; easing starts from here each frame.
	/// </summary>
	Vector3 m_vPosWithoutTremble;
	//-
	void OnDrawGizmosSelected()
	{
		Gizmos.DrawCube(transform.position, new Vector3(m_fMovingZoneSize * 2,
														m_fMovingZoneSize * 2,
														50));
	}

	void OnEnable()
	{
		m_oCamera = GetComponent<Camera>();
		// Syncing the pan goal to the current position keeps the camera from jumping back to an
		// old goal when re-enabled.
		RefreshPannFromCamera();

		m_vPosWithoutTremble = m_oCamera.transform.position;
	}

	//-
	public void RefreshPannFromCamera()
	{
		m_vPanningPosition = m_oCamera.transform.position;
	}

	//-
	void Update ()
	{
		// On the first frame m_fLastTime is 0, so the delta is the whole time since startup and
		// the easing below clamps to a full jump.
		m_fDeltaTimeIndependant = (Time.realtimeSinceStartup - m_fLastTime);
		m_fLastTime = Time.realtimeSinceStartup;

		// Order matters: the border check zeroes m_vPanning first, then keyboard input may set an
		// axis, and the bounds are refreshed before any clamping.
		UpdateTouchBorder();
		UpdateCameraBoundary();
		UpdateUserMoveInput();

		Vector3 position 	= m_oCamera.transform.position;
		float 	fLerp		= m_fDeltaTimeIndependant;

		switch(m_eCameraState)
		{
			case CameraState.FOCUS_EVENT_FEEDBACK:
				position = m_oGameObjectToFollow.transform.position;
				break;

			case CameraState.PAN_SCREEN:
				if (m_bPanning)
				{
					m_vPanningPosition += m_vPanning * m_fDeltaTimeIndependant;
			        m_vPanningPosition.x = Mathf.Clamp(m_vPanningPosition.x, m_fCameraCenterMinX, m_fCameraCenterMaxX);
			        m_vPanningPosition.y = Mathf.Clamp(m_vPanningPosition.y, m_fCameraCenterMinY, m_fCameraCenterMaxY);
			        position = m_vPanningPosition;
				}
				break;
		}

		// Applying postion
		Vector3 vNewPos = m_vPosWithoutTremble + (position - m_vPosWithoutTremble) * Mathf.Clamp(fLerp / m_oSmoothTime, 0, 1);
		vNewPos.x = Mathf.Clamp(vNewPos.x, m_fCameraCenterMinX, m_fCameraCenterMaxX);
        vNewPos.y = Mathf.Clamp(vNewPos.y, m_fCameraCenterMinY, m_fCameraCenterMaxY);

        m_vPosWithoutTremble = vNewPos;
		// Only x and y change; the camera keeps its own z.
		m_oCamera.transform.position = new Vector3(vNewPos.x + m_vTremblePosition.x, vNewPos.y + m_vTremblePosition.y, m_oCamera.transform.position.z);
	}

	void UpdateCameraBoundary()
	{
		Vector2 screenSize = Managers.m_oScreenManager.GetMainGameViewSize();
		float cameraHeight = m_oCamera.orthographicSize * 2;
		// Width follows the screen aspect: an orthographic size of 5 at 16:9 gives a height of 10
		// and a width of 17.78.
		float cameraWidth = screenSize.x / screenSize.y * cameraHeight;

		float extraSpaceWidth	= m_oGridMap.m_fGridWidth * (m_fExtrasSpaceFactor - 1f);
		float extraSpaceHeight	= m_oGridMap.m_fGridHeight * (m_fExtrasSpaceFactor - 1f);


		// With a 100-wide map, factor 1.2 and view width 17.78, the extra space is 20, so the
		// centre x may range from -11.11 to 111.11.
		m_fCameraCenterMinX = (cameraWidth / 2) - extraSpaceWidth;
		m_fCameraCenterMaxX = m_oGridMap.m_fGridWidth + extraSpaceWidth - (cameraWidth / 2);
		m_fCameraCenterMinY = (cameraHeight / 2) - extraSpaceHeight;
		m_fCameraCenterMaxY = m_oGridMap.m_fGridHeight + extraSpaceHeight - (cameraHeight / 2);

		// If the view is wider than the map plus margins, the range collapses and the camera is
		// pinned to the map's middle on that axis.
		if(m_fCameraCenterMinX > m_fCameraCenterMaxX)
        {
            float centerX = m_oGridMap.m_fGridWidth / 2;
            m_fCameraCenterMinX = centerX;
            m_fCameraCenterMaxX = centerX;
        }

        if(m_fCameraCenterMinY > m_fCameraCenterMaxY)
        {
            float centerY = m_oGridMap.m_fGridHeight / 2;
            m_fCameraCenterMinY = centerY;
            m_fCameraCenterMaxY = centerY;
        }
	}

	//-
	void UpdateUserMoveInput()
	{
		bool bIsPanning = false;
		// Move to right
		if ( Input.GetAxisRaw("Horizontal") > 0.0f && ShiftKey() == false && CtrlKey() == false )
		{
			m_vPanning.x = m_fPanningSpeed;
			bIsPanning = true;
		}
		else if ( Input.GetAxisRaw("Horizontal") < 0.0f && ShiftKey() == false && CtrlKey() == false )
		{
			m_vPanning.x = -m_fPanningSpeed;
			bIsPanning = true;
		}

		if ( Input.GetAxisRaw("Vertical") > 0.0f && ShiftKey() == false && CtrlKey() == false )
		{
			m_vPanning.y = m_fPanningSpeed;
			bIsPanning = true;
		}
		else if ( Input.GetAxisRaw("Vertical") < 0.0f && ShiftKey() == false && CtrlKey() == false )
		{
			m_vPanning.y = -m_fPanningSpeed;
			bIsPanning = true;
		}

		// StartPanning runs only on the frame keyboard input begins. On release the speed is
		// zeroed only if no edge touch is panning.
		if ( bIsPanning && !m_bIsPanningInput )
		{
			StartPanning();
		}
		else if ( !bIsPanning && m_bIsPanningInput && !m_bIsPanningBorder)
		{
			m_vPanning = Vector3.zero;
		}

		m_bIsPanningInput = bIsPanning;
	}

	//-
	public bool ShiftKey()
	{
		return Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift);
	}
	
	//-	
	public bool CtrlKey()
	{
		return Input.GetKey(KeyCode.LeftControl) || Input.GetKey(KeyCode.RightControl);
	}

	void UpdateTouchBorder()
	{
		if ( m_bPanning )
		{
			m_vPanning 					= Vector3.zero;
			m_bIsPanningBorder			= false;

			// Only the first finger in the list is checked.
			InputManager.FingerInput oFirstFinger = InputManager.FingersList[0];
			if(oFirstFinger != null)
			{
				Vector3 vViewportPos = Managers.m_oScreenManager.GetViewportPos_From_ScreenPos(oFirstFinger.fPositionX, oFirstFinger.fPositionY);
				// Horizontal and vertical edges are tested separately, so a touch in a corner pans
				// diagonally.
				if(vViewportPos.x < m_fPanningBorderSizeFactor && vViewportPos.x >= -F_MARGIN_BORDER_EXTERIOR)
				{
	                BorderLeft();
				}
				else if(vViewportPos.x > (1 - m_fPanningBorderSizeFactor) && vViewportPos.x <= (1 + F_MARGIN_BORDER_EXTERIOR))
				{
	                BorderRight();
				}
				
				if(vViewportPos.y < m_fPanningBorderSizeFactor && vViewportPos.y >= -F_MARGIN_BORDER_EXTERIOR)
				{
	                BorderDown();
				}
				else if(vViewportPos.y > (1 - m_fPanningBorderSizeFactor) && vViewportPos.y <= (1 + F_MARGIN_BORDER_EXTERIOR))
				{
	                BorderUp();
				}
			}
		}
	}

	void BorderUp()
	{
		StartPanning();
		m_bIsPanningBorder = true;
		m_vPanning.y = m_fPanningSpeed;
	}

	void BorderDown()
	{
		StartPanning();
		m_bIsPanningBorder = true;
		m_vPanning.y = -m_fPanningSpeed;
	}

	void BorderLeft()
	{
		StartPanning();
		m_bIsPanningBorder = true;
		m_vPanning.x = -m_fPanningSpeed;
	}

	void BorderRight()
	{
		StartPanning();
		m_bIsPanningBorder = true;
		m_vPanning.x = m_fPanningSpeed;
	}

	void StartPanning()
	{
		// Switches only when panning is enabled and the camera is in focus mode. The pan goal is
		// taken from the current position so panning continues from where the camera is.
		if ( m_bPanning && m_eCameraState != CameraState.PAN_SCREEN )
		{
			m_vPanningPosition = transform.position;
			m_eCameraState = CameraState.PAN_SCREEN;
		}
	}

	public void SetPanning(bool bActive)
	{
		m_bPanning = bActive;
	}

	public void FocusOnTargetStart(GameObject oTarget)
	{
		m_oGameObjectToFollow 		= oTarget;
		m_ePreviousCameraState 		= m_eCameraState;
		// The state before focusing is kept so FocusOnTargetStop can return to it.
		m_eCameraState				= CameraState.FOCUS_EVENT_FEEDBACK;
	}
	
	public void FocusOnTargetStop()
	{
		// Does nothing if the camera is not in focus mode.
		if ( m_eCameraState == CameraState.FOCUS_EVENT_FEEDBACK )
		{
			m_eCameraState = m_ePreviousCameraState;
		}
	}

	//-
    public void QuickPanOntarget(GameObject oTarget)
    {
        // Keeps the camera's own z. The camera eases there only in pan mode while panning is
        // enabled.
        m_vPanningPosition 	= new Vector3( oTarget.transform.position.x, oTarget.transform.position.y, transform.position.z );
    }

	public void QuickPanOnPos(Vector3 ovPos)
	{
		// The z of ovPos is stored as given but never used, because the final position keeps the
		// camera's z.
		m_vPanningPosition = ovPos;
	}
}
