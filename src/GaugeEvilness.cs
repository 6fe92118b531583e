/*
 * Shows a monster's evilness per grid cell on a gauge whose full value is 700, and keeps a tooltip
 * overlay text in step with it. SetCharacter takes the handler off any previous monster, binds the
 * new one, seeds the gauge, draws marker lines and subscribes to the monster's evilness-change
 * event. Each event then pushes the new value and rebuilds the overlay, and OnDisable removes the
 * subscription. The bound character is cast to Monster with no check, so it must be a Monster or
 * the cast result is null and dereferencing it throws.
 */
#region
using System;
using UnityEngine;

#endregion

public class GaugeEvilness : GaugeCharacter {
    public OverlayTargetInfo m_oOverlayTargetInfo;

    public override void SetCharacter(Character oCharacter) {
        // Unsubscribe from the previous monster before base.SetCharacter replaces m_oCharacter, so
        // the old monster stops calling LevelChanged on this gauge.
        if (m_oCharacter != null && m_oCharacter is Monster) {
            (m_oCharacter as Monster).m_oMonsterVital.m_oEvilnessLevelChanged -= LevelChanged;
        }

        base.SetCharacter(oCharacter);
        SetInitValue((m_oCharacter as Monster).m_oMonsterVital.m_fEvilnessPerGridCell, 700f);
        if (ColorManager.m_sInstance != null) {
            // The marker lines at 50, 200 and 500 are drawn only when the ColorManager singleton
            // exists, because their colours come from it.
            AddLine(50f, ColorManager.m_sInstance.GAUGE_LINE_WORST);
            AddLine(200f, ColorManager.m_sInstance.GAUGE_LINE_GOOD);
            AddLine(500f, ColorManager.m_sInstance.GAUGE_LINE_GOOD);
        }

        (m_oCharacter as Monster).m_oMonsterVital.m_oEvilnessLevelChanged += LevelChanged;
        UpdateOverlay();
    }

    private void LevelChanged() {
        SetValue((m_oCharacter as Monster).m_oMonsterVital.m_fEvilnessPerGridCell);
        UpdateOverlay();
    }

    public void UpdateOverlay() {
        if (ColorManager.m_sInstance != null) {
            string text = ScriptLocalization.EVILNESS_AVERAGE;
            // Each placeholder in the localized template is replaced by a coloured value. The
            // average is cast to int, which truncates it, so 123.9 shows as 123.
            text = text.Replace("[AVERAGE_EVILNESS]", MonoExt.GetRichTextSize(OverlayTargetInfo.RichTextSize.Title, MonoExt.GetRichTextColor(ColorManager.m_sInstance.EVILNESS_TEXT_COLOR, ((int)(m_oCharacter as Monster).m_oMonsterVital.m_fEvilnessPerGridCell).ToString())));
            text = text.Replace("[F_BAD_EVILNESS]", "< " + MonoExt.GetRichTextColor(ColorManager.m_sInstance.EVILNESS_TEXT_COLOR, Monster.F_BAD_EVILNESS.ToString()) + " " + ScriptLocalization.MOOD_BAD_EVILNESS_INFO);
            text = text.Replace("[F_OK_EVILNESS]", "> " + MonoExt.GetRichTextColor(ColorManager.m_sInstance.EVILNESS_TEXT_COLOR, Monster.F_OK_EVILNESS.ToString()) + " " + ScriptLocalization.MOOD_OK_EVILNESS_INFO);
            text = text.Replace("[F_GOOD_EVILNESS]", "> " + MonoExt.GetRichTextColor(ColorManager.m_sInstance.EVILNESS_TEXT_COLOR, Monster.F_GOOD_EVILNESS.ToString()) + " " + ScriptLocalization.MOOD_GOOD_EVILNESS_INFO);
            m_oOverlayTargetInfo.SetDynamicText(text);
        }
    }

    public override void OnDisable() {
        base.OnDisable();
        if (m_oCharacter != null) {
            (m_oCharacter as Monster).m_oMonsterVital.m_oEvilnessLevelChanged -= LevelChanged;
        }
    }
}
