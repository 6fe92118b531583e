/*
 * Shows a character's stamina against its maximum-stamina attribute, and updates the value on each
 * stamina-change event from the bound character. The subscription moves with SetCharacter and is
 * removed on disable.
 */
#region

using UnityEngine;

#endregion

public class GaugeStamina : GaugeCharacter {
    public override void SetCharacter(Character oCharacter) {
        if (m_oCharacter != null) {
            m_oCharacter.m_oCharacterVital.m_oCallBacks.StaminaChangedCallback -= staminaCallback;
        }

        base.SetCharacter(oCharacter);
        // The maximum is read only here, so later changes to max stamina do not resize the gauge
        // until SetCharacter runs again.
        SetInitValue(m_oCharacter.m_oCharacterVital.m_fStamina, m_oCharacter.m_oCharacterCarac.m_fMaxStamina.GetFloatValue());
        m_oCharacter.m_oCharacterVital.m_oCallBacks.StaminaChangedCallback += staminaCallback;
    }

    private void staminaCallback() {
        SetValue(m_oCharacter.m_oCharacterVital.m_fStamina);
    }

    public override void OnDisable() {
        base.OnDisable();
        if (m_oCharacter != null) {
            m_oCharacter.m_oCharacterVital.m_oCallBacks.StaminaChangedCallback -= staminaCallback;
        }
    }
}
