/*
 * Shows a UI overlay box starting hidden, and on FitInView resizes it to its content-size-fitter
 * child and shifts it back inside a window rectangle. The window is treated as centred on the
 * box's local origin, so both rects should share a parent space.
 */
using UnityEngine;
using UnityEngine.UI;

public class OverlayBox : MonoBehaviour
{
    public ContentSizeFitter m_oConstentSizeFilter;

    public RectTransform m_oWindowsRectransform;

    [HideInInspector]
    public OverlayTarget m_oCaller;

    public virtual void Awake()
    {
        // Starts inactive, so the box appears only once something activates it.
        gameObject.SetActive(false);
    }

    public void FitInView()
    {
        RectTransform oRectTransform = GetComponent<RectTransform>();

        Vector3 oPosition = oRectTransform.position;

        if(m_oConstentSizeFilter != null)
        {
            oRectTransform.sizeDelta = m_oConstentSizeFilter.GetComponent<RectTransform>().sizeDelta;
        }
        
        oRectTransform.position = oPosition;

        // Edges of the box in parent-local space, from its pivot; for example, x 100, width 200
        // and pivot 0.5 give left 0 and right 200.
        float fXLeft = oRectTransform.localPosition.x - oRectTransform.sizeDelta.x * oRectTransform.pivot.x;
        float fXRight = oRectTransform.localPosition.x + oRectTransform.sizeDelta.x * (1.0f - oRectTransform.pivot.x);
        float fYUp = oRectTransform.localPosition.y + oRectTransform.sizeDelta.y * (1.0f - oRectTransform.pivot.y);
        float fYDown = oRectTransform.localPosition.y - oRectTransform.sizeDelta.y * (oRectTransform.pivot.y);

        if (fXLeft < -m_oWindowsRectransform.sizeDelta.x * 0.5f)
        {
            Vector3 oFix = new Vector3(-m_oWindowsRectransform.sizeDelta.x * 0.5f - fXLeft, 0.0f);
            oRectTransform.localPosition += oFix;
        }

        // An edge past the window's half-size moves the box back by exactly that overshoot; for
        // example, in a 300-wide window, right 200 exceeds 150, so the box moves 50 left.
        if (fXRight > m_oWindowsRectransform.sizeDelta.x * 0.5f)
        {
            Vector3 oFix = new Vector3(m_oWindowsRectransform.sizeDelta.x * 0.5f - fXRight, 0.0f);
            oRectTransform.localPosition += oFix;
        }

        if (fYDown < -m_oWindowsRectransform.sizeDelta.y * 0.5f)
        {
            Vector3 oFix = new Vector3(0.0f, -m_oWindowsRectransform.sizeDelta.y * 0.5f - fYDown);
            oRectTransform.localPosition += oFix;
        }

        if (fYUp > m_oWindowsRectransform.sizeDelta.y * 0.5f)
        {
            Vector3 oFix = new Vector3(0.0f, m_oWindowsRectransform.sizeDelta.y * 0.5f - fYUp);
            oRectTransform.localPosition += oFix;
        }
    }
}
