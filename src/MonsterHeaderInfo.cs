/*
 * Shows the selected character's header: a portrait built from its current head sprite, its name,
 * its category and its status line. SetCharacter moves the status-text subscription from the
 * previous character to the new one. UpdateStatusText then keeps the label in step while the
 * component is enabled, and OnDisable drops the subscription. SetName is the single path that
 * keeps the label, the input field and the character's own name in agreement.
 */
using UnityEngine;
using TMPro;

public class MonsterHeaderInfo : CharacterInfo
{
    public TextMeshProUGUI m_oTextName;
    public TextMeshProUGUI m_oTextCat;
    public OverlayTargetInfo m_oOverlayCat;

    public TMP_InputField m_oTextInput;

    public TextMeshProUGUI m_oTextStatus;

    public UnityEngine.UI.Image m_oHeaderImage;

    override public void SetCharacter(Character oCharacter)
    {
        // Unhook from the character held before base.SetCharacter replaces it, so a stale
        // character cannot keep writing into this header.
        if (m_oCharacter != null)
        {
            m_oCharacter.m_oCharacterDisplay.m_oOnChangeStatusText -= UpdateStatusText;
        }

        base.SetCharacter(oCharacter);
        tk2dSpriteDefinition oTK2DSprite = oCharacter.m_oCharacterDisplay.m_oHead.GetCurrentSpriteDef();
        // The whole source texture becomes the sprite, pivoted at the center of the head
        // definition's untrimmed bounds.
        m_oHeaderImage.sprite = Sprite.Create(
             oTK2DSprite.sourceTexture2D,
             new Rect(0, 0, oTK2DSprite.sourceTexture2D.width, oTK2DSprite.sourceTexture2D.height),
             oTK2DSprite.GetUntrimmedBounds().center);
        SetName(oCharacter.GetName());


        // Subscribed after the unhook above, so each header holds at most one subscription; the
        // immediate call fills the label without waiting for a change.
        m_oCharacter.m_oCharacterDisplay.m_oOnChangeStatusText += UpdateStatusText;
        UpdateStatusText();

        if ((m_oTextCat != null) && (InfoManager.m_sInfoManager != null))
        {
            m_oTextCat.text = InfoManager.m_sInfoManager.GetTitle(oCharacter.m_eCharacterType);
        }

        if (m_oOverlayCat != null)
        {
            m_oOverlayCat.m_oEnumLocalize = oCharacter.m_oCharacterTypeDescription;
        }
    }

    public void UpdateName()
    {
        // Reads the label back and pushes it through SetName, copying its text into the input
        // field and the character.
        SetName(m_oTextName.text);
    }

    public void SetName(string sName)
    {
        m_oTextName.text = sName;

        if (m_oTextInput != null)
        {
            m_oTextInput.text = sName;
        }

        m_oCharacter.SetName(sName);
    }

    #region Status Message
    public void UpdateStatusText()
    {
        if (m_oTextStatus == null)
        {
            Debug.LogError("Status Text not assigned on " + gameObject.name);
            return;
        }

        // Cleared first so the label ends empty when no character is set.
        m_oTextStatus.text = string.Empty;

        if (m_oCharacter != null)
        {
            m_oTextStatus.text = m_oCharacter.m_oCharacterDisplay.m_oStatusString;
        }
    }

    void OnDisable()
    {
        if (m_oCharacter != null)
        {
            m_oCharacter.m_oCharacterDisplay.m_oOnChangeStatusText -= UpdateStatusText;
        }
    }
    #endregion
}
