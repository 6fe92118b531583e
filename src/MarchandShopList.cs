/*
 * Builds the shop's scrolling list from m_oDataList, giving each data entry a pooled
 * MarchandShopItem linked back to this list. It keeps m_oCraftListTotal, the combined price of
 * every selected quantity, and shows it in the description panel's price widget. RefreshList
 * rebuilds everything from the data, OnQuantitySelectedChange recomputes the total after a count
 * changes, and DisplaySelect highlights one item.
 */
using System.Collections.Generic;
using UnityEngine;

public class MarchandShopList : MonoBehaviour  {

    public GameListView                         m_oItemList;
    public PoolManager                          m_oPoolItem;
    public List<MarchandShopItemData>           m_oDataList     = new List<MarchandShopItemData>();
    public List<MarchandShopItem>               m_oMarchandShopItemList = new List<MarchandShopItem>();
    public MarchandShopItemDesc                 m_oMarchandShopItemDesc;

    [HideInInspector]
    public CraftList                            m_oCraftListTotal = new CraftList();

    /// <summary>
    /// Passed to the price widget as its afford-check flag; nothing here changes it.
    /// </summary>
    private bool                                    m_bCheckAfford = true;


    void    OnDisable()
    {
        // When the GameObject is deactivated, enabled is still true and the list view keeps its
        // items; they are removed only when this component itself was disabled.
        Reset(!enabled);
    }

    void    Reset (bool bRemoveItemGameListView)
    {
        if (bRemoveItemGameListView)
            m_oItemList.RemoveAllItem();
        m_oPoolItem.FreeAll();
        m_oCraftListTotal.Clear();
        m_oMarchandShopItemList.Clear();
    }

    public void RefreshList()
    {
        // The pool is initialised before Reset frees its objects.
        m_oPoolItem.InitPool();
        Reset(true);
        // An empty total is shown until a quantity is selected.
        m_oMarchandShopItemDesc.m_oTotalPrice.SetList(m_oCraftListTotal, m_bCheckAfford, CraftListGUI.DisplayType.HORIZONTAL_RIGHT_ALIGN);
        foreach (MarchandShopItemData oMarchandShopItemData in m_oDataList)
        {
            GameObject oNewItem             = null;
            oNewItem                        = m_oPoolItem.GetFreeGameObject();
            MarchandShopItem oMarchandShopItem = oNewItem.GetComponent<MarchandShopItem>();
            oMarchandShopItem.SetData(oMarchandShopItemData);
            // The back link lets the description panel's SetCount reach OnQuantitySelectedChange.
            oMarchandShopItem.SetShopList(this);
            m_oMarchandShopItemList.Add(oMarchandShopItem);

            m_oItemList.AddITem(oNewItem);
        }

        m_oItemList.ResetScrollBegin();

    }


    public void OnQuantitySelectedChange()
    {
        m_oCraftListTotal.Clear();
        foreach (MarchandShopItem oMarchandShopItem in m_oMarchandShopItemList)
        {
            // Each selected entry adds price times count; a price of 3 gold with 4 selected adds
            // 12 gold.
            if (oMarchandShopItem.m_oMarchandShopItemData.m_iCountSelected > 0)
            {
                CraftList oCraftTotal = new CraftList();
                oMarchandShopItem.m_oMarchandShopItemData.m_oPrice.CopyCostTo(oCraftTotal);
                oCraftTotal.MultObjectOnMapType(oMarchandShopItem.m_oMarchandShopItemData.m_iCountSelected);
                m_oCraftListTotal.Add(oCraftTotal);
            }
        }
        // The recomputed total uses TOP_ALIGN in addition to the right alignment used at refresh.
        m_oMarchandShopItemDesc.m_oTotalPrice.SetList(m_oCraftListTotal, m_bCheckAfford, CraftListGUI.DisplayType.HORIZONTAL_RIGHT_ALIGN | CraftListGUI.DisplayType.TOP_ALIGN);
    }

    public void DisplaySelect(MarchandShopItem oMarchandShopItemSelect)
    {
        // Each item is told whether it is the selected one, so only that item shows the highlight.
        foreach (MarchandShopItem oMarchandShopItem in m_oMarchandShopItemList)
            oMarchandShopItem.DisplaySelect(oMarchandShopItem == oMarchandShopItemSelect);
    }
}
