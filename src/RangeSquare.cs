/*
 * Shows a range as a stretched sprite strip that runs from a crop distance out to the range.
 */
using UnityEngine;

public class RangeSquare : Range
{
    public tk2dSprite m_oSprite;
    public float m_fWide;
    public float m_fSpriteScale = 160f;
    public float m_fCropFromCenter = 20f;

    public override void UpdateRange(float fNewRange)
    {
        // The strip covers range minus crop, centred halfway: range 100 and crop 20 give length 80
        // (times 160) centred at 60.
        m_oSprite.scale = new Vector3(m_fWide * m_fSpriteScale, (fNewRange - m_fCropFromCenter) * m_fSpriteScale, 1);
        m_oSprite.transform.localPosition = new Vector3(0, (m_fCropFromCenter + fNewRange) * 0.5f, 0);
    }
}
