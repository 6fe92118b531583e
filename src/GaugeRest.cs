/*
 * Shows a character's m_fNeedDaySleep value on a gauge whose full value is 48, with a marker line
 * at 0, and updates it on each sleep-level event from the bound character. The subscription moves
 * with SetCharacter and ends on disable.
 */
#region

using UnityEngine;

#endregion

public class GaugeRest : GaugeCharacter {
    public override void SetCharacter(Character oCharacter) {
        if (m_oCharacter != null) {
            // Unhook the previous character before rebinding.
            m_oCharacter.m_oCharacterVital.m_oCallBacks.m_oSleepLevelChanged -= RestLevelChanged;
        }

        base.SetCharacter(oCharacter);
        SetInitValue(m_oCharacter.m_oCharacterVital.m_fNeedDaySleep, 48f);
        if (ColorManager.m_sInstance != null) {
            AddLine(0f, ColorManager.m_sInstance.GAUGE_LINE_WORST);
        }

        m_oCharacter.m_oCharacterVital.m_oCallBacks.m_oSleepLevelChanged += RestLevelChanged;
    }

    private void RestLevelChanged() {
        SetValue(m_oCharacter.m_oCharacterVital.m_fNeedDaySleep);
    }

    public override void OnDisable() {
        base.OnDisable();
        if (m_oCharacter != null) {
            m_oCharacter.m_oCharacterVital.m_oCallBacks.m_oSleepLevelChanged -= RestLevelChanged;
        }
    }
}
