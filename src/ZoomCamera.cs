/*
 * Drives orthographic zoom for a group of cameras from the mouse scroll wheel. Scrolling moves a
 * target size, which is clamped to the zoom range. Each frame the size then eases from the
 * reference camera's current size toward that target, by a fraction that grows with real elapsed
 * time, and is written to every camera in m_oCamerasZoom. An optional input filter limits
 * scrolling to its active zone. The change callback fires whenever the wheel moves inside that
 * zone.
 */
using UnityEngine;
using UnityEngine.UI;

public class ZoomCamera : MonoBehaviour
{
    public float        m_fZoomSpeed = 300.0f;
    public float        m_fMinZoom = 700.0f;
    public float        m_fMaxZoom = 200.0f;
    public float        m_fZoomSmooth = 0.1f;

    [HideInInspector]
    public float        m_fCameraSize;
    public Camera[]     m_oCamerasZoom;
    public Camera       m_oCameraRef;
    
    /// <summary>
    /// Real time is used, so easing is unaffected by Time.timeScale.
    /// </summary>
    private float       m_fOldTime;
    private bool        m_bZoomActive; 

	public Object2DInputEvent	    m_oOptionnalInputFilter;

    // Event info
    public delegate void ZoomChange(ZoomCamera oZoomCamera);
    public ZoomChange m_oZoomChangeCallback;

    void OnEnable() 
	{
        // Resyncing the target to the reference camera on enable avoids easing back toward a stale
        // size.
        RefreshZoomFromCamera();
		// Resetting the clock keeps the time spent disabled out of the first frame's elapsed time.
		m_fOldTime = Time.realtimeSinceStartup;
        m_bZoomActive = true;
	}

    public void RefreshZoomFromCamera()
    {
        m_fCameraSize = m_oCameraRef.orthographicSize;
    }

    public virtual void Update()
    {
        float fFrameTimeRem = Time.realtimeSinceStartup - m_fOldTime;
        m_fOldTime = Time.realtimeSinceStartup;

        if (IsMouseInActiveZone())
        {
            float sroll = Input.GetAxis("Mouse ScrollWheel");           
            // SetSmooth(false) stops the wheel from changing the target, but the callback still
            // fires and easing continues.
            if ( m_bZoomActive)
            {
                // A positive wheel value lowers the size, which zooms in.
                m_fCameraSize -= sroll * m_fZoomSpeed;
            }
            
            if (sroll != 0.0f && m_oZoomChangeCallback != null)
            {
                m_oZoomChangeCallback(this);
            }
        }

        // Min is the larger size (700) and max the smaller (200), so the bounds are ordered
        // before being given to Clamp.
        m_fCameraSize = Mathf.Clamp(m_fCameraSize, Mathf.Min(m_fMinZoom, m_fMaxZoom), Mathf.Max(m_fMinZoom, m_fMaxZoom));

        // For example, with current size 500, target 300, smoothing 0.1 and 0.5s elapsed, the
        // factor is 0.05 and the size becomes 490. Min(1, …) stops a long frame from overshooting
        // the target.
        float fSmoothedCameraSize = m_oCameraRef.orthographicSize + (m_fCameraSize - m_oCameraRef.orthographicSize) * Mathf.Min(1f, m_fZoomSmooth * fFrameTimeRem);

        foreach (Camera oCam in m_oCamerasZoom)
            oCam.orthographicSize = fSmoothedCameraSize;
    }

	private bool IsMouseInActiveZone()
	{
		if (m_oOptionnalInputFilter == null)
			return true;

		// Uses the first stored input position for the camera that the filter listens to.
		Vector3[] fMouseWorldPos = Object2DInputEventManager.m_oInputWorldPos[(int)m_oOptionnalInputFilter.m_eInputCamera];

		return (m_oOptionnalInputFilter == null || (m_oOptionnalInputFilter.m_nInputActivate && m_oOptionnalInputFilter.isInActiveZone(fMouseWorldPos[0].x,fMouseWorldPos[0].y)));
	}
    
    public void SetSmooth(bool bActive)
    {
        m_bZoomActive = bActive;
    }
}
