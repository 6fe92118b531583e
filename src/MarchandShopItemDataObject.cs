/*
 * Presents one map-object type for sale or purchase in the merchant shop. Buying drops the
 * selected quantity from the inventory around a cell. Selling pulls that quantity out of the
 * inventory stacks whose resources are not reserved and hides what was taken. The icon comes from
 * the ObjectOnMapIcons pool and is returned to it by FreeIcon. Merging stock and saving follow the
 * character entry's pattern, keyed on the object type.
 */
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using UnityEngine;

public class MarchandShopItemDataObject : MarchandShopItemData
{
    /// <summary>
    /// Stays NO_OBJECT when the constructor without a type is used.
    /// </summary>
    public ObjectOnMapType m_oObjectType    = ObjectOnMapType.NO_OBJECT;
    GameObject m_oIconItem;

    public MarchandShopItemDataObject ()
    {
    }
    public MarchandShopItemDataObject (int iAvailable, CraftList oPrice) : base( iAvailable, oPrice)
    {
    }
    public MarchandShopItemDataObject (ObjectOnMapType oObjectType, int iAvailable, CraftList oPrice) : base( iAvailable, oPrice)
    {
        m_oObjectType   = oObjectType;
    }

    override public string GetTitle()
    {
        return InfoManager.m_sInfoManager.GetTitle(m_oObjectType);
    }

    override public string GetDesc()
    {
        // Each call takes a free pooled object of this type, deactivates it and reads its extra
        // info text.
        ObjectOnMap oObject = ObjectOnMapManager.m_sObjectOnMapManager.GetFreeGameObject((int)m_oObjectType).GetComponent<ObjectOnMap>();
        oObject.gameObject.SetActive(false);
        return oObject.GetExtraInfo();
    }

    override public GameObject CreateIcon()
    {
        // The previous icon goes back to the pool before a new one is taken.
        FreeIcon();
        m_oIconItem                                                         = ObjectOnMapIcons.m_sObjectOnMapIcons.GetFreeGameObject((int)m_oObjectType, false);
        m_oIconItem.GetComponent<ObjectOnMapIcon>().HideAllText();
        m_oIconItem.GetComponent<ObjectOnMapIcon>().SetGUI();
        return m_oIconItem;
    }

    override protected void     FreeIcon()
    {
        if (m_oIconItem!= null)
        {
            ObjectOnMapIcons.m_sObjectOnMapIcons.FreeNotRecycleByDisableGameObject(m_oIconItem);
            m_oIconItem = null;
        }
    }

    public override void Buy(IntVector2 vPositionDropGoods)
    {
        CraftList   oCraftListPayement  = new CraftList();
        oCraftListPayement.Add(m_oObjectType, m_iCountSelected);
        // A one-type CraftList holding the selected count is dropped from the inventory at the
        // target cell.
        Inventory.m_sInventory.Drop(oCraftListPayement, vPositionDropGoods, 10);
        UpdateCountAfterBuyOrSell();
    }

    public override void Sell()
    {
        CraftList oCraftTotal = new CraftList();
        oCraftTotal.Add(m_oObjectType, m_iCountSelected);
        // Each pass takes a random inventory object with unreserved resources, releases its
        // reservation for the amount used, and subtracts that amount from the remaining total. The
        // loop ends only when the total is empty.
        while (!oCraftTotal.IsEmpty())
        {
            int iObjectUsed = 0;
            ObjectOnMapMoving oObjectRandom = Inventory.m_sInventory.GetRandomObjectQuantityInInventoryWithNotReservedRessources(oCraftTotal, out iObjectUsed) as ObjectOnMapMoving;
            oObjectRandom.ReleaseForTask(iObjectUsed);
            ObjectOnMapMoving o_Return    = oCraftTotal.TakeFrom(oObjectRandom, iObjectUsed);
            o_Return.gameObject.SetActive(false);
        }
        UpdateCountAfterBuyOrSell();
    }

    override public void AddToShopList(int iQuantity, List<MarchandShopItemData> oListShop, MarchandShop oMarchandShop)
    {
        foreach (MarchandShopItemData oItem in oListShop)
        {
            // Entries match by object type, and the is test also accepts subclasses.
            MarchandShopItemDataObject oSpawPart = oItem is MarchandShopItemDataObject ? (MarchandShopItemDataObject)oItem : null;
            if (oSpawPart != null && oSpawPart.m_oObjectType == m_oObjectType)
            {
                oSpawPart.m_iAvailable += iQuantity;
                return;
            }
        }
        oListShop.Add(new MarchandShopItemDataObject(m_oObjectType, iQuantity, oMarchandShop.GetPriceMarchandOffer(m_oObjectType)));
    }

    override public void AddData(JObject oData)
    {
        base.AddData( oData);
        // Only the object type is saved beyond the base fields.
        oData["ObjectType"] = JToken.FromObject(m_oObjectType);
    }

    override public void GetData(JObject oData)
    {
        base.GetData( oData);
        oData.GetDataVerif("ObjectType", ref this.m_oObjectType);
    }
}
