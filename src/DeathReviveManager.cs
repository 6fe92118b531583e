/*
 * Lets the player buy back a controlled monster that dies while the active monster list holds more
 * than one entry. When body parts are created for such a monster, MonsterBodyPartCallback
 * snapshots its data into a ReviveData, hides the parts and places a revive cemetery that holds
 * that ReviveData at the death spot. The message box built by ShowMessageBox wires its buttons to
 * ReviveData, which deducts evilium and hands itself back to OkRevive or OkCancel. OkRevive tweens
 * the stored body parts toward the cemetery, spawns a new monster there loaded with the snapshot
 * and then fires m_oOnReviveComplete. ReviveData can also be written to JSON and read back, with
 * body parts kept as unique IDs and resolved afterwards.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json.Linq;

public class DeathReviveManager : Singleton<DeathReviveManager>
{
    /// <summary>
    /// Everything needed to rebuild one dead monster: its type, display head, name, a full data
    /// snapshot and the scattered body parts to pull back together.
    /// </summary>
    public class ReviveData
    {
        public CharacterType m_oCharactertype;
        public int m_i2k2dHeadSpriteID;
        public string m_sCharacterName;
        /// <summary>
        /// Filled by the dying monster's AddData and later read by the new monster's GetData, so it
        /// carries whatever state Character serializes.
        /// </summary>
        public Newtonsoft.Json.Linq.JObject m_oDataToClone = new Newtonsoft.Json.Linq.JObject();
        public List<ObjectOnMapBodyPart> m_oBodyPart = new List<ObjectOnMapBodyPart>();
        /// <summary>
        /// Tween start positions, paired with m_oBodyPart by index in UpdatePostionBodyPart.
        /// </summary>
        public List<Vector3> m_oBodyPartPosition = new List<Vector3>();
        public GameObject m_oCenterObject;
        public SimpleTween<float> m_oMovingBodyPart;
        public void OnOkRevive()
        {
            // The cost is rounded the same way as in ShowMessageBox, e.g. 12.6 becomes 13;
            // affordability is not checked again here, only when the box was built.
            RulesManager.m_sInstance.m_iNbEvilium -= Mathf.RoundToInt(GamePlayDataBase.Instance.I_REVIVE_EVILIUM_COST._ValueF);
            DeathReviveManager.m_sInstance.OkRevive(this);
        }
        public void OnCancel()
        {
            DeathReviveManager.m_sInstance.OkCancel(this);
        }
        public void UpdatePostionBodyPart(float fValue)
        {
            for(int i = 0; i < m_oBodyPart.Count; i++)
            {
                // Each part moves from its stored start toward the center's current position:
                // fValue 0 leaves it at the start, 0.5 puts it halfway, 1 puts it on the center.
                m_oBodyPart[i].SetPosition(Vector3.Lerp(m_oBodyPartPosition[i], m_oCenterObject.transform.position, fValue));
            }
        }
        public void AddData(Newtonsoft.Json.Linq.JObject oData)
        {
            // The indexer overwrites keys that already exist, unlike the Add call below.
            oData["m_oCharactertype"] = JToken.FromObject(m_oCharactertype);
            oData["m_oDataToClone"] = JToken.FromObject(m_oDataToClone);
            oData["m_i2k2dHeadSpriteID"] = JToken.FromObject(m_i2k2dHeadSpriteID);
            oData["m_sCharacterName"] = JToken.FromObject(m_sCharacterName);

            // Iterates a copy of m_oBodyPart rather than the field itself.
            List<ObjectOnMapBodyPart> oBodyPartList = new List<ObjectOnMapBodyPart>(m_oBodyPart);
            Newtonsoft.Json.Linq.JArray oBodyPartListToken = new Newtonsoft.Json.Linq.JArray();
            // JObject.Add throws if oBodyPartList already exists, so oData must not hold that key
            // yet.
            oData.Add("oBodyPartList", oBodyPartListToken);
            foreach (ObjectOnMapBodyPart oBodyPart in oBodyPartList)
            {
                Newtonsoft.Json.Linq.JObject oBodyPartElement = new Newtonsoft.Json.Linq.JObject();
                // Only the unique ID is saved; the object and its start position are rebuilt later
                // by ResolveRef.
                oBodyPartElement.Add("oBodyPart", oBodyPart.m_sUniqueID);
                oBodyPartListToken.Add(oBodyPartElement);
            }
        }
        public void GetData(Newtonsoft.Json.Linq.JObject oData)
        {
            oData.GetDataVerif("m_oCharactertype", ref m_oCharactertype);
            oData.GetDataVerif("m_oDataToClone", ref m_oDataToClone);
            oData.GetDataVerif("m_i2k2dHeadSpriteID", ref m_i2k2dHeadSpriteID);
            oData.GetDataVerif("m_sCharacterName", ref m_sCharacterName);

            Newtonsoft.Json.Linq.JToken oBodyPartToken;
            // Without the key the body part lists are left as they are.
            if (oData.TryGetValue("oBodyPartList", out oBodyPartToken))
            {
                Newtonsoft.Json.Linq.JArray oBodyPartArrayToken = oBodyPartToken as Newtonsoft.Json.Linq.JArray;
                for (int i = 0; i < oBodyPartArrayToken.Count; ++i)
                {
                    Newtonsoft.Json.Linq.JObject oItemToken = oBodyPartArrayToken[i] as Newtonsoft.Json.Linq.JObject;
                    // Registers a pending reference under this owner and the key oBodyPart;
                    // nothing is added to m_oBodyPart until ResolveRef runs with the same key.
                    ObjectOnMap.m_sObjectOnMapResolve.ReadRefTokenTemp(this, oItemToken, "oBodyPart");
                }
            }
        }

        /// <summary>
        /// Must follow GetData: turns the references registered there into objects, appends them to
        /// m_oBodyPart and records their current positions as tween starts.
        /// </summary>
        public void ResolveRef()
        {
            List<ObjectOnMapBodyPart> oBodyPartList = new List<ObjectOnMapBodyPart>();
            ObjectOnMap.m_sObjectOnMapResolve.ResolveList(this, "oBodyPart", ref oBodyPartList);
            for (int i = 0; i < oBodyPartList.Count; ++i)
            {
                m_oBodyPart.Add(oBodyPartList[i]);
                m_oBodyPartPosition.Add(oBodyPartList[i].transform.position);
            }
            oBodyPartList.Clear();
        }
}
    
    private const float F_WAIT_FOR_REVIVE = 1f;
    private const float F_BODY_REASSEMBLE_DURATION = 1f;
    private List<ReviveData> m_oReviveData = new List<ReviveData>();
    public InGamePanel m_oInGamePanel;

    public ToolExt.SimpleCallBack m_oOnReviveComplete;
    private void OnEnable()
    {
        // Subscribing here and removing in OnDisable keeps a single handler and stops events while
        // the manager is disabled.
        BodyPartManager.m_oBodyPartCreatedCallbackFromCharacter += MonsterBodyPartCallback;
    }
    private void OnDisable()
    {
        BodyPartManager.m_oBodyPartCreatedCallbackFromCharacter -= MonsterBodyPartCallback;
    }

 
    private void MonsterBodyPartCallback(Character oCharacter, List<ObjectOnMapBodyPart> oBodyPart)
    {
        // All three must hold: the character is a Monster, its AI reports IsControlled, and more
        // than one monster is active; otherwise nothing happens.
        if (oCharacter is Monster && oCharacter.m_oCharaterAI.IsControlled() && Monster.m_sMonsterActiveList.Count > 1)
        {
            ReviveData oReviveData = new ReviveData();
            // Snapshot is taken first, before the parts are hidden and the cemetery placed.
            oCharacter.AddData(oReviveData.m_oDataToClone);
            ObjectOnMapCemetary scCemetary = null;
                 // The cemetery comes from the object pool for the CEMETARY type.
                 scCemetary = ObjectOnMapManager.m_sObjectOnMapManager.GetFreeGameObject((int)ObjectOnMapType.CEMETARY).GetComponent<ObjectOnMapCemetary>();
            scCemetary.SetCemetaryType(ObjectOnMapCemetary.CemetaryType.REVIVE);

            scCemetary.m_oReviveData = oReviveData;
            scCemetary.SetOnMap(oCharacter.transform.position);
            oReviveData.m_oCharactertype = oCharacter.m_eCharacterType;
            oReviveData.m_i2k2dHeadSpriteID = oCharacter.m_oCharacterDisplay.m_oHead.spriteId;
            oReviveData.m_sCharacterName = oCharacter.GetName();

            for (int i = 0; i < oBodyPart.Count; ++i)
            {
                // Parts are deactivated, not destroyed.
                oBodyPart[i].gameObject.SetActive(false);
            }

            // The cemetery is the point the parts gather to and where the new monster spawns.
            oReviveData.m_oCenterObject = scCemetary.gameObject;
        }
    }

    /// <summary>
    /// Shows the panel, pans the camera to the cemetery and opens the revive question, then
    /// releases the camera after 3 seconds whatever the answer.
    /// </summary>
    IEnumerator RevivingQuestion(ReviveData oReviveData)
    {
        m_oInGamePanel.Show();
        
        CameraPanning m_oCameraPanning = MapBuilderInteraction.m_sMapEditorInteraction.m_oPlayerCamera.GetComponent<CameraPanning>();
        m_oCameraPanning.FocusOnTargetStart(oReviveData.m_oCenterObject);

        ShowMessageBox(oReviveData);
        yield return StartCoroutine(this.WaitTimeScaleIndependant(3f));

        m_oCameraPanning.FocusOnTargetStop();
    }

    void ShowMessageBox(ReviveData oReviveData)
    {
        MessageBox TextBox = GUIProvider.m_sGUIProvider.GetGUIOnInterface(GUIProvider.GUIType.TEXTBOX).GetComponent<MessageBox>();
        MessageBox.MessageBoxConfig oConfig = new MessageBox.MessageBoxConfig();
        CraftList oCraft = new CraftList();
        // Cost as a one-item craft list so Inventory.CanAfford can check it.
        oCraft.Add(ObjectOnMapType.EVILIUM, Mathf.RoundToInt(GamePlayDataBase.Instance.I_REVIVE_EVILIUM_COST._ValueF));

        // Unaffordable: an OK-only box whose OK just cancels. Affordable: Yes revives and pays, No
        // cancels.
        if (!Inventory.m_sInventory.CanAfford(oCraft))
        {
            oConfig.m_sTitleDisplayed = ScriptLocalization.MONSTER_SEQUEL_EXTRA_LIFE_TITLE;
            oConfig.m_sDescriptionDisplayed = ScriptLocalization.MONSTER_SEQUEL_EXTRA_LIFE_NOT_ENOUGH_EVIL_POINT.Replace("[EVILPOINT]", Mathf.RoundToInt(GamePlayDataBase.Instance.I_REVIVE_EVILIUM_COST._ValueF).ToString());
            oConfig.m_oMessageBoxButtonTag = MessageBoxButton.MESSAGE_BUTTON_OK;

            oConfig.m_oOnOKYesNextClose = oReviveData.OnCancel;
        }
        else
        {
            oConfig.m_sTitleDisplayed = ScriptLocalization.MONSTER_SEQUEL_EXTRA_LIFE_TITLE;
            oConfig.m_sDescriptionDisplayed = ScriptLocalization.MONSTER_SEQUEL_EXTRA_LIFE_ENOUGH_EVIL_POINT.Replace("[EVILPOINT]", Mathf.RoundToInt(GamePlayDataBase.Instance.I_REVIVE_EVILIUM_COST._ValueF).ToString());
            oConfig.m_oMessageBoxButtonTag = MessageBoxButton.MESSAGE_BUTTON_YES | MessageBoxButton.MESSAGE_BUTTON_NO;

            oConfig.m_oOnOKYesNextClose = oReviveData.OnOkRevive;
            oConfig.m_oOnCancelNoBack = oReviveData.OnCancel;
        }
        oConfig.m_bBackground = true;

        TextBox.StartMessageBox(oConfig);
    }

    /// <summary>
    /// Only hides the panel; no evilium is spent and the monster is not spawned.
    /// </summary>
    public void OkCancel(ReviveData oReviveData)
    {
        m_oInGamePanel.Hide();
    }
    public void OkRevive(ReviveData oReviveData)
    {
        foreach (ObjectOnMapBodyPart oBodyPart in oReviveData.m_oBodyPart)
        {
            // Appends each part's current position; UpdatePostionBodyPart uses entry i for part i.
            oReviveData.m_oBodyPartPosition.Add(oBodyPart.transform.position);
        }
        // Drives UpdatePostionBodyPart from 0 to 1 with cubic ease-in over
        // F_BODY_REASSEMBLE_DURATION.
        oReviveData.m_oMovingBodyPart = new SimpleTween<float>(this, oReviveData.UpdatePostionBodyPart, SimpleTweenType.EASE_IN_CUBIC, 0f,1f, F_BODY_REASSEMBLE_DURATION);
        oReviveData.m_oMovingBodyPart.StartTween();
        // The monster is spawned right away, while the tween has only just started.
        OnCreateMonster(oReviveData);
        m_oInGamePanel.Hide();
    }
    void OnCreateMonster(ReviveData oReviveData)
    {
        FXSystem.m_sFXSystem.StartFX((int)FXSystem.FX_TYPE.HAULT_MONSTER_DUST, oReviveData.m_oCenterObject.transform.position);
        GameObject oNewMonster = CharacterSpawn.m_sCharacterSpawn.SpawnMonster(oReviveData.m_oCharactertype, oReviveData.m_oCenterObject.transform.position, true);
        // The snapshot from the dead monster is loaded into the freshly spawned one.
        oNewMonster.GetComponent<Monster>().GetData(oReviveData.m_oDataToClone);
        // Reset comes after GetData, so vitals copied from the snapshot are replaced by reset
        // values.
        oNewMonster.GetComponent<Monster>().m_oCharacterVital.Reset(oNewMonster.GetComponent<Monster>());
        CharacterAI oCharacterAI = oNewMonster.GetComponent<CharacterAI>();
        oCharacterAI.TakeControl(false);
        oCharacterAI.m_oTaskPool.CharacterRevivedClean();

        for (int i = 0; i < oReviveData.m_oBodyPart.Count; ++i)
        {
            oReviveData.m_oBodyPart[i].gameObject.SetActive(false);
        }

        oNewMonster.GetComponent<CharacterVisibility>().Refresh();


        if (m_oOnReviveComplete != null)
        {
            m_oOnReviveComplete();
        }
    }
}
