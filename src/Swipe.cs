/*
 * Scrolls a list of Object2D children along one axis in viewport units. While a finger is down,
 * the input handlers move them by each drag delta. After release, Update lets that delta decay as
 * momentum and pulls the child nearest the 0.5 centre toward it. CapMove keeps that child within
 * 0.4 of the centre, and children are scaled up the closer they sit to it.
 */
using System.Collections.Generic;
using UnityEngine;

public class Swipe : MonoBehaviour
{
    public enum Axis { VERTICAL, HORIZONTAL }

    public Axis        m_oAxis = Axis.HORIZONTAL;

    public List<Object2D> m_oChildObject2D;
    public Object2D m_oNearestObject2D;
    public float m_fSwipePower = 5;
    public float m_fStickPower = 5;
    public float m_fZoom = 2;
    public float m_fZoomDistance = 0.5f;

    private float m_fTouchPos;
    private float m_fDeltaPos;
    private Object2DInputEvent m_oObject2DInputEvent;

    private bool bPressed = false;
    private float m_fNearestOBject2DDistance;

    void Start()
    {
        m_oObject2DInputEvent = GetComponent<Object2DInputEvent>();
        Error.Assert(Managers.m_oScreenManager != null);
    }

    public void FocusOnObject(Object2D oObject2D)
    {
        // Shifts all children by the object's offset so that it lands exactly on the centre.
        AddPosition(-GetDeltaToCenter(oObject2D));
    }

    void Update()
    {
        if (bPressed == false && m_oChildObject2D.Count > 0)
        {
            UpdateNearest();
            // Momentum decay; for example, delta 0.02, power 5 and a 0.016 s frame remove 0.0016,
            // leaving 0.0184.
            m_fDeltaPos -= fTimeForceEvolution(m_fDeltaPos, m_fSwipePower);
            // Snap pull: with stick power 5 and a 0.016 s frame, 8% of the nearest child's offset
            // is removed each frame, capped at all of it.
            AddPosition(m_fDeltaPos - m_fNearestOBject2DDistance * Mathf.Min(m_fStickPower * Time.deltaTime, 1));
            CapMove();
        }
        if (m_fZoom != 0)
        {
            foreach (Object2D current in m_oChildObject2D)
            {
                float dist = Mathf.Abs(GetDeltaToCenter(current));
                // For example, with zoom 2 and zoom distance 0.5, the scale is 3 at the centre and
                // 2 at offset 0.5, and never below 1.
                current.transform.localScale = Vector3.one * Mathf.Max(m_fZoom * (1f + m_fZoomDistance - dist), 1f);
            }
        }
    }

    void OnTap()
    {
        Vector3 touch3DPos = Managers.m_oScreenManager.GetViewportPos_From_ScreenPos(m_oObject2DInputEvent.m_oCurrentFingerInput.fPositionX, m_oObject2DInputEvent.m_oCurrentFingerInput.fPositionY);
        if (m_oAxis == Axis.HORIZONTAL)
        {
            m_fTouchPos = touch3DPos.x;
        }
        else
        {
            m_fTouchPos = touch3DPos.y;
        }
        bPressed = true;
    }

    void OnPressed()
    {
        Vector2 touchPos = Managers.m_oScreenManager.GetViewportPos_From_ScreenPos(m_oObject2DInputEvent.m_oCurrentFingerInput.fPositionX, m_oObject2DInputEvent.m_oCurrentFingerInput.fPositionY);
        if (m_oAxis == Axis.HORIZONTAL)
        {
            // The drag delta is also kept in m_fDeltaPos, so the last one becomes the momentum
            // after release.
            m_fDeltaPos = touchPos.x - m_fTouchPos;
            m_fTouchPos = touchPos.x;
        }
        else
        {
            m_fDeltaPos = touchPos.y - m_fTouchPos;
            m_fTouchPos = touchPos.y;
        }
        AddPosition(m_fDeltaPos);
        UpdateNearest();
        CapMove();
    }

    void OnRelease()
    {
        bPressed = false;
    }

    void AddPosition(float fDelta)
    {
        if (fDelta != 0)
        {
            float deltaX = 0;
            float deltaY = 0;
            if (m_oAxis == Axis.HORIZONTAL)
            {
                deltaX = fDelta;
            }
            else
            {
                deltaY = fDelta;
            }
            foreach (Object2D current in m_oChildObject2D)
            {
                // Each child moves from its base-resolution position, on one axis only.
                current.SetScreenPosition(current.m_fScreenPositionBaseResolution.x + deltaX, current.m_fScreenPositionBaseResolution.y + deltaY);
            }
        }
    }

    float fTimeForceEvolution(float fValue, float fFactor)
    {
        float score = fValue * fFactor * Time.deltaTime;
        // If power times frame time exceeds 1, the full value is returned. Momentum then stops in
        // one frame instead of flipping its sign.
        if (Mathf.Abs(score) <= Mathf.Abs(fValue))
        {
            return score;
        }
        return fValue;
    }

    float GetDeltaToCenter(Object2D oObject2D)
    {
        if (m_oAxis == Axis.HORIZONTAL)
        {
            return (oObject2D.m_fScreenPositionBaseResolution.x - 0.5f);
        }
        return (oObject2D.m_fScreenPositionBaseResolution.y - 0.5f);
    }

    void UpdateNearest()
    {
        // Needs at least one child; on a tie, the earlier entry is kept.
        m_fNearestOBject2DDistance = GetDeltaToCenter(m_oChildObject2D[0]);
        m_oNearestObject2D = m_oChildObject2D[0];
        foreach (Object2D current in m_oChildObject2D)
        {
            float currentViewDelta = GetDeltaToCenter(current);
            if (Mathf.Abs(currentViewDelta) < Mathf.Abs(m_fNearestOBject2DDistance))
            {
                m_oNearestObject2D = current;
                m_fNearestOBject2DDistance = currentViewDelta;
            }
        }
    }

    void CapMove()
    {
        if (Mathf.Abs(m_fNearestOBject2DDistance) > 0.4f)
        {
            m_fDeltaPos = 0;
            // Moves everything so the nearest child sits exactly 0.4 away; for example, an offset
            // of 0.55 gives a shift of -0.15.
            AddPosition(Mathf.Sign(m_fNearestOBject2DDistance) * 0.4f - m_fNearestOBject2DDistance);
        }
    }
}
