/*
 * Shows the global suspicion level between the manager's minimum and maximum. It draws a neutral
 * line at 0 and a coloured line at the top threshold of each bonus/malus band, and shows a text
 * stating the current victim bonus or malus as a percentage. Setup happens once, in Start, and
 * only when the suspicion manager exists; OnDestroy ends the subscription. Each suspicion change
 * updates the gauge and, when the bonus/malus has changed, the text.
 */
#region

using UnityEngine;

#endregion

public class GaugeSuspicion : Gauge {
    public TMPro.TextMeshProUGUI m_oSuspicionBonusMalusOnVictimText;
    private float m_fBonusMalusNbVitimPercentage;

    private void Start() {
        if (SuspicionManager.m_sSuspicionManager != null) {
            SetInitValue(SuspicionManager.m_sSuspicionManager.m_fSuspicionLevel, SuspicionManager.m_sSuspicionManager.m_fMinSuspicion, SuspicionManager.m_sSuspicionManager.m_fMaxSuspicion);
            AddLine(0f, ColorManager.m_sInstance.GAUGE_LINE_NEUTRAL, 2.5f, 0.5f);
            foreach (SuspicionManager.SuspicionBonusMalus suspicionBonusMalus in SuspicionManager.m_sSuspicionManager.m_oSuspicionBonusMalus) {
                // The band colour follows the victim multiplier: below 0.75 is worst, 0.75 up to 1
                // is bad, and above 1 is good.
                if (suspicionBonusMalus.m_iBonusMalusNbVictims < 0.75f) {
                    AddLine(suspicionBonusMalus.m_fTopThreshold, ColorManager.m_sInstance.GAUGE_LINE_WORST, 1f, 0.5f);
                } else if (suspicionBonusMalus.m_iBonusMalusNbVictims <= 1f) {
                    AddLine(suspicionBonusMalus.m_fTopThreshold, ColorManager.m_sInstance.GAUGE_LINE_BAD, 1f, 0.5f);
                } else if (suspicionBonusMalus.m_iBonusMalusNbVictims > 1f) {
                    AddLine(suspicionBonusMalus.m_fTopThreshold, ColorManager.m_sInstance.GAUGE_LINE_GOOD, 1f, 0.5f);
                }
            }

            SuspicionManager.m_sSuspicionManager.m_oOnSuspicionChange += OnSuspicionChange;
            // A sentinel start value, so the first comparison in RefreshSuspicionOnVitims sees a
            // change and writes the text.
            m_fBonusMalusNbVitimPercentage = float.MinValue;
            OnSuspicionChange();
        }
    }

    private void OnDestroy() {
        if (SuspicionManager.m_sSuspicionManager != null) {
            SuspicionManager.m_sSuspicionManager.m_oOnSuspicionChange -= OnSuspicionChange;
        }
    }

    private void OnSuspicionChange() {
        SetValue(SuspicionManager.m_sSuspicionManager.m_fSuspicionLevel);
        RefreshSuspicionOnVitims();
    }

    private void RefreshSuspicionOnVitims() {
        // The multiplier becomes an offset: 1.25 gives 0.25, shown as +25%, and 0.8 gives -0.2,
        // shown as -20%.
        float fBonusMalus = SuspicionManager.m_sSuspicionManager.BonusMalusVictimsCurrentSuspicionLevel() - 1f;
        // The text is rebuilt only when the offset has changed and the text field is assigned.
        if (m_oSuspicionBonusMalusOnVictimText != null && m_fBonusMalusNbVitimPercentage != fBonusMalus) {
            m_fBonusMalusNbVitimPercentage = fBonusMalus;
            if (m_fBonusMalusNbVitimPercentage != 0f) {
                if (m_fBonusMalusNbVitimPercentage < 0f) {
                    m_oSuspicionBonusMalusOnVictimText.text = ColorManager.m_sInstance.SUSPICION_MALUS.GetRichTextColor(ScriptLocalization.SUSPICION_NB_VICTIMS_MALUS.Replace("[PERCENTAGE]", (Mathf.RoundToInt(m_fBonusMalusNbVitimPercentage * 100f)).ToString("+#;-#;#") + "%"));
                } else {
                    m_oSuspicionBonusMalusOnVictimText.text = ColorManager.m_sInstance.SUSPICION_BONUS.GetRichTextColor(ScriptLocalization.SUSPICION_NB_VICTIMS_BONUS.Replace("[PERCENTAGE]", (Mathf.RoundToInt(m_fBonusMalusNbVitimPercentage * 100f)).ToString("+#;-#;#") + "%"));
                }
            } else {
                // An offset of exactly zero shows the plain OK message instead of a percentage.
                m_oSuspicionBonusMalusOnVictimText.text = ColorManager.m_sInstance.SUSPICION_OK.GetRichTextColor(ScriptLocalization.SUSPICION_OK);
            }

            // This is checked only while the text is being rebuilt, so the villager-attack line is
            // appended or dropped at that point.
            if (SuspicionManager.m_sSuspicionManager.MaxSuspicionAttack()) {
                m_oSuspicionBonusMalusOnVictimText.text = m_oSuspicionBonusMalusOnVictimText.text + "\n" + ColorManager.m_sInstance.SUSPICION_OK.GetRichTextColor(ScriptLocalization.SUSPICION_VILLAGER_ATTACK);
            }
        }
    }
}
