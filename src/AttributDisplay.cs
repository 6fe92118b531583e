/*
 * Displays one attribute's name and value in a point-distribution list and redraws whenever the
 * attribute raises its change event. SetAttribut moves the subscription to the new attribute.
 * SetEditPointPanel turns on distribution mode so the point buttons can show, and OnDisable turns
 * that mode off and unsubscribes. OnValid applies the pending points to both the attribute and the
 * character.
 */
using UnityEngine;
using System;
using TMPro;

public class AttributDisplay : FightXPPointItem
{
    public TextMeshProUGUI m_oText;
    public TextMeshProUGUI m_oPoint;
    public Color m_oAttributColor;
    public Color m_oAttributColorBoost;

    protected SimpleAttribut m_oAttribut;

    /// <summary>
    /// Quand on monte le niveau et repart la boite de dialogue de point, était on en attribution/distribution de point
    /// </summary>
    public bool m_bPointDistribute;

    public override void OnDisable()
    {
        base.OnDisable();
        m_bPointDistribute = false;
        if (m_oAttribut != null)
        {
            m_oAttribut.m_oOnAttributChange -= UpdateAttribute;
        }
    }

    public void SetAttribut(SimpleAttribut oAttribut, Character oCharacter)
    {
        // Unsubscribe from the previous attribute first, so a reused display never reacts to two
        // attributes at once.
        if (m_oAttribut != null)
        {
            m_oAttribut.m_oOnAttributChange -= UpdateAttribute;
        }
        m_oAttribut = oAttribut;
        m_oAttribut.m_oOnAttributChange += UpdateAttribute;
        SetCharacter(oCharacter);
        GetComponentInChildren<OverlayTargetInfo>().SetDynamicText(oAttribut.GetDescription());
    }

    public override void SetEditPointPanel(FightXPPointPanel oFightXPPointPanel)
    {
        base.SetEditPointPanel(oFightXPPointPanel);
        m_bPointDistribute = true;
        RefreshButtonActive();
    }

    private void UpdateAttribute()
    {
        RefreshDisplayOnPointChange();
    }

    public override void RefreshDisplayOnPointChange()
    {
        Color oColor = m_oAttributColor;
        // Alpha rises with how full the attribute is: a fraction of 0 gives 0.6, 0.5 gives 0.8,
        // and 1 gives fully opaque.
        oColor.a = Mathf.Lerp(0.6f, 1f, m_oAttribut.GetValueFractionOnMax());
        m_oText.text = String.Format("{0}", m_oAttribut.GetName());
        // The shown value includes pending points that are not yet validated, e.g. a value of 5
        // with 2 pending shows 7.
        m_oPoint.text = String.Format("<color=#{0}>{1}</color>", MonoExt.ColorToHex((Color32)oColor), m_oAttribut.GetIntValue() + m_iNbPointDistribut);


        RefreshButtonActive();
    }

    public override void RefreshButtonActive()
    {

        // Outside distribution mode the buttons stay hidden, whatever the pending points are.
        if (m_bPointDistribute == false)
        {
            HideButton();
        }
        else
        {
            base.RefreshButtonActive();
        }
    }


    public override void OnValid()
    {
        m_oAttribut.AddValue(m_iNbPointDistribut);
        m_oCharacter.AddXPointDistributToAttribut( m_oAttribut, m_iNbPointDistribut);
    }
}
