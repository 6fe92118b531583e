/*
 * Opens either a monster-buying panel or an item shop for a merchant and shows the skin for that
 * merchant's type, hiding every other skin. Clear hides all skins and empties both panels.
 */
using UnityEngine;
using System.Collections.Generic;

public class ShopManager : Singleton<ShopManager> {
    public MarchandShop m_oMarchandShop;
    public ChooseCharacterPanel m_oChooseCharacterPanel;

    public GameObject[] m_oMarchandSkin;

    public float m_fItemDiscount;

    public void SetMonsterMarchand(List<Character> m_oCharacterListBuy, ObjectOnMapMarchand oMarchand)
    {
        MarchandDataRow Arow = MarchandDataBase.Instance.Rows[oMarchand.m_eMarchandType];

        m_oChooseCharacterPanel.ShowBuyExtraTeam(m_oCharacterListBuy, oMarchand);

        SetSkin(oMarchand.m_eMarchandType);
    }

    public void SetItemMarchand(int iSeed, ObjectOnMapMarchand oMarchand, bool bResetItemList)
    {
        m_oMarchandShop.SowMarchand(oMarchand, iSeed, bResetItemList);

        SetSkin(oMarchand.m_eMarchandType);
    }

    public void Clear(bool bHardClean)
    {
        ClearSkin();
        m_oMarchandShop.ClearList();
        m_oChooseCharacterPanel.ClearCharacterNotChoosen(bHardClean);
    }

    public void ClearSkin()
    {
        foreach (GameObject oGameObject in m_oMarchandSkin)
        {
            if (oGameObject != null)
                oGameObject.SetActive(false);
        }
    }

    public void SetSkin(MarchandType oMarchandType)
    {
        ClearSkin();

        // The enum value is used as the index, so the array order must follow MarchandType. That
        // entry must be non-null here, while ClearSkin skips nulls.
        m_oMarchandSkin[(int)oMarchandType].SetActive(true);
    }
}
