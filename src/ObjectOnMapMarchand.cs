/*
 * Merchant vehicle that stops at a point along the road, and the point is recomputed in front of
 * the mansion when the map is already loaded. On enable it posts an alert, draws a new seed and
 * decides from its data row whether it sells monsters or items. The first time it is selected, its
 * stock is generated from the seed and handed to ShopManager, and later selections reuse that
 * stock. Saving writes the type, stop, seed and init flag, plus either the offered characters'
 * unique IDs or the shop's own data. Those IDs are resolved in ResolveRef.
 */
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// All marchands are road vehicles.
/// </summary>
public class ObjectOnMapMarchand : ObjectOnMapRoadVehicle
{
    /// <summary>
    /// This enum is used to know if the merchand selling object will send monsters or items.
    /// </summary>
    enum GoodSellingType
    {
        SELLING_ITEM,
        SELLING_MONSTER,
    }

    /// <summary>
    /// The default is kept when the map is not loaded at enable, and the value is saved and loaded.
    /// </summary>
    public float m_fProgressionOnRoadStop = 0.3f;
    public Object2DInputEvent m_oInput = null;
    public MarchandType m_eMarchandType = MarchandType.NO_MARCHAND;
    /// <summary>
    /// Saved and loaded, so stock generated after a load uses the stored seed.
    /// </summary>
    public int m_iSeed = 0;
    /// <summary>
    /// Set once stock is generated and reset in OnDisable.
    /// </summary>
    public bool m_bMarchandListInit = false;

    /// <summary>
    /// Chosen in OnEnable from the data row's monster count.
    /// </summary>
    GoodSellingType m_oGoodSellingType = GoodSellingType.SELLING_ITEM;

    /// <summary>
    /// Monsters offered for sale, saved as their unique IDs.
    /// </summary>
    private List<Character> m_oCharacterListBuy = new List<Character>();
    [HideInInspector]
    public List<Character> m_oCharacterResold = new List<Character>();

    public SoundName m_oOpenShopSound = SoundName.NO_SOUND;

    public override void OnEnable()
    {
        base.OnEnable();

		if (MapBuilderInteraction.m_sMapEditorInteraction != null)
		{
			// While the editor interaction exists, clicks on this merchant are read through the
			// player camera.
			m_oInput.m_eInputCamera = Object2DInputEventManager.InputCamera.PLAYER_CAMERA;
		}

		if (MapManager.m_bIsMapLoaded)
		{
			// Only when the map is loaded. During loading, the value comes from GetData instead.
			m_fProgressionOnRoadStop = GetProgressionInFrontOfMansion();
		}

        Singleton<AlertTextManager>.m_sInstance.AddAlertText(ScriptLocalization.GeTerm(LocalizeEnum.USER_MESSAGE_MERCHAND), AlertTextManager.AlertTextType.INFO);

        // A new seed is drawn on every enable, and GetData overwrites it when loading.
        m_iSeed = Random.Range(0, int.MaxValue);

        MarchandDataRow t_oMarchandData = MarchandDataBase.Instance.Rows[m_eMarchandType];

        // First we see if the row is one that is selling merchand.
        if (t_oMarchandData._NbMonster > 0)
        {
            // Any positive monster count makes this a monster seller. A count of 0 or less means
            // items.
            m_oGoodSellingType = GoodSellingType.SELLING_MONSTER;
        }
        else
        {
            m_oGoodSellingType = GoodSellingType.SELLING_ITEM;
        }

         m_oCharacterResold.Clear();
    }

    public override void OnDisable()
    {
        base.OnDisable();

        if (MapBuilderInteraction.m_sMapEditorInteraction != null)
        {
            MapBuilderInteraction.m_sMapEditorInteraction.m_oInputFullScreen.m_oMaskList.Remove(m_oInput);
        }

        if (Singleton<ShopManager>.m_sInstance != null)
        {
            Singleton<ShopManager>.m_sInstance.Clear(true);
        }

        m_bMarchandListInit = false;

        //Desactivate all monster which are about to be sold.
        foreach (Character oCharacter in m_oCharacterListBuy)
        {
            if (oCharacter != null)
            {
                // Null entries, such as unresolved references, are skipped.
                oCharacter.gameObject.SetActive(false);
            }
        }

        //Clear the character list.
        m_oCharacterListBuy.Clear();
    }

    public override float GetRoadProgressionStop()
    {
        return m_fProgressionOnRoadStop;
    }

    public override void AddData(JObject oData)
    {
        base.AddData(oData);

        oData["MarchandType"] = JToken.FromObject(m_eMarchandType);
        oData["ProgressionOnRoadStop"] = JToken.FromObject(m_fProgressionOnRoadStop);

        oData["m_iSeed"] = JToken.FromObject(m_iSeed);
        oData["m_bMarchandListInit"] = JToken.FromObject(m_bMarchandListInit);

        // The selling type decides what gets saved. Item stock is written by the ShopManager's
        // merchant shop into this same object.
        if (m_oGoodSellingType == GoodSellingType.SELLING_MONSTER)
        {
            AddDataCharacterBuy(oData, m_oCharacterListBuy);
        }
        else
        {
            Singleton<ShopManager>.m_sInstance.m_oMarchandShop.AddData(oData);
        }
    }

    public override void GetData(JObject oData)
    {
        base.GetData(oData);

        oData.GetDataVerif("MarchandType", ref m_eMarchandType);
        oData.GetDataVerif("ProgressionOnRoadStop", ref m_fProgressionOnRoadStop);

        oData.GetDataVerif("m_iSeed", ref m_iSeed);
        oData.GetDataVerif("m_bMarchandListInit", ref m_bMarchandListInit);

        if (m_oGoodSellingType == GoodSellingType.SELLING_MONSTER)
        {
            GetDataCharacterBuy(oData, m_oCharacterListBuy);
        }
        else
        {
            Singleton<ShopManager>.m_sInstance.m_oMarchandShop.GetData(oData);
        }
    }

    public virtual void AddDataCharacterBuy(JObject oData, List<Character> oCharacterListBuy)
    {
        JArray oCharacterListBuyArray = new JArray();
        // Produces an array of objects, each with a CharacterBuy ID. Two characters give
        // [{"CharacterBuy":id1},{"CharacterBuy":id2}].
        oData.Add("CharacterListBuy", oCharacterListBuyArray);

        foreach (Character oSpecificCharacter in oCharacterListBuy)
        {
            JObject oSpecificCharacterData = new JObject();
            oSpecificCharacterData["CharacterBuy"] = oSpecificCharacter.sUniqueID;
            oCharacterListBuyArray.Add(oSpecificCharacterData);
        }
    }

    public virtual void GetDataCharacterBuy(JObject oData, List<Character> oCharacterListBuy)
    {

        // Characters are not looked up here. Their IDs are recorded, and ResolveRef fills the list
        // later.
        oCharacterListBuy.Clear();
        JToken t_oJToken;

        // If the key is missing, the list stays empty.
        if (oData.TryGetValue("CharacterListBuy", out t_oJToken))
        {
            JArray t_oJArray = oData["CharacterListBuy"] as JArray;
            for (int i = 0; i < t_oJArray.Count; i++)
            {
                JObject t_oJObject = t_oJArray[i] as JObject;

                //Add a ref to read later on.
                Character.m_sCharacterResolve.ReadRefTokenTemp(this, t_oJObject, "CharacterBuy");
            }
        }
    }

    public override void ResolveRef()
    {
        base.ResolveRef();

        if (m_oGoodSellingType == GoodSellingType.SELLING_MONSTER)
        {
            // Cleared again, then filled from the IDs recorded under CharacterBuy.
            m_oCharacterListBuy.Clear();
            Character.m_sCharacterResolve.ResolveList(this, "CharacterBuy", ref m_oCharacterListBuy);
        }
        else
        {
            Singleton<ShopManager>.m_sInstance.m_oMarchandShop.ResolveRef();
        }
    }

    public override void AfterAllObjectOnMapLoad()
    {
        base.AfterAllObjectOnMapLoad();

        if (m_oGoodSellingType == GoodSellingType.SELLING_MONSTER)
        {

        }
        else
        {
            Singleton<ShopManager>.m_sInstance.m_oMarchandShop.AfterAllObjectOnMapLoad();
        }
    }

    #region Interractive Function

    public override void OnSelected()
    {
        base.OnSelected();

        // The vehicle's sound is paused before the shop sound plays at the merchant's position.
        PauseSound();
        SoundManager.m_sSoundManager.PlayGameSound(m_oOpenShopSound, transform.position);

        // The first opening generates stock from the seed. Later openings hand the existing stock
        // to ShopManager again.
        if (!m_bMarchandListInit)
        {
            MarchandDataRow t_oMarchandData = MarchandDataBase.Instance.Rows[m_eMarchandType];
            if (m_oGoodSellingType == GoodSellingType.SELLING_MONSTER)
            {
                // Get the random selling monster.
                m_oCharacterListBuy = Singleton<ShopManager>.m_sInstance.m_oChooseCharacterPanel.GenerateRandomCharacterList(m_iSeed, t_oMarchandData._NbMonster, Singleton<KSExtra>.m_sInstance.CharacterListDLC(t_oMarchandData._Monster));
                Singleton<ShopManager>.m_sInstance.SetMonsterMarchand(m_oCharacterListBuy, this);
            }
            else
            {
                // Passes true only on the first opening, and later openings pass false.
                Singleton<ShopManager>.m_sInstance.SetItemMarchand(m_iSeed, this, true);
            }
            m_bMarchandListInit = true;
        }
        else
        {
            if (m_oGoodSellingType == GoodSellingType.SELLING_MONSTER)
            {
                //Reactivate all monster which are about to be sold.
                Singleton<ShopManager>.m_sInstance.SetMonsterMarchand(m_oCharacterListBuy, this);
            }
            else
            {
                Singleton<ShopManager>.m_sInstance.SetItemMarchand(m_iSeed, this, false);
            }
        }
    }
    #endregion
}
