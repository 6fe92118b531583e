/*
 * Shows a character's mood as a sprite, a gauge with threshold lines, an integer level and a
 * tooltip text. SetCharacter sets up the gauge, draws the current value and moves the mood-changed
 * subscription to the new character. Each change event redraws the value and the tooltip until
 * OnDisable unsubscribes.
 */
using UnityEngine;
using TMPro;

public class MoodInfo : CharacterInfo
{
    public UnityEngine.UI.Image MoodImage;
    public TextMeshProUGUI m_oMoodLevel;
    public Gauge m_oGauge;

    public OverlayTargetInfo m_oMoodOverlayTargetInfo;

    override public void SetCharacter(Character oCharacter)
    {
        if (m_oCharacter != null)
        {
            // Unhook from the previous character before base.SetCharacter replaces it.
            m_oCharacter.m_oCharacterVital.m_oCallBacks.m_oMoodLevelChanged -= MoodLevelChanged;
        }

        base.SetCharacter(oCharacter);
        
        if (m_oGauge != null && MoodManager.m_sInstance != null)
        {
            // Lines for very angry, angry and happy thresholds are added on every SetCharacter
            // call.
            m_oGauge.SetInitValue(0.0f, MoodManager.m_sInstance.m_fLevelMin, MoodManager.m_sInstance.m_MaxLevel);

            m_oGauge.AddLine(MoodManager.m_sInstance.m_fVeryAngryLevelAlert, ColorManager.m_sInstance.GAUGE_LINE_WORST, 1.0f, 0.5f);
            m_oGauge.AddLine(MoodManager.m_sInstance.m_fAngryLevel, ColorManager.m_sInstance.GAUGE_LINE_BAD, 1.0f, 0.5f);
            m_oGauge.AddLine(MoodManager.m_sInstance.m_fHappyLevelBonus, ColorManager.m_sInstance.GAUGE_LINE_GOOD, 1.0f, 0.5f);
        }

        SetMoodValue(m_oCharacter.m_oCharacterVital.m_fCurrentMood);
        UpdateOverlay();
        m_oCharacter.m_oCharacterVital.m_oCallBacks.m_oMoodLevelChanged += MoodLevelChanged;
    }

    private void MoodLevelChanged()
    {
        SetMoodValue(m_oCharacter.m_oCharacterVital.m_fCurrentMood);
        UpdateOverlay();
    }

    private void SetMoodValue(float fMoodValue)
    {
        // Nothing is updated without a MoodManager, the gauge included.
        if (MoodManager.m_sInstance != null)
        {
            MoodImage.sprite = MoodManager.m_sInstance.GetMoodSprite(fMoodValue);

            if (m_oGauge != null)
            {
                m_oGauge.SetValue(fMoodValue);
                m_oGauge.m_oImageFilled.color = MoodManager.m_sInstance.GetMoodColor(fMoodValue);
            }

            if (m_oMoodLevel != null)
            {
                // The cast truncates toward zero: 42.9 shows "42" and -3.7 shows "-3".
                m_oMoodLevel.text = ((int)fMoodValue).ToString();
            }
        }
    }

    /// <summary>
    /// Fills placeholders in a localized template. Current mood goes in white at size 160. The
    /// enraged and angry thresholds get "&lt;" prefixes and the happy threshold a "&gt;" prefix,
    /// each in its gauge line color.
    /// </summary>
    public void UpdateOverlay()
    {
        if(m_oMoodOverlayTargetInfo != null && ColorManager.m_sInstance != null)
        {
            string sMoodInfo = ScriptLocalization.LOYALTY_AVERAGE;
            sMoodInfo = sMoodInfo.Replace("[AVERAGE_LOYALTY]", MonoExt.GetRichTextSize(160, MonoExt.GetRichTextColor(ColorManager.White, ((int)m_oCharacter.m_oCharacterVital.m_fCurrentMood).ToString())));
            sMoodInfo = sMoodInfo.Replace("[ENRAGED]", "< " + MonoExt.GetRichTextColor(ColorManager.m_sInstance.GAUGE_LINE_WORST, ((int)MoodManager.m_sInstance.m_fVeryAngryLevelAlert).ToString()) + " " + ScriptLocalization.LOYALTY_ENRAGED);
            sMoodInfo = sMoodInfo.Replace("[ANGRY]", "< " + MonoExt.GetRichTextColor(ColorManager.m_sInstance.GAUGE_LINE_BAD, ((int)MoodManager.m_sInstance.m_fAngryLevel).ToString()) + " " + ScriptLocalization.LOYALTY_ANGRY);
            sMoodInfo = sMoodInfo.Replace("[HAPPY]", "> " + MonoExt.GetRichTextColor(ColorManager.m_sInstance.GAUGE_LINE_GOOD, ((int)MoodManager.m_sInstance.m_fHappyLevelBonus).ToString()) + " " + ScriptLocalization.LOYALTY_HAPPY);
            // Fraction shown as a truncated percentage: 0.25 becomes "25%".
            sMoodInfo = sMoodInfo.Replace("[HAPPY_BONUS]", ((int)(MoodManager.m_sInstance.m_fHappyBonus * 100.0f)) + "%");

            // Color tokens are replaced after the placeholders, so tokens inside substituted text
            // are colored too.
            sMoodInfo = MonoExt.ReplaceColorTokenRichText(ColorManager.m_sInstance.GAUGE_LINE_WORST, sMoodInfo, "COLORDISLOYAL");
            sMoodInfo = MonoExt.ReplaceColorTokenRichText(ColorManager.m_sInstance.GAUGE_LINE_BAD, sMoodInfo, "COLORNOLOYAL");
            sMoodInfo = MonoExt.ReplaceColorTokenRichText(ColorManager.m_sInstance.GAUGE_LINE_GOOD, sMoodInfo, "COLORLOYAL");

            m_oMoodOverlayTargetInfo.SetDynamicText(sMoodInfo);
        }
    }

    public void OnDisable()
    {
        if (m_oCharacter != null)
        {
            m_oCharacter.m_oCharacterVital.m_oCallBacks.m_oMoodLevelChanged -= MoodLevelChanged;
        }
    }
}
