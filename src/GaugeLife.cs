/*
 * Shows a character's life against its full-life attribute, and mirrors the character's status
 * string in a text field. It can also scale the whole bar by how large full life is. Binding waits
 * until the map is loaded: SetCharacter either initializes at once or waits for the map-loaded
 * event, and InitValue then seeds the gauge and subscribes to life, full-life and status-text
 * changes. All three handlers are removed from the previous character and again on disable.
 */
#region

using TMPro;
using UnityEngine;
using UnityEngine.UI;

#endregion

public class GaugeLife : GaugeCharacter {
    public TextMeshProUGUI m_oStatusText;
    public bool m_bScaleOnFullLife;
    public GameObject m_oRootLifeBar;
    /// <summary>
    /// The full-life range that is mapped onto the bar scale, and the extra scale added at the top
    /// of that range.
    /// </summary>
    public float m_fMinLifeScale = 300f;
    public float m_fMaxLifeScale = 1000f;
    public float m_fLifeScale = 0.5f;

    public override void SetCharacter(Character oCharacter) {
        if (m_oCharacter != null) {
            m_oCharacter.m_oCharacterVital.m_oCallBacks.m_oLifeCallBack -= LifeCallback;
            m_oCharacter.m_oCharacterCarac.m_fFullLife.m_oOnAttributChange -= MaxLifeChange;
            m_oCharacter.m_oCharacterDisplay.m_oOnChangeStatusText -= UpdateStatusText;
        }

        base.SetCharacter(oCharacter);
        // Until the map is loaded, InitValue is put off, so no subscriptions exist until
        // OnMapLoaded runs.
        if (MapManager.m_bIsMapLoaded) {
            InitValue();
        } else {
            MapManager.m_sOnMapLoaded += OnMapLoaded;
        }
    }

    private void OnMapLoaded() {
        InitValue();
        // One-shot: the handler removes itself after the first map load.
        MapManager.m_sOnMapLoaded -= OnMapLoaded;
    }

    private void InitValue() {
        SetInitValue(m_oCharacter.m_oCharacterVital.m_fLife, m_oCharacter.m_oCharacterCarac.m_fFullLife.GetFloatValue());
        m_oCharacter.m_oCharacterVital.m_oCallBacks.m_oLifeCallBack += LifeCallback;
        m_oCharacter.m_oCharacterCarac.m_fFullLife.m_oOnAttributChange += MaxLifeChange;
        m_oCharacter.m_oCharacterDisplay.m_oOnChangeStatusText += UpdateStatusText;
        if (m_bScaleOnFullLife) {
            // Full life is clamped to the range and normalized to 0..1. With the defaults, 650
            // full life gives (650-300)/700 = 0.5, so the bar scale is 1 + 0.5*0.5 = 1.25.
            float fLifeRatio = (Mathf.Clamp(m_oCharacter.m_oCharacterCarac.m_fFullLife.GetFloatValue(), m_fMinLifeScale, m_fMaxLifeScale) - m_fMinLifeScale) / (m_fMaxLifeScale - m_fMinLifeScale);
            m_oRootLifeBar.transform.localScale = Vector3.one * (1f + m_fLifeScale * fLifeRatio);
        }
    }

    private void MaxLifeChange() {
        // A new full life resets the range, with the current life as the start value.
        SetInitValue(m_oCharacter.m_oCharacterVital.m_fLife, m_oCharacter.m_oCharacterCarac.m_fFullLife.GetFloatValue());
    }

    private void LifeCallback(float fOldLife, float fNewLife) {
        // Life at or below zero is not pushed, so the gauge keeps its last positive value.
        if (fNewLife > 0f) {
            SetValue(fNewLife);
        }
    }

    public override void SetElementVisible(bool bVisible) {
        base.SetElementVisible(bVisible);
        if (m_oStatusText != null) {
            m_oStatusText.gameObject.SetActive(bVisible);
        }
    }

    public void UpdateStatusText() {
        if (m_oStatusText != null) {
            // Cleared first, so the field stays empty when no character is bound.
            m_oStatusText.text = string.Empty;
            if (m_oCharacter != null) {
                m_oStatusText.text = m_oCharacter.m_oCharacterDisplay.m_oStatusString;
            }
        }
    }

    public void SetColor(Color oColor) {
        // Sets the base colour and the fill image colour together.
        SeBaseColor(oColor);
        m_oImageFilled.color = oColor;
    }

    public override void OnDisable() {
        base.OnDisable();
        if (m_oCharacter != null) {
            m_oCharacter.m_oCharacterVital.m_oCallBacks.m_oLifeCallBack -= LifeCallback;
            m_oCharacter.m_oCharacterCarac.m_fFullLife.m_oOnAttributChange -= MaxLifeChange;
            m_oCharacter.m_oCharacterDisplay.m_oOnChangeStatusText -= UpdateStatusText;
        }
    }
}
