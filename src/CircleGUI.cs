/*
 * Draws a colored ring under a character, with an attack icon, an optional progression arc and a
 * pulsing scale while selected. SetCharacter hooks the character's life callback so the ring is
 * redrawn on life changes; the hook is removed on disable or when another character is set.
 */
using UnityEngine;
using UnityEngine.UI;

public class CircleGUI : MonoBehaviour {
    private Character m_oCharacter;
    public DrawCircle m_oDrawCircle;
    public Image m_oAttack;
    private Color m_oColor;
    public DrawCircle m_oProgressionCircle;
    private bool m_bSelected;

    /// <summary>
    /// Created once on first enable and reused: scales from 1 to 1.4 over 0.5, ping-pong.
    /// </summary>
    private SimpleTween<float> oSelectAnimate;

    private void OnEnable()
    {
        m_bSelected = false;
        UpdateVisibility();

        if (oSelectAnimate == null)
        {
            oSelectAnimate = new SimpleTween<float>(this, SelectAnimation, SimpleTweenType.EASE_INOUT_CUBIC, 1f, 1.4f, 0.5f);
            oSelectAnimate.SetLoop(LoopType.PING_PONG, -1);
        }
    }

    /// <summary>
    /// Unhooks life updates and hides the attack icon and progression arc.
    /// </summary>
    private void OnDisable()
    {
        if (m_oCharacter != null)
        {
            m_oCharacter.m_oCharacterVital.m_oCallBacks.m_oLifeCallBack -= LifeCallback;
        }

        m_oAttack.gameObject.SetActive(false);
        HideProgression();        
    }

    public void SetCharacter(Character oCharacter)
    {
        if(m_oCharacter != null)
        {
            m_oCharacter.m_oCharacterVital.m_oCallBacks.m_oLifeCallBack -= LifeCallback;
        }

        m_oCharacter = oCharacter;
        m_oCharacter.m_oCharacterVital.m_oCallBacks.m_oLifeCallBack += LifeCallback;
        UpdateVisibility();
        UpdateCircle();
    }

    private void LifeCallback(float fOldLife, float fNewLife)
    {
        UpdateCircle();
        UpdateVisibility();
    }


    /// <summary>
    /// Fixed arc from 40 to 320 degrees, leaving an 80 degree gap. It writes back m_oColor, so any
    /// life change restores the alpha set by SetColor.
    /// </summary>
    private void UpdateCircle()
    {
        m_oDrawCircle.m_fStartAngle = 40f;
        m_oDrawCircle.m_fEndAngle = 320f;
        m_oDrawCircle.m_fThickness = 1f;
        m_oDrawCircle.m_oColor = m_oColor;
        m_oDrawCircle.Refresh();
    }

    public void SetColor(Color oColor)
    {
        // Alpha is forced to 0.9 whatever the input.
        oColor.a = 0.9f;
        m_oColor = oColor;
        m_oDrawCircle.m_oColor = m_oColor;
        m_oAttack.color = m_oColor;
        m_oDrawCircle.Refresh();
    }

    /// <summary>
    /// Full opacity when attacking or not controlled, half otherwise.
    /// </summary>
    public void SetAttackMode(bool bAttack, bool bInControlled)
    {
        m_oAttack.gameObject.SetActive(bAttack);

        if (bAttack || !bInControlled)
        {
            m_oDrawCircle.m_oColor.a = 1f;
        }
        else
        {
            m_oDrawCircle.m_oColor.a = 0.5f;
        }
        m_oDrawCircle.Refresh();
    }

    public void ShowProgression()
    {
        m_oProgressionCircle.gameObject.SetActive(true);
    }

    public void HideProgression()
    {
        m_oProgressionCircle.gameObject.SetActive(false);
    }

    /// <summary>
    /// The arc runs from 180 degrees; a progression of 0.25 gives 180 to 270.
    /// </summary>
    public void SetProgression(float fProgression)
    {
        m_oProgressionCircle.m_fStartAngle = 180f;
        m_oProgressionCircle.m_fEndAngle = 180f + 360f*fProgression;
        m_oProgressionCircle.Refresh();
    }

    private void UpdateVisibility()
    {
        m_oDrawCircle.gameObject.SetActive(true);
    }

    public void OnSelect()
    {
        m_bSelected = true;
        UpdateVisibility();

        oSelectAnimate.StartTimeScaleIndependant();
    }

    /// <summary>
    /// Scale is reset to 1 so the ring doesn't keep the size the pulse last set.
    /// </summary>
    public void OnUnSelect()
    {
        m_bSelected = false;
        UpdateVisibility();

        oSelectAnimate.StopTween();
        m_oDrawCircle.transform.localScale = Vector3.one;
    }

    public void SelectAnimation(float fValue)
    {
        m_oDrawCircle.transform.localScale = Vector3.one * fValue;
    }


}
