/*
 * Shows a temporary modifier's m_fDuration on a gauge whose full value is the duration at binding
 * time. It follows the modifier's duration-change callback until another modifier is bound or the
 * gauge is disabled.
 */
#region

using UnityEngine;

#endregion

public class GaugeTemporaryModifier : GaugeCharacter {
    private CharacterModifierTemporary m_oTemporaryModifier;

    public void SetTemporaryModifier(CharacterModifierTemporary oTemporaryModifier) {
        if (m_oTemporaryModifier != null) {
            // Unhook the previous modifier so it no longer updates this gauge.
            m_oTemporaryModifier.m_oOnDurationChangeCallback -= TimeLeftChange;
        }

        m_oTemporaryModifier = oTemporaryModifier;
        m_oTemporaryModifier.m_oOnDurationChangeCallback += TimeLeftChange;
        // The value and the full value both start at the current duration, so the gauge starts
        // full.
        SetInitValue(m_oTemporaryModifier.m_fDuration, m_oTemporaryModifier.m_fDuration);
    }

    private void TimeLeftChange(float fTimeLeft) {
        // The callback argument is not used; the value is read from the modifier's m_fDuration.
        SetValue(m_oTemporaryModifier.m_fDuration);
    }

    public override void OnDisable() {
        base.OnDisable();
        if (m_oTemporaryModifier != null) {
            m_oTemporaryModifier.m_oOnDurationChangeCallback -= TimeLeftChange;
            // Cleared so that a later SetTemporaryModifier does not unhook it again.
            m_oTemporaryModifier = null;
        }
    }
}
