/*
 * Fills the inherited m_oLinePoint with m_iPrecision points on an arc of radius m_fRange between
 * two angles given in degrees. The thickness mode moves the radius inward or outward by the
 * inherited m_fThickness.
 */
using UnityEngine;
using AdvancedInspector;

public class DrawCircle : DrawLine {

    public float m_fRange = 100;

    public int m_iPrecision = 10;

    public enum ThicknessType
    {
        CENTERED,
        INTERIOR,
        EXTERIOR
    }

    public float m_fStartAngle = 0;

    public float m_fEndAngle = 360;

    public ThicknessType m_eCenteredThickness;

    [Inspect]
    void RefreshCircle()
    {
        OnEnable();
        Refresh();
    }

    public override void UpdateLinePoint ()
    {
        float fRange = m_fRange;

        if (m_eCenteredThickness == ThicknessType.INTERIOR)
        {
            // The whole thickness is used, not half of it: range 100 and thickness 10 give a
            // radius of 90.
            fRange -= m_fThickness;
        }
        else if (m_eCenteredThickness == ThicknessType.EXTERIOR)
        {
            fRange += m_fThickness;
        }

        m_oLinePoint = new Vector3[m_iPrecision];

        float fStartAngle = Mathf.Deg2Rad * m_fStartAngle;
        float fEndAngle = Mathf.Deg2Rad * m_fEndAngle;
        float fAngle = fEndAngle - fStartAngle;

        for (int i = 0; i < m_iPrecision; i++)
        {
            // Sine gives x and cosine gives y, so angle 0 points along +y and larger angles turn
            // toward +x. With 5 points over 0 to 360, the points fall at 0, 90, 180, 270 and 360
            // degrees, and the last one closes the circle on the first.
            m_oLinePoint[i].x = Mathf.Sin(i / (float)(m_iPrecision - 1) * fAngle + fStartAngle) * fRange;
            m_oLinePoint[i].y = Mathf.Cos(i / (float)(m_iPrecision - 1) * fAngle + fStartAngle) * fRange;
            
            m_oLinePoint[i].z = 0;
        }
    }
}
