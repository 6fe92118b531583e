/*
 * Map menu button that can fit its input zone to its sprite and that closes the parent fold screen
 * when clicked; subclasses can extend both.
 */
using UnityEngine;

public class ButtonMapMenu : MonoBehaviour
{

    public FoldScreen m_oMenuFoldScreen;
    public Object2DInputEvent m_oInput;
    public tk2dSprite m_oSprite;
    public bool m_bAutoAdjustInputZone = true;

    public virtual void OnEnable()
    {
        if( m_bAutoAdjustInputZone )
        {

            // The zone is 10% larger than the sprite bounds on each axis, e.g. a 40x20 sprite
            // gives a 44x22 zone.
            m_oInput.SetScaledWidth(m_oSprite.GetBounds().size.x * 1.1f);
            m_oInput.SetScaledHeight(m_oSprite.GetBounds().size.y * 1.1f);
            m_oInput.SetScaledAnchorPos(m_oSprite.GetBounds().center);
        }

    }

    public virtual void OnClick()
    {
        FoldScreen oFoldScreen = GetComponentInParent<FoldScreen>();
        if (oFoldScreen != null)
        {
            oFoldScreen.SwitchVisible(false, true);
        }
    }
}
