/*
 * Shows a range as a circle drawn by DrawCircle.
 */
using UnityEngine;

public class RangeCircle : Range 
{
    public DrawCircle m_oDrawCircle;

    void Start()
    {
        m_oDrawCircle = GetComponent<DrawCircle>();
    }

    public override void UpdateRange(float fNewRange)
    {
        // The thickness is taken off first: range 5 with thickness 0.2 sets m_fRange to 4.8.
        m_oDrawCircle.m_fRange = fNewRange - m_oDrawCircle.m_fThickness;
        m_oDrawCircle.Refresh();
    }
}
