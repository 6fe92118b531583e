/*
 * Merchant window with a buy tab and a sell tab that share one display list. SowMarchand seeds
 * Random and builds the merchant's stock from its data row, then shows the window. Show rebuilds
 * the sell list from the inventory. Buy and Sell move goods and prices, and sold items can join
 * the stock. Only the stock list is saved and loaded through ISaveLoad.
 */
using UnityEngine;
using System.Collections.Generic;
using TMPro;
using Newtonsoft.Json.Linq;

public class MarchandShop : InGamePanel , ISaveLoad
{
    /// <summary>
    /// Both tabs use this one display list; its m_oDataList is swapped between the buying and
    /// selling lists.
    /// </summary>
    public MarchandShopList m_oGoodsDisplayList;
    

    /// <summary>
    /// Merchant stock. It survives between openings, is extended by Sell, and is the only list
    /// saved.
    /// </summary>
    private List<MarchandShopItemData> m_oItemBuyingDataList = new List<MarchandShopItemData>();

    /// <summary>
    /// Rebuilt from the inventory on every Show and after every Buy.
    /// </summary>
    private List<MarchandShopItemData> m_oSellingDataList = new List<MarchandShopItemData>();

    /// <summary>
    /// May be null; GetDropGoodPos then uses the camera position and Hide skips the sound.
    /// </summary>
    private ObjectOnMapMarchand m_oObjectOnMapMarchand;

    private MarchandDataRow m_oMarchandDataRow;

    private int m_iSeed;

    public MarchandType m_eMarchandType;

    public MarchandShopItemDesc m_oMarchandShopItemDesc;

    public GameObject[] m_oObjectShowOnBuy;
    public GameObject[] m_oObjectShowOnSell;

    public GameObject m_oSales;

    /// <summary>
    /// Stock is rebuilt only when bResetList is true; otherwise the existing or loaded list is
    /// kept. The sales banner shows only for item and food merchants while a discount above zero is
    /// active.
    /// </summary>
    public void SowMarchand(ObjectOnMapMarchand oMarchand, int iRandomseed , bool bResetList)
    {
        m_oObjectOnMapMarchand = oMarchand;
        m_eMarchandType = oMarchand.m_eMarchandType;                

        m_oMarchandDataRow = MarchandDataBase.Instance.Rows[m_eMarchandType];

        // Seeding Unity's shared Random makes the rare-item and victim draws below repeat for the
        // same seed.
        Random.InitState(iRandomseed);

        if(bResetList)
        {
            m_oItemBuyingDataList = GetItemBuyingList();
        }

        m_oGoodsDisplayList.m_oDataList = m_oItemBuyingDataList;

        
        if(ShopManager.m_sInstance.m_fItemDiscount > 0)
        {
            if(m_eMarchandType == MarchandType.ITEM_MARCHAND || m_eMarchandType == MarchandType.MARCHAND_FOOD)
            {
                m_oSales.SetActive(true);
                // The discount is passed negated to the percentage formatter.
                m_oSales.GetComponent<TextMeshProUGUI>().text = ScriptLocalization.GAME_EVENT_SALES_TITLE + " " + MonoExt.GetTextPercentage(-ShopManager.m_sInstance.m_fItemDiscount);
            }
            else
            {
                m_oSales.SetActive(false); 
            }
        }
        else
        {
            m_oSales.SetActive(false); 
        }

        


        Show();
    }

    /// <summary>
    /// Each entry is cleaned, which frees its icon, before both lists are emptied.
    /// </summary>
    public void ClearList()
    {
        Clear(m_oSellingDataList);
        Clear(m_oItemBuyingDataList);
    }

    private void Clear(List<MarchandShopItemData> oDataList)
    {
        foreach(MarchandShopItemData oData in oDataList)
        {
            oData.Clean();   
        }
        oDataList.Clear();
    }    

    /// <summary>
    /// The sell list is refreshed from the inventory before the buy tab is selected as the default.
    /// </summary>
    public override void Show()
    {
        base.Show();
        
        m_oSellingDataList = GetSellingList();

        OnSelectBuyItemTab();

    }

    /// <summary>
    /// Clears the shop skin and resumes the merchant's sound when a merchant is set.
    /// </summary>
    public override void Hide()
    {
        base.Hide();
        ShopManager.m_sInstance.ClearSkin();
        
        if(m_oObjectOnMapMarchand!= null)
        {
            m_oObjectOnMapMarchand.UnPauseSound();
        }
    }

    public override void OnDisable()
    {
        base.OnDisable();

    }

    private List<MarchandShopItemData> GetItemBuyingList()
    {
        return(GetItemBuyingList(0 , 0));
    }



    /// <summary>
    /// Fixed items come first, then _NbRareItem random draws from the rare list. A draw of a type
    /// already taken is skipped, so draws A, B, A with _NbRareItem = 3 give two rare items. Then
    /// one victim is drawn, and NO_CHARACTER adds none.
    /// </summary>
    private List<MarchandShopItemData> GetItemBuyingList(float fItemDiscount, float fMonsterDiscount)
    {
        List<MarchandShopItemData> oList = new List<MarchandShopItemData>();

        foreach (Pair<int , ObjectOnMapType> oPair in m_oMarchandDataRow._ItemSelling)
        {

            oList.Add(new MarchandShopItemDataObject(oPair.Second,oPair.First ,GetPrice(oPair.Second)));            
            
        }

        HashSet<ObjectOnMapType> oSetRareObjects = new HashSet<ObjectOnMapType>();
        
        for(int iCount = 0; iCount < m_oMarchandDataRow._NbRareItem; iCount++)
        {
            // Range with int bounds excludes the upper value, so every index is valid. The rare
            // list must be non-empty whenever _NbRareItem is above zero.
            Pair<int, ObjectOnMapType> oRareItem = m_oMarchandDataRow._RareItemSelling[UnityEngine.Random.Range(0, m_oMarchandDataRow._RareItemSelling.Count)];
            if (!oSetRareObjects.Contains(oRareItem.Second))
            {
                oList.Add(new MarchandShopItemDataObject(oRareItem.Second, oRareItem.First, GetPrice(oRareItem.Second)));
                oSetRareObjects.Add(oRareItem.Second);
            }
        }

        // _VictimSold must hold at least one entry, even if it is only NO_CHARACTER.
        CharacterType eCharType = m_oMarchandDataRow._VictimSold[UnityEngine.Random.Range(0,m_oMarchandDataRow._VictimSold.Count)];
        if(eCharType != CharacterType.NO_CHARACTER)
        {
            oList.Add(new MarchandShopItemDataCharacterVictim(eCharType , 1 , GetPrice(eCharType)));
        }

        return (oList);    
    }


    /// <summary>
    /// Lists sellable inventory types the merchant takes: its buy category, its preferred items, or
    /// types already in its stock. Types with no usable count are left out.
    /// </summary>
    private List<MarchandShopItemData> GetSellingList()
    {
        List<MarchandShopItemData> oList = new List<MarchandShopItemData>();

        foreach(KeyValuePair<ObjectOnMapType,int> oKeyValuePair in Inventory.m_sInventory.GetObjectTypeList())
        {
            if(ItemsDataBase.Instance.Rows[oKeyValuePair.Key]._Sellable)
            {
                if(m_oMarchandDataRow._ItemBuyCategory.Contains(ItemsDataBase.Instance.Rows[oKeyValuePair.Key]._ITEM_CATEGORY) 
                    || m_oMarchandDataRow._ItemPrefered.Contains(oKeyValuePair.Key)
                    || (m_oItemBuyingDataList.Find(x => (x is MarchandShopItemDataObject) && ((x as MarchandShopItemDataObject).m_oObjectType == oKeyValuePair.Key)) != null))
                {
                    // Uses the count available to use, not the total held, so zero-count types are
                    // dropped by the check below.
                    int iCount = Inventory.m_sInventory.GetNbObjectOnMapAvailableToUseInInventory(oKeyValuePair.Key);
                    if (iCount > 0)
                    {
                        oList.Add(new MarchandShopItemDataObject(oKeyValuePair.Key, iCount, GetPriceMarchandOffer(oKeyValuePair.Key)));
                    }
                }
            }
        }
        return(oList);
    }


    /// <summary>
    /// Known items start from their gold value with no discount, at least 1. Unknown ones fall back
    /// to GetPrice, which returns 10000 gold. The price is scaled by the liked or default
    /// percentage, then by the weapon malus for weapons. If the scaling leaves the list empty, 1
    /// gold is added.
    /// </summary>
    public CraftList GetPriceMarchandOffer(ObjectOnMapType eObjectSold)
    {
        CraftList oCraft;
        if(ItemsDataBase.Instance.Rows.ContainsKey(eObjectSold))
        {
            oCraft = new CraftList();
            oCraft.Add(ObjectOnMapType.GOLD, (int)Mathf.Max(1, ItemsDataBase.Instance.Rows[eObjectSold]._GoldValue));
        }
        else
        {
            oCraft = GetPrice(eObjectSold);
        }
        if(m_oMarchandDataRow._ItemPrefered.Contains(eObjectSold))
        {
            oCraft.MultObjectOnMapType(m_oMarchandDataRow._BuyingLikedItemPercentage);
        }
        else
        {     
            oCraft.MultObjectOnMapType(m_oMarchandDataRow._ByingDefaultPercentage);
        }

        if(ItemsDataBase.Instance.Rows.ContainsKey(eObjectSold) && ItemsDataBase.Instance.Rows[eObjectSold]._ITEM_CATEGORY == ItemCategory.WEAPON)
        {
            oCraft.MultObjectOnMapType(GamePlayDataBase.Instance.WEAPON_PRICE_SELL_MALUS._ValueF);
        }

        if(oCraft.IsEmpty())
        {
            oCraft.Add(ObjectOnMapType.GOLD, 1);
        }
        return(oCraft);
    }


    /// <summary>
    /// Characters are scaled only by the default buying percentage.
    /// </summary>
    public CraftList GetPriceMarchandOffer(CharacterType oCharacterType)
    {
        CraftList oCraft = GetPrice(oCharacterType);
        oCraft.MultObjectOnMapType(m_oMarchandDataRow._ByingDefaultPercentage);

        return (oCraft);
    }

    /// <summary>
    /// Gold value times (1 - discount), kept at least 1 and truncated by the int cast. For 50 gold
    /// and 0.25 discount: 37.5 becomes 37. Unknown types log a warning and cost 10000.
    /// </summary>
    public CraftList GetPrice(ObjectOnMapType oObjectType)
    {
        CraftList oCraft = new CraftList();
        if(ItemsDataBase.Instance.Rows.ContainsKey(oObjectType))
        {
            int iValue = (int)Mathf.Max(1, ItemsDataBase.Instance.Rows[oObjectType]._GoldValue*(1f - ShopManager.m_sInstance.m_fItemDiscount));
            oCraft.Add(ObjectOnMapType.GOLD,iValue);
            
        }
        else
        {
            Debug.LogWarning("Price not set for:"+ oObjectType.ToString());
            oCraft.Add(ObjectOnMapType.GOLD, 10000);
        }

        return(oCraft);
    }

    public CraftList GetPrice(CharacterType oCharacterType)
    {
        CraftList oCraft = new CraftList();

        // Ids 1000 to 1014 use the monster price, which gets no discount.
        if((int)oCharacterType >= 1000 && (int)oCharacterType < 1015)
        {
            if (MonsterDataBase.Instance.Rows.ContainsKey(oCharacterType))
            {
                int iValue = MonsterDataBase.Instance.Rows[oCharacterType]._GoldValue;
                oCraft.Add(ObjectOnMapType.GOLD, iValue);
                return (oCraft);
            }        
        }
        else if((int)oCharacterType >= 0 && (int)oCharacterType < 19)
        {
            if (VictimDataBase.Instance.Rows.ContainsKey(oCharacterType))
            {                
                oCraft.Add(ObjectOnMapType.GOLD, VictimCatDataBase.Instance.Rows[VictimDataBase.Instance.Rows[oCharacterType]._VictimCat]._CatPrice);
                return (oCraft);
            }
        }

        // Reached for ids outside both ranges or without a database row.
        Debug.LogWarning("Price not set for:" + oCharacterType.ToString());
        oCraft.Add(ObjectOnMapType.GOLD, 100000);

        return(oCraft);
    }


    /// <summary>
    /// Points the shared list at the stock, resets the description panel into buy mode and swaps
    /// the tab-specific objects.
    /// </summary>
    public void OnSelectBuyItemTab()
    {
        m_oGoodsDisplayList.m_oDataList = m_oItemBuyingDataList;
        m_oGoodsDisplayList.RefreshList();
        m_oMarchandShopItemDesc.Reset();
        m_oMarchandShopItemDesc.Hide();
        m_oMarchandShopItemDesc.SetBuyButton();

        foreach (GameObject oGameObject in m_oObjectShowOnSell)
        {
            oGameObject.SetActive(false);
        }

        foreach (GameObject oGameObject in m_oObjectShowOnBuy)
        {
            oGameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Same as the buy tab, but shows the sell list and sell button.
    /// </summary>
    public void OnSelectSellTab()
    {
        m_oGoodsDisplayList.m_oDataList = m_oSellingDataList;
        m_oGoodsDisplayList.RefreshList();
        m_oMarchandShopItemDesc.Reset();
        m_oMarchandShopItemDesc.Hide();
        m_oMarchandShopItemDesc.SetSellButton();
        foreach (GameObject oGameObject in m_oObjectShowOnSell)
        {
            oGameObject.SetActive(true);
        }

        foreach (GameObject oGameObject in m_oObjectShowOnBuy)
        {
            oGameObject.SetActive(false);
        }
    }


    /// <summary>
    /// Does nothing unless the selected total is affordable. Each selected entry is bought at the
    /// drop position, and entries with zero left are removed. The loop runs over a copy, since
    /// removing from the list being enumerated would throw. The sell list is rebuilt either way.
    /// </summary>
    public void Buy()
    {
        if (Inventory.m_sInventory.CanAfford(m_oGoodsDisplayList.m_oCraftListTotal))
        {
            Inventory.m_sInventory.Spend(m_oGoodsDisplayList.m_oCraftListTotal);

            List<MarchandShopItemData> oList = new List<MarchandShopItemData>((m_oGoodsDisplayList.m_oDataList));


            foreach (MarchandShopItemData oItem in oList)
            {
                if (oItem.m_iCountSelected > 0)
                {
                    oItem.Buy(GetDropGoodPos());                    
                    if (oItem.m_iAvailable == 0)
                    {
                        m_oGoodsDisplayList.m_oDataList.Remove(oItem);
                        m_oMarchandShopItemDesc.Reset();
                        m_oMarchandShopItemDesc.Hide();
                    }
                }
            }

            m_oGoodsDisplayList.RefreshList();
            m_oMarchandShopItemDesc.RefresCount();


        }
        m_oSellingDataList = GetSellingList();

    }

    /// <summary>
    /// Drops the offered total at the drop position. Each selected entry is added to the merchant's
    /// stock, except gold nuggets, and then sold. Any entry with zero left is removed, selected or
    /// not. The copy allows removal during the loop.
    /// </summary>
    public void Sell()
    {
        
        Inventory.m_sInventory.Drop(m_oGoodsDisplayList.m_oCraftListTotal, GetDropGoodPos(), 10);

        List<MarchandShopItemData> oList = new List<MarchandShopItemData>((m_oGoodsDisplayList.m_oDataList));


        foreach (MarchandShopItemData oItem in oList)
        {
            if (oItem.m_iCountSelected > 0)
            {
                if(!ExcludeToBuyBack(oItem))
                {
                    oItem.AddToShopList(oItem.m_iCountSelected, m_oItemBuyingDataList , this);
                }
                oItem.Sell();

            }
            if (oItem.m_iAvailable == 0)
            {
                m_oGoodsDisplayList.m_oDataList.Remove(oItem);
                m_oMarchandShopItemDesc.Reset();
                m_oMarchandShopItemDesc.Hide();
            }
        }

        m_oGoodsDisplayList.RefreshList();
        m_oMarchandShopItemDesc.RefresCount();


    }

    /// <summary>
    /// Gold nuggets sold are never added back to the merchant's stock.
    /// </summary>
    private bool ExcludeToBuyBack(MarchandShopItemData oItemSell)
    {
        return ((oItemSell is MarchandShopItemDataObject) && ((oItemSell as MarchandShopItemDataObject).m_oObjectType == ObjectOnMapType.GOLD_NUGGET));
    }

    /// <summary>
    /// The merchant's grid cell, or with no merchant, the grid cell under the player camera.
    /// </summary>
    private IntVector2 GetDropGoodPos()
    {
        if (m_oObjectOnMapMarchand == null)
        {
            return (GridMap.m_sGridMap.GetGridPositionFromWorldPos(MapBuilderInteraction.m_sMapEditorInteraction.m_oPlayerCamera.transform.position));
        }
        return (m_oObjectOnMapMarchand.m_oGridPosition);
    }

    /// <summary>
    /// The key here must match the one GetData reads.
    /// </summary>
    public void AddData(JObject oData)
    {
        MonoExt.AddListData<MarchandShopItemData>(oData, m_oItemBuyingDataList, "oItemBuyingDataList");
    }

    public void GetData(JObject oData)
    {
        // Existing entries are cleaned first, so their icons are freed before the list is replaced
        // by the loaded data.
        Clear(m_oItemBuyingDataList);
        MonoExt.GetListData<MarchandShopItemData>(oData, ref m_oItemBuyingDataList, "oItemBuyingDataList", false);
    }

    /// <summary>
    /// Forwards reference resolution to every stock entry.
    /// </summary>
    public void ResolveRef()
    {
        foreach(MarchandShopItemData oItemData in m_oItemBuyingDataList)
        {
            oItemData.ResolveRef();   
        }
    }

    public void AfterAllObjectOnMapLoad()
    {
        AfterAllObjectOnMapLoad(m_oItemBuyingDataList);  
    }

    /// <summary>
    /// Forwards the after-load step to each entry of the given list.
    /// </summary>
    private void AfterAllObjectOnMapLoad(List<MarchandShopItemData> oDataList)
    {
        foreach (MarchandShopItemData oData in oDataList)
        {
            oData.AfterAllObjectOnMapLoad();
        }
    }

}
