/*
 * Before each base zoom update, recomputes m_fMaxZoom, the largest orthographic size, from the
 * grid dimensions and the screen aspect so the map fits the view. It also pulls m_fMinZoom down to
 * that value when it is larger.
 */
using UnityEngine;
using UnityEngine.UI;

public class ZoomCameraMap : ZoomCamera
{
    public float        m_fExtrasSpaceFactor = 1.2f;
    private Vector2     m_oScreenResolution;

    public override void Update()
    {
        m_oScreenResolution = Managers.m_oScreenManager.GetMainGameViewSize();

        if (GridMap.m_sGridMap != null)
        {
            // For example, with grid width 100, factor 1.2 and a 1920x1080 view, 120 * 0.5625 is
            // truncated to 67. With grid height 80 (96 after the factor) the first branch applies,
            // giving 33.5.
            int iSpace = (int)((GridMap.m_sGridMap.m_fGridWidth * m_fExtrasSpaceFactor) * (m_oScreenResolution.y / m_oScreenResolution.x));
            if (iSpace < (GridMap.m_sGridMap.m_fGridHeight * m_fExtrasSpaceFactor))
            {
                m_fMaxZoom = iSpace * 0.5f;
            }
            else
            {
                m_fMaxZoom = (GridMap.m_sGridMap.m_fGridHeight) * 0.5f;
            }

            // Keeping m_fMinZoom at or below m_fMaxZoom makes m_fMaxZoom the upper clamp bound in
            // the base update.
            if (m_fMinZoom > m_fMaxZoom)
            {
                m_fMinZoom = m_fMaxZoom;
            }
        }

        base.Update();
    }
}
