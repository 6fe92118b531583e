/*
 * Shows a character's current mood on a gauge whose full value is 100, and updates it on each
 * mood-change event from the bound character. The subscription moves over with SetCharacter and is
 * removed on disable.
 */
#region

using UnityEngine;

#endregion

public class GaugeMood : GaugeCharacter {
    public override void SetCharacter(Character oCharacter) {
        // Unhook the old character first, so only the new one updates the gauge.
        if (m_oCharacter != null) {
            m_oCharacter.m_oCharacterVital.m_oCallBacks.m_oMoodLevelChanged -= MoodLevelChanged;
        }

        base.SetCharacter(oCharacter);
        SetInitValue(m_oCharacter.m_oCharacterVital.m_fCurrentMood, 100f);
        m_oCharacter.m_oCharacterVital.m_oCallBacks.m_oMoodLevelChanged += MoodLevelChanged;
    }

    private void MoodLevelChanged() {
        SetValue(m_oCharacter.m_oCharacterVital.m_fCurrentMood);
    }

    public override void OnDisable() {
        base.OnDisable();
        if (m_oCharacter != null) {
            m_oCharacter.m_oCharacterVital.m_oCallBacks.m_oMoodLevelChanged -= MoodLevelChanged;
        }
    }
}
