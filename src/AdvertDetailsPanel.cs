/*
 * Fills a details panel for the advertisement type currently viewed in the linked
 * AdvertisingPanel: title, description, the letters, newspapers and spam it needs, a virgin count,
 * and the pooled guaranteed and possible loot of the characters it attracts. Show pulls all of
 * this from AdvertisingManager and the character and body databases, then activates the panel,
 * while Hide deactivates it. CopyVictims mirrors victim icons, counts and tooltips from another
 * icon set and appends the count difference as a coloured bonus or malus.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class AdvertDetailsPanel : MonoBehaviour
{
    public TextMeshProUGUI m_oAdvertTitle;
    public TextMeshProUGUI m_oAdvertDesc;
    public CraftListGUI m_oLetter;
    public CraftListGUI m_oNewsPaper;
    public CraftListGUI m_oSpam;
    public Image[] m_oVictimIcons;
    public TextMeshProUGUI[] m_VictimNumberTexts;
    public GameObject m_oVirginIcon;
    public TextMeshProUGUI m_VirginNumberText;
    public CraftListGUI m_oBaseLoot;
    public CraftListGUI m_oPossibleLoot;
    public AdvertisingPanel m_oAdvertisingPanel;
    public GameObject m_oConfirmButton;

    public void Show()
    {
        //Title and Desc
        m_oAdvertTitle.text = AdvertisingManager.m_sInstance.GetAdverTitle(m_oAdvertisingPanel.m_oViewedAdvertisementType);
        m_oAdvertDesc.text = AdvertisingManager.m_sInstance.GetAdverDesc(m_oAdvertisingPanel.m_oViewedAdvertisementType);
        //Letter and Newspaper
        CraftList oIngredient = AdvertisingManager.m_sInstance.GetLetterAndPress(m_oAdvertisingPanel.m_oViewedAdvertisementType);

        // Only the letter count is read from the ingredient list; a new single-entry list is built
        // for display, so other entries of oIngredient never appear in this widget.
        int iNbInList = oIngredient.GetNbOnjectOnMap(ObjectOnMapType.LETTER);
        bool bDisplayCraftList = iNbInList > 0;

        // Each list section is hidden rather than shown empty when its count is zero or less.
        if (bDisplayCraftList)
        {
            m_oLetter.SetList(new CraftList(ObjectOnMapType.LETTER, iNbInList));
            m_oLetter.gameObject.SetActive(true);
        }
        else
            m_oLetter.gameObject.SetActive(false);


        iNbInList = oIngredient.GetNbOnjectOnMap(ObjectOnMapType.NEWS_PAPER_ANYONE);
        bDisplayCraftList = iNbInList > 0;

        if (bDisplayCraftList)
        {
            m_oNewsPaper.SetList(new CraftList(ObjectOnMapType.NEWS_PAPER_ANYONE, iNbInList));
            m_oNewsPaper.gameObject.SetActive(true);
        }
        else
            m_oNewsPaper.gameObject.SetActive(false);


        // Spam
        iNbInList = AdvertisingManager.m_sInstance.GetNbSpamForAdvertisement(m_oAdvertisingPanel.m_oViewedAdvertisementType);
        bDisplayCraftList = iNbInList > 0;

        if (bDisplayCraftList)
        {
            m_oSpam.SetList(new CraftList(ObjectOnMapType.SPAM, iNbInList));
            m_oSpam.gameObject.SetActive(true);
        }
        else
            m_oSpam.gameObject.SetActive(false);

        ////Victims

        //Get Victim List from AdvertisingManager
        CharacterType[] oCharacter = AdvertisingManager.m_sInstance.GetCharacterFromAdvertising(m_oAdvertisingPanel.m_oViewedAdvertisementType, true);
        int iNbVirgin = AdvertisingManager.m_sInstance.GetCharacterNbVirginFromAdvertising(m_oAdvertisingPanel.m_oViewedAdvertisementType);
        m_oVirginIcon.SetActive(iNbVirgin > 0);
        // The text is only written when the icon is shown, so a hidden icon keeps whatever count
        // it had before.
        if (iNbVirgin > 0)
        {
            m_VirginNumberText.text = iNbVirgin.ToString();
        }
        

        // Loot is pooled across every character returned, and a character type listed twice passes
        // its entries to Add twice.
        CraftList oCurrentAgregedLoot = new CraftList();
        CraftList oCurrentAgregedPossibleLoot = new CraftList();
        for (int j = 0; j < oCharacter.Length; j++)
        {
            // Each _LootAlways entry is a pair holding the count at index 0 and the object type at
            // index 1, so {2, t} adds 2 of type t.
            foreach (int[] oLoot in CharacterDataBase.Instance.Rows[oCharacter[j]]._LootAlways)
            {
                oCurrentAgregedLoot.Add((ObjectOnMapType)oLoot[1], oLoot[0]);
            }
            foreach (LootProba oLoot in CharacterDataBase.Instance.Rows[oCharacter[j]]._LootPossible)
            {
                oCurrentAgregedPossibleLoot.Add(oLoot.m_oCraftLoot);
            }
        }
        // Head and body part loot is added only to the guaranteed list, never to the possible-loot
        // list.
        for (int j = 0; j < oCharacter.Length; j++)
        {
            
            BodyPartType oHeadType = CharacterDataBase.Instance.Rows[oCharacter[j]]._HeadType;
            BodyPartType oBodyType = CharacterDataBase.Instance.Rows[oCharacter[j]]._BodyType;
            List<int[]> oLootList = BodyDataBase.Instance.Rows[oHeadType]._Loot;
            foreach (int[] oLoot in oLootList)
            {
                oCurrentAgregedLoot.Add((ObjectOnMapType)oLoot[1], oLoot[0]);
            }
            oLootList = BodyDataBase.Instance.Rows[oBodyType]._Loot;
            foreach (int[] oLoot in oLootList)
            {
                oCurrentAgregedLoot.Add((ObjectOnMapType)oLoot[1], oLoot[0]);
            }

        }
        m_oBaseLoot.SetList(oCurrentAgregedLoot, false, CraftListGUI.DisplayType.DISPLAY_TEXT | CraftListGUI.DisplayType.DISPLAY_ICON);
        m_oPossibleLoot.SetList(oCurrentAgregedPossibleLoot, false, CraftListGUI.DisplayType.DISPLAY_TEXT | CraftListGUI.DisplayType.DISPLAY_ICON);

        // The confirm button stays hidden while the viewed type is NO_ADD.
        m_oConfirmButton.SetActive(m_oAdvertisingPanel.m_oViewedAdvertisementType != AdvertisementType.NO_ADD);
        gameObject.SetActive(true);
    }
    /// <summary>
    /// Counts how many entries of oTypes equal eType, reveals the slot's parent object and writes
    /// that count under the icon.
    /// </summary>
    void addNewVictimType(CharacterType eType, CharacterType[] oTypes, int iSlotNo)
    {
        int iCount = 0;
        for (int j = 0; j < oTypes.Length; j++)
        {
            if (oTypes[j] == eType)
            {
                iCount++;
            }
        }
        Image oSprite = m_oVictimIcons[iSlotNo];
        oSprite.transform.parent.gameObject.SetActive(true);
        m_VictimNumberTexts[iSlotNo].text = iCount.ToString();

        // The sprite comes from the sprite converter's current definition, using the full source
        // texture with its pivot at the centre of the untrimmed bounds; this needs an
        // AdvertisingPanel among this object's parents.
        tk2dSpriteDefinition oSpriteDef = GetComponentInParent<AdvertisingPanel>().m_oSpriteConverter.GetCurrentSpriteDef();
        oSprite.sprite = Sprite.Create(oSpriteDef.sourceTexture2D, new Rect(0, 0, oSpriteDef.sourceTexture2D.width, oSpriteDef.sourceTexture2D.height), oSpriteDef.GetUntrimmedBounds().center);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    public void CopyVictims(Image[] oIcons, AdvertItem.VictimTypeItem[] oVictimITem)
    {
        // The loop runs over m_oVictimIcons, so oIcons and oVictimITem must be at least that long.
        for (int i = 0; i < m_oVictimIcons.Length; i++)
        {
            if (oVictimITem[i]!=null && oVictimITem[i].m_iNbWithMalus > 0)
            {

                m_oVictimIcons[i].gameObject.SetActive(true);
                m_VictimNumberTexts[i].gameObject.SetActive(true);
                m_oVictimIcons[i].sprite = oIcons[i].sprite;

                // The base number is m_iNbWithout, and the difference to m_iNbWithMalus is
                // appended; for example without 3 and with malus 1 gives "3" followed by "-2" in
                // the SUSPICION_MALUS colour.
                m_VictimNumberTexts[i].text = oVictimITem[i].m_iNbWithout.ToString();
                int iBonus = oVictimITem[i].m_iNbWithMalus - oVictimITem[i].m_iNbWithout;
                if (iBonus < 0)
                {
                    // The format "+#;-#;#" prefixes positives with "+" and negatives with "-".
                    m_VictimNumberTexts[i].text += MonoExt.GetRichTextColor(Singleton<ColorManager>.m_sInstance.SUSPICION_MALUS, iBonus.ToString("+#;-#;#"));
                }
                else if (iBonus > 0)
                {
                    m_VictimNumberTexts[i].text += MonoExt.GetRichTextColor(Singleton<ColorManager>.m_sInstance.SUSPICION_BONUS, iBonus.ToString("+#;-#;#"));
                }
                // The tooltip text is copied from the OverlayTargetInfo found under the source
                // icon's parent into the one under this icon's parent.
                OverlayTargetInfo oTooltip = m_oVictimIcons[i].transform.parent.GetComponentInChildren<OverlayTargetInfo>();
                oTooltip.SetDynamicText(oIcons[i].transform.parent.GetComponentInChildren<OverlayTargetInfo>().GetDynamicText());
            }
            else
            {
                // Slots with a null item or no victims with malus have both icon and number
                // hidden.
                m_oVictimIcons[i].gameObject.SetActive(false);
                m_VictimNumberTexts[i].gameObject.SetActive(false);
            }
        }
    }
}
