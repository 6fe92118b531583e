/*
 * Fills a monster card: the localised type description, the type title, and a head image built
 * from the character's current head sprite. The title and head image fields are optional and are
 * skipped when unset.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class MonsterCaracteristicInfo : CharacterInfo
{
    public TextMeshProUGUI    	m_oMonsterType;
    public bool                 m_bIsCard;
    public TextMeshProUGUI      m_oMonsterTypeName;
    public UnityEngine.UI.Image             m_oHeadImage;

    public void             UpdateMonsterType()
    {
        // Shows the localised text for the character's type description term.
        m_oMonsterType.text = (ScriptLocalization.GeTerm(m_oCharacter.m_oCharacterTypeDescription));
    }

    public override void    SetCharacter(Character oCharacter)
    {
        base.SetCharacter(oCharacter);
        if (m_oMonsterTypeName != null)
            m_oMonsterTypeName.text = InfoManager.m_sInfoManager.GetTitle(oCharacter.m_eCharacterType);
        if (m_oHeadImage != null)
        {
            tk2dSpriteDefinition oSpriteDef = oCharacter.m_oCharacterDisplay.m_oHead.GetCurrentSpriteDef();
            // The sprite covers the whole source texture of the head's current frame, with the
            // centre of the untrimmed bounds passed as pivot.
            m_oHeadImage.sprite = Sprite.Create(oSpriteDef.sourceTexture2D, new Rect(0, 0, oSpriteDef.sourceTexture2D.width, oSpriteDef.sourceTexture2D.height), oSpriteDef.GetUntrimmedBounds().center);
        }
        UpdateMonsterType();
    }

}
