/*
 * Extends the follow behaviour by pushing the followed element back inside a parent window
 * rectangle after every reposition. FitInView measures the element's edges from its pivot and size
 * plus optional margins, shifts it along each axis that sticks out past the window's half-extents,
 * and, if a rotate target is set, turns that target to face the direction of the push.
 */
using UnityEngine;

public class GuiFollowInGameFitScreen : GUIFollowIngame
{
    public void FitInView()
    {
        RectTransform oRectransformToFollow = GetComponent<RectTransform>();
        // The position before clamping is saved so the push direction can be measured afterwards.
        Vector3 vOldPosition = oRectransformToFollow.position;
        oRectransformToFollow.position = oRectransformToFollow.position; // <---- DO NOT REMOVE : SMART UI BUG !!!!!!

        // The edges use the pivot. For example, a width of 100 with pivot 0.5 at x = -480 gives a
        // left edge of -530, and a window 1000 wide clamps at -500, so the element shifts right by
        // 30.
        float fLeft = oRectransformToFollow.localPosition.x - oRectransformToFollow.sizeDelta.x * oRectransformToFollow.pivot.x - m_fLeftMargin;
        float fRight = oRectransformToFollow.localPosition.x + oRectransformToFollow.sizeDelta.x * (1f - oRectransformToFollow.pivot.x) + m_fRightMargin;
        float fHigh = oRectransformToFollow.localPosition.y + oRectransformToFollow.sizeDelta.y * (1f - oRectransformToFollow.pivot.y) + m_fTopMargin;
        float fLow = oRectransformToFollow.localPosition.y - oRectransformToFollow.sizeDelta.y * oRectransformToFollow.pivot.y - m_fBottomMargin;

        // The window is treated as centred on its local origin, with bounds at ± half its
        // sizeDelta, and this element's localPosition is compared in that same frame.
        if (fLeft < -m_oWindowsRectransformParent.sizeDelta.x * 0.5f)
        {
            Vector3 vNewPositionDecal = new Vector3(-m_oWindowsRectransformParent.sizeDelta.x * 0.5f - fLeft, 0f);
            oRectransformToFollow.localPosition += vNewPositionDecal;
        }
        if (fRight > m_oWindowsRectransformParent.sizeDelta.x * 0.5f)
        {
            Vector3 vNewPositionDecal = new Vector3(m_oWindowsRectransformParent.sizeDelta.x * 0.5f - fRight, 0f);
            oRectransformToFollow.localPosition += vNewPositionDecal;
        }
        if (fLow < -m_oWindowsRectransformParent.sizeDelta.y * 0.5f)
        {
            Vector3 vNewPositionDecal = new Vector3(0, -m_oWindowsRectransformParent.sizeDelta.y * 0.5f - fLow);
            oRectransformToFollow.localPosition += vNewPositionDecal;
        }
        if (fHigh > m_oWindowsRectransformParent.sizeDelta.y * 0.5f)
        {
            Vector3 vNewPositionDecal = new Vector3(0, m_oWindowsRectransformParent.sizeDelta.y * 0.5f - fHigh);
            oRectransformToFollow.localPosition += vNewPositionDecal;
        }

        if (m_oRotateWhenOffScreen != null)
        {
            if (vOldPosition != oRectransformToFollow.position)
            {
                Vector3 difference = oRectransformToFollow.position - vOldPosition;
                // Subtracting 90 degrees lines the rotated object's local up axis with the push. A
                // push to the right gives atan2 = 0 and a rotation of -90, which points up toward
                // +x.
                float rotationZ = Mathf.Atan2(difference.y, difference.x) * Mathf.Rad2Deg;
                m_oRotateWhenOffScreen.transform.localEulerAngles = Vector3.forward * (rotationZ - 90f);
            }
            else
            {
                // When no clamping happened, the rotation goes back to zero.
                m_oRotateWhenOffScreen.transform.localEulerAngles = Vector3.zero;
            }
        }
    }

    public RectTransform m_oWindowsRectransformParent;
    public float m_fLeftMargin;
    public float m_fRightMargin;
    public float m_fTopMargin;
    public float m_fBottomMargin;
    public GameObject m_oRotateWhenOffScreen;

    public override void RefreshPosition()
    {
        // The base positioning runs first, so clamping always applies to this frame's followed
        // position.
        base.RefreshPosition();
        FitInView();
    }
}
