/*
 * Shows a monster's prestige per grid cell on a gauge whose full value is 2000, and keeps a
 * tooltip overlay text in step with it. SetCharacter takes the handler off any previous monster,
 * binds the new one, seeds the gauge, draws marker lines and subscribes to the prestige-change
 * event. Each event then pushes the value and rebuilds the overlay, and OnDisable unsubscribes.
 * The character is cast to Monster with no check, so it must be one.
 */
#region
using System;
using UnityEngine;

#endregion

public class GaugePrestige : GaugeCharacter {
    public OverlayTargetInfo m_oOverlayTargetInfo;

    public override void SetCharacter(Character oCharacter) {
        // Remove the handler from the old monster before base.SetCharacter overwrites
        // m_oCharacter, otherwise it would keep driving this gauge.
        if (m_oCharacter != null && m_oCharacter is Monster) {
            (m_oCharacter as Monster).m_oMonsterVital.m_oPrestigeLevelChanged -= LevelChanged;
        }

        base.SetCharacter(oCharacter);
        SetInitValue((m_oCharacter as Monster).m_oMonsterVital.m_fPrestigePerGridCell, 2000f);
        if (ColorManager.m_sInstance != null) {
            // The marker lines at 100, 500 and 1000 need ColorManager for their colours and are
            // skipped when it is absent.
            AddLine(100f, ColorManager.m_sInstance.GAUGE_LINE_WORST);
            AddLine(500f, ColorManager.m_sInstance.GAUGE_LINE_GOOD);
            AddLine(1000f, ColorManager.m_sInstance.GAUGE_LINE_GOOD);
        }

        (m_oCharacter as Monster).m_oMonsterVital.m_oPrestigeLevelChanged += LevelChanged;
        UpdateOverlay();
    }

    private void LevelChanged() {
        SetValue((m_oCharacter as Monster).m_oMonsterVital.m_fPrestigePerGridCell);
        UpdateOverlay();
    }

    public void UpdateOverlay() {
        if (m_oCharacter != null && ColorManager.m_sInstance != null) {
            string text = ScriptLocalization.PRESTIGE_AVERAGE;
            // The average is cast to int, so 987.6 shows as 987. It is wrapped in colour and
            // title-size rich text before it replaces the placeholder.
            text = text.Replace("[AVERAGE_PRESTIGE]", MonoExt.GetRichTextSize(OverlayTargetInfo.RichTextSize.Title, MonoExt.GetRichTextColor(ColorManager.m_sInstance.PRESTIGE_TEXT_COLOR, ((int)(m_oCharacter as Monster).m_oMonsterVital.m_fPrestigePerGridCell).ToString())));
            // Each threshold line pairs a comparison sign, the coloured threshold and its
            // localized description.
            text = text.Replace("[F_BAD_PRESTIGE]", "< " + MonoExt.GetRichTextColor(ColorManager.m_sInstance.PRESTIGE_TEXT_COLOR, Monster.F_BAD_PRESTIGE.ToString()) + " " + ScriptLocalization.MOOD_BAD_PRESTIGE_INFO);
            text = text.Replace("[F_OK_PRESTIGE]", "> " + MonoExt.GetRichTextColor(ColorManager.m_sInstance.PRESTIGE_TEXT_COLOR, Monster.F_OK_PRESTIGE.ToString()) + " " + ScriptLocalization.MOOD_OK_PRESTIGE_INFO);
            text = text.Replace("[F_GOOD_PRESTIGE]", "> " + MonoExt.GetRichTextColor(ColorManager.m_sInstance.PRESTIGE_TEXT_COLOR, Monster.F_GOOD_PRESTIGE.ToString()) + " " + ScriptLocalization.MOOD_GOOD_PRESTIGE_INFO);
            m_oOverlayTargetInfo.SetDynamicText(text);
        }
    }

    public override void OnDisable() {
        base.OnDisable();
        if (m_oCharacter != null) {
            (m_oCharacter as Monster).m_oMonsterVital.m_oPrestigeLevelChanged -= LevelChanged;
        }
    }
}
