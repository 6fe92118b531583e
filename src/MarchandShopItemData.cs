/*
 * Abstract shop entry holding the count available, the count picked by the player and the price.
 * Subclasses supply the text, the icon and the buy, sell and restock steps.
 * UpdateCountAfterBuyOrSell settles the selection into the available count.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using UnityEngine;

public abstract class MarchandShopItemData : ISaveLoad
{

    public int m_iAvailable;
    public int m_iCountSelected;
    public CraftList m_oPrice;

    public MarchandShopItemData()
    {

    }

    public MarchandShopItemData(int iAvailable, CraftList oPrice)
    {
        m_oPrice = oPrice;
        m_iAvailable = iAvailable;
        m_iCountSelected = 0;
    }

    public abstract string GetTitle();
    public abstract string GetDesc();
    public abstract GameObject CreateIcon();
    protected abstract void FreeIcon();

    public virtual void Clean()
    {
        FreeIcon();
    }
    
    
    
    public abstract void Buy(IntVector2 vPositionDropGoods);
    public abstract void Sell();

    public abstract void AddToShopList(int iQuantity , List<MarchandShopItemData> oListShop , MarchandShop oMarchandShop);

    /// <summary>
    /// With 5 available and 2 selected, 3 remain and the selection returns to 0.
    /// </summary>
    protected void UpdateCountAfterBuyOrSell()
    {
        m_iAvailable -= m_iCountSelected;
        m_iCountSelected = 0;
    }

    /// <summary>
    /// Only the available count and price are saved; the selection is not kept.
    /// </summary>
    public virtual void AddData(JObject oData)
    {
        oData["QuantityAvailable"] = m_iAvailable;
        oData["m_oPrice"] = JToken.FromObject(m_oPrice);
    }

    public virtual void GetData(JObject oData)
    {
        oData.GetDataVerif<Int32>("QuantityAvailable", ref m_iAvailable);

        oData.GetDataVerif<CraftList>("m_oPrice", ref m_oPrice);
    }
    
    public virtual void ResolveRef()
    {

    }

    public virtual void AfterAllObjectOnMapLoad()
    {

    }
}
