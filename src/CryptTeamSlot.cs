/*
 * Shows the Evilium price of a new team slot and buys one when the player has enough, then
 * refreshes the price for the next purchase.
 */
using UnityEngine;

[AddComponentMenu("KOTH/Crypt/CryptTeamSlot")]
public class CryptTeamSlot : MonoBehaviour
{
    public CraftListGUI			m_oCraflistUI;
    public MonsterGUIList       m_oMonsterGUIList;

    void OnEnable()
    {
        UpdateSlotPrice();
    }

    void UpdateSlotPrice()
    {
        CraftList oCraftListPrice = CryptManager.m_sInstance.GetNewSlotCost();

        m_oCraflistUI.SetList(oCraftListPrice, true);
    }

    void OnBuySlot()
    {
        CraftList oCraftListPrice = CryptManager.m_sInstance.GetNewSlotCost();

        // If the stored Evilium falls short, nothing is paid or unlocked.
        if(RulesManager.m_sInstance.m_iNbEvilium >= oCraftListPrice.GetNbOnjectOnMap(ObjectOnMapType.EVILIUM))
        {
            RulesManager.m_sInstance.m_iNbEvilium -= oCraftListPrice.GetNbOnjectOnMap(ObjectOnMapType.EVILIUM);

            CryptManager.m_sInstance.UnlockNewSlot();

            UpdateSlotPrice();
        }
    }
}
