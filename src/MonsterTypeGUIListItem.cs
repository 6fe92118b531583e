/*
 * One clickable entry in a list of character types: it shows the type's head picture, its title, a
 * selected marker and a locked overlay. A SetMonsterType overload records the owner, either a
 * CryptLevel or a CryptJobOffer, and all overloads meet in the single-argument version that builds
 * the display. Clicks are sent back to whichever owner was recorded.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class MonsterTypeGUIListItem : MonoBehaviour
{
    public CharacterType m_oMonsterType;
    private CryptLevel m_oCryptLevel;
    private CryptJobOffer m_oCryptJobOffer;

    public Image m_oHeadImage;
    public TextMeshProUGUI m_oTypeName;
    public GameObject m_oSelected;
    public GameObject m_oLocked;

    /// <summary>
    /// Each enable starts in the locked, unselected state until SetMonsterType refreshes the lock.
    /// </summary>
    void OnEnable()
    {
        if (m_oLocked != null)
        {
            m_oLocked.SetActive(true);
        }

        m_oSelected.SetActive(false);
    }

    /// <summary>
    /// The owner fields are never cleared, so calling both overloads on one item leaves both set;
    /// the CryptLevel then wins in RefreshIsUnlocked and OnClick.
    /// </summary>
    public void SetMonsterType(CharacterType oMonsterType, CryptLevel oCryptLevel)
    {
        m_oCryptLevel = oCryptLevel;

        SetMonsterType(oMonsterType);
    }

    public void SetMonsterType(CharacterType oMonsterType, CryptJobOffer oCryptJobOffer)
    {
        m_oCryptJobOffer = oCryptJobOffer;

        SetMonsterType(oMonsterType);
    }

    public void SetMonsterType(CharacterType oMonsterType)
    {
        m_oMonsterType = oMonsterType;
        // The head sprite comes from a temporary character obtained from CharacterSpawn, which is
        // deactivated again once its head has been read.
        Character oMonster = CharacterSpawn.m_sCharacterSpawn.GetTempCharacter(oMonsterType);

        tk2dSpriteDefinition oSpriteDef = oMonster.m_oCharacterDisplay.m_oHead.GetCurrentSpriteDef();
        // The whole source texture becomes the sprite rect, and its pivot comes from the untrimmed
        // bounds centre of the head's current frame.
        m_oHeadImage.sprite = Sprite.Create(oSpriteDef.sourceTexture2D,
            new Rect(0f, 0f, oSpriteDef.sourceTexture2D.width, oSpriteDef.sourceTexture2D.height),
            oSpriteDef.GetUntrimmedBounds().center);

        oMonster.gameObject.SetActive(false);

        if( m_oTypeName != null)
        {
            m_oTypeName.text= InfoManager.m_sInfoManager.GetTitle(oMonsterType);
        }

        RefreshIsUnlocked();
    }

    public void SetSelected(bool bSelected)
    {
        m_oSelected.SetActive(bSelected);
    }

    /// <summary>
    /// Only a CryptLevel owner can show the lock, based on CryptManager's unlock state; items owned
    /// by a job offer, or with no owner, are always shown unlocked.
    /// </summary>
    public void RefreshIsUnlocked()
    {
        if (m_oCryptLevel != null)
        {
            m_oLocked.SetActive(!CryptManager.m_sInstance.IsUnlock(m_oMonsterType));
        }
        else
        {
            m_oLocked.SetActive(false);
        }
    }

    /// <summary>
    /// With neither owner set, a click does nothing.
    /// </summary>
    private void OnClick()
    {
        if (m_oCryptLevel != null)
            m_oCryptLevel.SelectMonsterType(m_oMonsterType);
        else if (m_oCryptJobOffer != null)
            m_oCryptJobOffer.SelectMonsterType(m_oMonsterType);
    }
}
