/*
 * Presents one character type for sale in the merchant shop, backed by a template character taken
 * from CharacterSpawn that serves as both the preview and the first unit placed on purchase. The
 * icon is built from that character's current head sprite. Buy drops the selected units around a
 * cell. AddToShopList merges stock into an existing entry of the same type. AddData and GetData
 * save and load the type and the character's unique ID. The character reference itself is only set
 * afterwards, when ResolveRef runs.
 */
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using UnityEngine;
using UnityEngine.UI;

public class MarchandShopItemDataCharacter : MarchandShopItemData
{
    /// <summary>
    /// Template character shown in the shop; once it is placed on the map, Buy swaps in a fresh
    /// template.
    /// </summary>
    public Character        m_oCharacterSold;
    public CharacterType    m_oCharacterType = CharacterType.RANDOM;
    /// <summary>
    /// GUI object currently used as this entry's icon, or null when none is out.
    /// </summary>
    GameObject m_oHead;

    public MarchandShopItemDataCharacter ()
    {
    }
    public MarchandShopItemDataCharacter (CharacterType oCharacterType, int iAvailable, CraftList oPrice) : base( iAvailable, oPrice)
    {
        m_oCharacterType    = oCharacterType;
        m_oCharacterSold    = CharacterSpawn.m_sCharacterSpawn.GetTempCharacter(m_oCharacterType);
    }

    public override void Clean()
    {
        base.Clean();
        // Only a template that never left NOT_ACTIVE is hidden, so a character already placed on
        // the map stays visible.
        if (m_oCharacterSold != null && m_oCharacterSold.GetSituation() == Character.CharacterSituation.NOT_ACTIVE)
            m_oCharacterSold.gameObject.SetActive(false);
    }

    override public GameObject CreateIcon()
    {
        // Any previous head is released first, so repeated calls hand out one icon at a time.
        if (m_oHead != null)
            FreeIcon();
        m_oHead = GUIProvider.m_sGUIProvider.GetGUIOnInterface(GUIProvider.GUIType.MONSTER_HEAD);
        tk2dSpriteDefinition oSpriteDef = m_oCharacterSold.m_oCharacterDisplay.m_oHead.GetCurrentSpriteDef();
        // The sprite covers the whole source texture of the head's current frame, with the centre
        // of the untrimmed bounds passed as pivot.
        m_oHead.GetComponentInChildren<Image>().sprite = Sprite.Create(oSpriteDef.sourceTexture2D, new Rect(0, 0, oSpriteDef.sourceTexture2D.width, oSpriteDef.sourceTexture2D.height), oSpriteDef.GetUntrimmedBounds().center);
        return m_oHead;
    }

    override protected void     FreeIcon()
    {
        if (m_oHead != null)
        {
            m_oHead.SetActive(false);
            m_oHead = null;
        }
    }

    override public string GetTitle()
    {
        return InfoManager.m_sInfoManager.GetTitle(m_oCharacterType);
    }

    override public string GetDesc()
    {
        // Character entries show no description text.
        return string.Empty;
    }

    /// <summary>
    /// The loop runs once per selected unit. When the held character has already been placed, a new
    /// template is fetched first, so each pass places and initialises its own character.
    /// </summary>
    public override void Buy(IntVector2 vPositionDropGoods)
    {
        for (int i = 0; i < m_iCountSelected; i++)
        {
            Vector2 vApprox = ToolExt.GetApproxim2DRandomDirection();
            // The drop point is the cell centre offset by a random direction scaled by cell size;
            // with direction (0.5, -1) and 2 by 1 cells, the unit lands 1 right and 1 down from
            // the centre.
            Vector3 vPositionDrop = GridMap.m_sGridMap.GetCenterCell(vPositionDropGoods) + new Vector3(vApprox.x * GridMap.m_sGridMap.m_fCellWidth, vApprox.y * GridMap.m_sGridMap.m_fCellHeight);
            if (m_oCharacterSold.GetSituation() != Character.CharacterSituation.NOT_ACTIVE)
                m_oCharacterSold = CharacterSpawn.m_sCharacterSpawn.GetTempCharacter(m_oCharacterType);
            // Only a character still NOT_ACTIVE is placed: the AI gets TakeControl(false), then it
            // is set ON_MAP, moved, and InitCharacter runs last.
            if (m_oCharacterSold.GetSituation() == Character.CharacterSituation.NOT_ACTIVE)
            {
                m_oCharacterSold.m_oCharaterAI.TakeControl(false);
                m_oCharacterSold.SetSituation(Character.CharacterSituation.ON_MAP);
                m_oCharacterSold.transform.position = vPositionDrop;
                m_oCharacterSold.InitCharacter();
            }
        }
        // Available and selected counts are updated once for the whole purchase, after the loop.
        UpdateCountAfterBuyOrSell();
    }

    public override void Sell()
    {
        // Selling a character only hides the template.
        m_oCharacterSold.gameObject.SetActive(false);

        UpdateCountAfterBuyOrSell();
    }

    override public void AddToShopList(int iQuantity, List<MarchandShopItemData> oListShop, MarchandShop oMarchandShop)
    {
        foreach (MarchandShopItemData oItem in oListShop)
        {
            // The is test also matches subclasses, so an existing victim entry of the same
            // character type absorbs the quantity too.
            MarchandShopItemDataCharacter oSpawPart = oItem is MarchandShopItemDataCharacter ? (MarchandShopItemDataCharacter)oItem : null;
            if (oSpawPart != null && oSpawPart.m_oCharacterType == m_oCharacterType)
            {
                // Merging adds to stock, e.g. an entry holding 3 that receives 2 ends with 5, and
                // no second entry is created.
                oSpawPart.m_iAvailable += iQuantity;
                return;
            }
        }
        // The new entry is a plain character entry even when this method runs on a subclass,
        // priced by the shop's offer for the type.
        oListShop.Add(new MarchandShopItemDataCharacter(m_oCharacterType, iQuantity, oMarchandShop.GetPriceMarchandOffer(m_oCharacterType)));
    }

    override public void AddData(JObject oData)
    {
        base.AddData(oData);
        oData["CharacterType"]  = JToken.FromObject(m_oCharacterType);
        // The sold character is saved by unique ID, or by the "_null_" marker when there is none.
        if (m_oCharacterSold != null)
            oData["m_oCharacterSold"]  = m_oCharacterSold.sUniqueID;
        else
            oData["m_oCharacterSold"]  = "_null_";
    }

    override public void GetData(JObject oData)
    {
        base.GetData(oData);
        oData.GetDataVerif("CharacterType", ref this.m_oCharacterType);
        // Only the saved token is read here; the field is set later by ResolveRef through the same
        // resolver and key.
        Character.m_sCharacterResolve.ReadRefTokenTemp(this, oData, "m_oCharacterSold");
    }

    override public void ResolveRef()
    {
        Character.m_sCharacterResolve.ResolveOnObject(this, "m_oCharacterSold", ref m_oCharacterSold);
    }
}
