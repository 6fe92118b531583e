/*
 * Base for bars drawn with tk2d sprites. Subclasses supply the current and max values, and
 * UpdateBar sizes, clips and positions the full bar, its empty background, an optional value text
 * and an optional icon. The bar width grows with the max value, so larger pools draw longer bars.
 */
using UnityEngine;

public abstract class BarGUI : MonoBehaviour
{

    public tk2dClippedSprite m_oFullBar;
    public tk2dSprite m_oEmptyBar;

    public tk2dSprite m_oIcon;


    public tk2dTextMesh m_oValueDisplay;

    public float m_fDisplayBarOnChangeDuration;

    public bool m_bDisplayBarWhenFull;

    public float m_fGUISizeValueFactor = 0.1f;

    /// <summary>
    /// Marge pour être décolée du boerder, image transpérente
    /// </summary>
    private const float F_MARGIN = 1;

    /// <summary>
    /// Valeur courante
    /// </summary>
    public abstract float GetValue();

    /// <summary>
    /// Valeur max
    /// </summary>
    public abstract float GetMaxValue();

    public void UpdateBar()
    {
        float fValue = GetValue();
        float fMaxValue = GetMaxValue();

        // When m_bDisplayBarWhenFull is off and the pool is full, every part is hidden and the
        // layout is skipped.
        if (m_bDisplayBarWhenFull == false && fValue == fMaxValue)
        {
            m_oFullBar.gameObject.SetActive(false);
            m_oEmptyBar.gameObject.SetActive(false);
            if (m_oValueDisplay != null)
            {
                m_oValueDisplay.gameObject.SetActive(false);
            }

            if( m_oIcon != null )
            {
                m_oIcon.gameObject.SetActive(false);
            }
            return;
        }
        else
        {
            m_oFullBar.gameObject.SetActive(true);
            m_oEmptyBar.gameObject.SetActive(true);
        }
        // The width scale is proportional to the max value: with a factor of 0.1 and a max of 100,
        // scale x is 10.
        m_oFullBar.scale = new Vector3(m_fGUISizeValueFactor * fMaxValue, m_oFullBar.scale.y);
        // The empty bar is widened past the full bar by twice its scale over its bounds width, so
        // it frames the filled part.
        m_oEmptyBar.scale = new Vector3(m_fGUISizeValueFactor * fMaxValue + m_oEmptyBar.scale.x / m_oEmptyBar.GetBounds().size.x * 2, m_oEmptyBar.scale.y);

        // The clip keeps the filled fraction, so 30 life out of 100 shows the left 30% of the full
        // bar.
        m_oFullBar.ClipRect = new Rect(0, 0, fValue / fMaxValue, 1);
        float fMaxValueOnScreen = m_oEmptyBar.GetBounds().max.x;
        // Both bars are shifted left by half of the empty bar's right edge, and the empty bar sits
        // F_MARGIN further left.
        m_oFullBar.transform.localPosition = new Vector3(-fMaxValueOnScreen * 0.5f, m_oFullBar.transform.localPosition.y);
        m_oEmptyBar.transform.localPosition = new Vector3(-fMaxValueOnScreen * 0.5f - F_MARGIN, m_oEmptyBar.transform.localPosition.y);

        // Text for value
        if (m_oValueDisplay != null)
        {
            m_oValueDisplay.gameObject.SetActive(true);
            // Values are truncated to ints, so 12.9 of 20 shows as 12/20.
            m_oValueDisplay.text = ((int)fValue).ToString() + "/" + ((int)fMaxValue).ToString();
            m_oValueDisplay.transform.localPosition = new Vector3(m_oEmptyBar.GetBounds().max.x * 0.5f + 2, 0);
        }

        if (m_oIcon != null)
        {
            m_oIcon.gameObject.SetActive(true);
            // The icon is placed just left of the bar's start, offset by its own right bound.
            m_oIcon.transform.localPosition = new Vector3(-fMaxValueOnScreen * 0.5f - m_oIcon.GetBounds().max.x, m_oIcon.transform.localPosition.y);
        }
    }
}
