/*
 * Shows a character's fight XP within the current fight level on a gauge, with a level label and
 * an overlay text giving the level and current/max XP. SetCharacter moves both change
 * subscriptions from the previous character to the new one. It calls FightLevelChange before
 * FightXPChange, so the gauge range for the level is set before the value and text are written.
 * OnDisable removes both subscriptions.
 */
#region

using UnityEngine;

#endregion

public class GaugeFightXP : GaugeCharacter {
    public TMPro.TextMeshProUGUI m_oLevel;
    public OverlayTargetInfo m_oOverlayTargetInfo;

    public override void SetCharacter(Character oCharacter) {
        if (m_oCharacter != null) {
            m_oCharacter.m_oCharacterVital.m_oCallBacks.m_oCallFightXPChange -= FightXPChange;
            m_oCharacter.m_oCharacterVital.m_oCallBacks.m_oCallFightLevelChange -= FightLevelChange;
        }

        base.SetCharacter(oCharacter);
        FightLevelChange();
        FightXPChange();
        m_oCharacter.m_oCharacterVital.m_oCallBacks.m_oCallFightXPChange += FightXPChange;
        m_oCharacter.m_oCharacterVital.m_oCallBacks.m_oCallFightLevelChange += FightLevelChange;
    }

    private void FightXPChange() {
        SetValue(m_oCharacter.m_oCharacterVital.m_fAttackXPForCurrentLevel);
        // The XP values are concatenated as raw floats, so the overlay reads, for example, 35/100.
        m_oOverlayTargetInfo.SetDynamicText(ScriptLocalization.FIGHT_LEVEL_XP_DESC.Replace("[FIGHT_LEVEL]", m_oCharacter.m_oCharacterVital.m_iCurrentAttackLevel.ToString()).Replace("[FIGHT_XP]", m_oCharacter.m_oCharacterVital.m_fAttackXPForCurrentLevel + "/" + m_oCharacter.m_oCharacterVital.m_fAttackMaxXPForCurrentLevel));
    }

    private void FightLevelChange() {
        // A level change resets the gauge range, with the current XP as the start value and the XP
        // needed for this level as the maximum.
        SetInitValue(m_oCharacter.m_oCharacterVital.m_fAttackXPForCurrentLevel, m_oCharacter.m_oCharacterVital.m_fAttackMaxXPForCurrentLevel);
        if (m_oLevel != null) {
            m_oLevel.text = ScriptLocalization.FIGHT_LEVEL.Replace("[FIGHT_LEVEL]", m_oCharacter.m_oCharacterVital.m_iCurrentAttackLevel.ToString());
        }
    }

    public override void OnDisable() {
        base.OnDisable();
        if (m_oCharacter != null) {
            m_oCharacter.m_oCharacterVital.m_oCallBacks.m_oCallFightXPChange -= FightXPChange;
            m_oCharacter.m_oCharacterVital.m_oCallBacks.m_oCallFightLevelChange -= FightLevelChange;
        }
    }
}
