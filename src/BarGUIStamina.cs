/*
 * Stamina bar for a character. It reads current and max stamina and redraws through UpdateBar,
 * which is subscribed directly as the stamina-changed delegate.
 */
using UnityEngine;

public class BarGUIStamina : BarGUI
{

    private Character m_oCharacter;

    void OnEnable()
    {
        if (m_oCharacter != null)
        {
            // Each new delegate wraps the same method on this instance, so the removal matches the
            // earlier subscription; removing first avoids a duplicate.
            m_oCharacter.m_oCharacterVital.m_oCallBacks.StaminaChangedCallback -= new Character.CharacterVital.StaminaChanged(UpdateBar);
            UpdateBar();
            m_oCharacter.m_oCharacterVital.m_oCallBacks.StaminaChangedCallback += new Character.CharacterVital.StaminaChanged(UpdateBar);
        }
    }

    void OnDisable()
    {
        if (m_oCharacter != null)
        {
            m_oCharacter.m_oCharacterVital.m_oCallBacks.StaminaChangedCallback -= new Character.CharacterVital.StaminaChanged(UpdateBar);
        }
    }

    public void SetCharacter(Character oCharacter)
    {

        if (m_oCharacter != null)
        {
            m_oCharacter.m_oCharacterVital.m_oCallBacks.StaminaChangedCallback -= new Character.CharacterVital.StaminaChanged(UpdateBar);
        }
        // The character comes from the parent transform, not from the argument.
        m_oCharacter = transform.parent.GetComponent<Character>();
        // Draw once now rather than waiting for the next stamina change.
        UpdateBar();
        m_oCharacter.m_oCharacterVital.m_oCallBacks.StaminaChangedCallback += new Character.CharacterVital.StaminaChanged(UpdateBar);
    }

    /// <summary>
    /// Valeur courante
    /// </summary>
    public override float GetValue()
    {
        return m_oCharacter.m_oCharacterVital.m_fStamina;
    }

    /// <summary>
    /// Valeur max
    /// </summary>
    public override float GetMaxValue()
    {
        return m_oCharacter.m_oCharacterCarac.m_fMaxStamina.GetFloatValue();
    }
}
