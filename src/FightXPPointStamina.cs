/*
 * Point entry that raises maximum stamina by XP_FIGHT_STAMINA_PER_POINT for each point. The
 * display previews the result before OK: with a max stamina of 50, 5 per point and 3 points, it
 * shows 65. OnValid then adds the same amount and records the points in m_iNbXPPointToMaxStamina.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class FightXPPointStamina : FightXPPointItem
{
    public TextMeshProUGUI m_oStaminaPoint;
    public TextMeshProUGUI m_oAssignPoint;
    public OverlayTargetInfo m_oOverlayTargetInfo;

    private void OnEnable()
    {
        // The per-point value is cast to int, so a fractional setting is truncated both in this
        // text and in the gain.
        m_oOverlayTargetInfo.SetDynamicText(ScriptLocalization.FIGHT_LEVEL_UP_STAMINA_DESC.Replace("[POINT]", ((int)GamePlayDataBase.Instance.XP_FIGHT_STAMINA_PER_POINT._ValueF).ToString()));
    }

    public override void RefreshDisplayOnPointChange()
    {
        base.RefreshDisplayOnPointChange();
        m_oStaminaPoint.text = string.Format("{0}", (int)m_oCharacter.m_oCharacterCarac.m_fMaxStamina.GetFloatValue() + m_iNbPointDistribut * (int)GamePlayDataBase.Instance.XP_FIGHT_STAMINA_PER_POINT._ValueF);
        m_oAssignPoint.text = "" + m_iNbPointDistribut;
    }

    public override void OnValid()
    {
        m_oCharacter.m_oCharacterVital.m_iNbXPPointToMaxStamina += m_iNbPointDistribut;
        m_oCharacter.m_oCharacterCarac.m_fMaxStamina.AddValue(m_iNbPointDistribut * (int)GamePlayDataBase.Instance.XP_FIGHT_STAMINA_PER_POINT._ValueF);
    }
}
