/*
 * Builds the in-game alert messages shown through UserAlertManager and ties each alert's removal
 * to game events. The nested AlertMessage subclasses listen for a character dying or leaving
 * near-death, characters being disabled, a spawn group starting, a map object being disabled, an
 * objective finishing, an OK press, a build of a given type finishing, or a tap on a registered
 * input. Most subclasses subscribe in a setter and unsubscribe in Remove. Most also write their
 * link in AddData and restore it on load in GetData, plus ResolveRef for object references, and
 * subscribe again at that point. The public methods on the singleton fill in title, text, icon,
 * buttons, highlights, countdown and layout, then hand the message to UserAlertManager with a
 * duplicate policy.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using static ToolExt;
using UnityEngine;

/// <summary>
/// Unity allows only one of this component per GameObject. It also hosts the coroutines started by
/// AlertFoodPeriching and AlertRoadOpening, so those timers run only while this component's
/// GameObject is active.
/// </summary>
[DisallowMultipleComponent]
public class GameUserAlert : Singleton<GameUserAlert>
{
    /// <summary>
    /// Alert bound to a single Character: it removes itself when that character dies and saves the
    /// character's unique ID so the link survives a save and load. Without SetCharacter or a
    /// resolved reference it behaves as a plain alert, which is how AlertAttack, AlertHero and
    /// AlertAnyInfo use it.
    /// </summary>
    public class AlertMessageCharacter : UserAlertManager.AlertMessage
    {
        /// <summary>
        /// May stay null. Remove and AddData check for that, while LinkCharacter and
        /// UnlinkCharacter assume it is set.
        /// </summary>
        protected Character m_oCharacter;

        /// <summary>
        /// Storing before linking matters because LinkCharacter reads the field. Being virtual,
        /// LinkCharacter also picks up subscriptions added by subclasses such as
        /// AlertMessageNearDeath. Each call adds the handlers once more.
        /// </summary>
        public void SetCharacter(Character oCharater)
        {
            m_oCharacter = oCharater;
            LinkCharacter();
        }

        /// <summary>
        /// Death handler for the linked character; it forwards true as bRefreshGUI to the removal
        /// chain.
        /// </summary>
        void OnDie()
        {
            Remove(true);
        }

        public virtual void LinkCharacter()
        {
            // Walks from the character to its vital component to its callback holder, so the
            // character must already have its vital component when this runs.
            m_oCharacter.m_oCharacterVital.m_oCallBacks.m_oOnDie += OnDie;
        }

        public virtual void UnlinkCharacter()
        {
            m_oCharacter.m_oCharacterVital.m_oCallBacks.m_oOnDie -= OnDie;
        }

        public override void Remove(bool bRefreshGUI)
        {
            // Base removal runs first. The null check covers alerts created without a character,
            // which have nothing to unsubscribe.
            base.Remove(bRefreshGUI);
            if (m_oCharacter != null)
                UnlinkCharacter();
        }

        public override void AddData(JObject oData)
        {
            base.AddData(oData);

            // Writes the sentinel "_null_" when no character is linked, so the "Character" key is
            // present in the saved object either way.
            if (m_oCharacter != null)
                oData["Character"] = m_oCharacter.sUniqueID;
            else
                oData["Character"] = "_null_";
        }

        public override void GetData(JObject oData)
        {
            base.GetData(oData);
            // Only records the saved reference token for this alert under the key "Character". The
            // Character object is looked up later in ResolveRef with the same owner and key, so
            // ResolveRef must follow GetData.
            Character.m_sCharacterResolve.ReadRefTokenTemp(this, oData, "Character");
        }

        public override void ResolveRef()
        {
            base.ResolveRef();
            // Turns the recorded token into a Character. When the result is non-null, SetCharacter
            // re-subscribes the callbacks, since delegate subscriptions are not part of the saved
            // data.
            Character.m_sCharacterResolve.ResolveOnObject(this, "Character", ref m_oCharacter);

            if (m_oCharacter != null)
                SetCharacter(m_oCharacter);
        }
    }

    /// <summary>
    /// Alert bound to a group of characters. It shows one head sprite per character, drops
    /// characters as they are disabled, and removes itself once none remain.
    /// </summary>
    public class AlertMessageCharacterList : UserAlertManager.AlertMessage
    {
        /// <summary>
        /// Starts as an empty list so UnlinkCharacters can iterate it before any real list has been
        /// set.
        /// </summary>
        protected List<Character> m_oCharacterList = new List<Character>();

        public void SetCharacterList(List<Character> oCharaterList)
        {
            // Unlinking the old list first keeps handlers from piling up on characters when the
            // list is swapped. The new list is adopted by reference, so later removals in
            // OnCharacterDisable also shrink the caller's list.
            UnlinkCharacters();
            m_oCharacterList = oCharaterList;
            LinkCharacters();
            // Sprites are rebuilt after linking so the displayed heads match the new list.
            RefreshSpritID();
        }

        public virtual void LinkCharacters()
        {
            foreach (Character oChara in m_oCharacterList)
            {
                oChara.m_oCallDisable += OnCharacterDisable;
            }
        }

        public virtual void UnlinkCharacters()
        {
            foreach (Character oChara in m_oCharacterList)
            {
                oChara.m_oCallDisable -= OnCharacterDisable;
            }
        }

        void RefreshSpritID()
        {
            // Reallocates the sprite array to the list's size and fills it in list order with each
            // character's head sprite id. Three characters yield three ids in the same order, and
            // an empty list yields an empty array. Every listed character must carry a
            // CharacterDisplay component.
            m_iSpriteList = new int[m_oCharacterList.Count];
            int iCurrentSpriteID = 0;
            foreach (Character oChara in m_oCharacterList)
            {
                m_iSpriteList[iCurrentSpriteID] = oChara.GetComponent<CharacterDisplay>().m_oHead.spriteId;
                iCurrentSpriteID++;
            }
            // Pushes the new array, the current vertical offset and the overlap fraction to the
            // listener. After Remove this callback is cleared, so nothing is notified.
            if (m_oCallbackSpriteListChange != null)
                m_oCallbackSpriteListChange(m_iSpriteList, m_fSpriteIdY, m_fSpriteIXFractionOverlap);
        }

        /// <summary>
        /// Example with two characters: the first disable leaves one character and a one-entry
        /// sprite array. The second leaves zero, pushes an empty array, then removes the alert. The
        /// character's handler is dropped here because Remove only unlinks characters still in the
        /// list.
        /// </summary>
        void OnCharacterDisable(Character oCharacter)
        {
            m_oCharacterList.Remove(oCharacter);
            oCharacter.m_oCallDisable -= OnCharacterDisable;
            RefreshSpritID();
            if (m_oCharacterList.Count == 0)
            {
                Remove(true);
            }
        }

        public override void Remove(bool bRefreshGUI)
        {
            base.Remove(bRefreshGUI);
            // Clearing the sprite callback stops later list changes from reaching the GUI of a
            // removed alert.
            UnlinkCharacters();
            m_oCallbackSpriteListChange = null;
        }


        public override void AddData(JObject oData)
        {
            base.AddData(oData);

            // Saved form is an array of {"Character": id} objects under "CharacterListUSerAltert".
            // The key spelling must match GetData exactly, or the list is lost on load.
            JArray oCharacterList = new JArray();
            oData.Add("CharacterListUSerAltert", oCharacterList);

            foreach (Character oChara in m_oCharacterList)
            {
                JObject oCharacterRef = new JObject();
                oCharacterRef["Character"] = oChara.sUniqueID;
                oCharacterList.Add(oCharacterRef);
            }
        }

        public override void GetData(JObject oData)
        {
            base.GetData(oData);

            //get the characterlist
            m_oCharacterList.Clear();
            JToken oCharacterList;
            // A missing key leaves the list empty. Each array entry has its token recorded under
            // the shared key "Character", so ResolveList in ResolveRef can collect them all.
            if (oData.TryGetValue("CharacterListUSerAltert", out oCharacterList))
            {
                JArray oCharacterListArray = oData["CharacterListUSerAltert"] as JArray;
                for (int iCharacter = 0; iCharacter < oCharacterListArray.Count; iCharacter++)
                {
                    JObject oCharacterRef = oCharacterListArray[iCharacter] as JObject;
                    Character.m_sCharacterResolve.ReadRefTokenTemp(this, oCharacterRef, "Character");
                }
            }
        }

        public override void ResolveRef()
        {
            base.ResolveRef();
            // The list is resolved into a fresh instance, then SetCharacterList re-links handlers
            // and rebuilds the sprites. The unlink inside SetCharacterList touches only the
            // resolved characters, and removing a delegate that was never added leaves it
            // unchanged.
            m_oCharacterList = new List<Character>();
            Character.m_sCharacterResolve.ResolveList(this, "Character", ref m_oCharacterList);
            SetCharacterList(m_oCharacterList);
        }
    }

    /// <summary>
    /// Character alert that removes itself when the character leaves the near-death state, as well
    /// as when it dies.
    /// </summary>
    public class AlertMessageNearDeath : AlertMessageCharacter
    {
        public override void LinkCharacter()
        {
            // The base call comes first so the death subscription is kept. SetCharacter reaches
            // this override through the virtual call.
            base.LinkCharacter();
            m_oCharacter.m_oCharacterVital.m_oCallBacks.m_oCallExitNearDeath += OnExitNearDeath;
        }
        public override void UnlinkCharacter()
        {
            // Mirror of LinkCharacter, reached from the inherited Remove, so both handlers are
            // detached together.
            base.UnlinkCharacter();
            m_oCharacter.m_oCharacterVital.m_oCallBacks.m_oCallExitNearDeath -= OnExitNearDeath;
        }

        void OnExitNearDeath()
        {
            Remove(true);
        }
    }

    /// <summary>
    /// Alert that disappears when SpawnGroupManager reports the start of a spawn for the stored
    /// group index.
    /// </summary>
    public class AlertMessageGroupArrive : UserAlertManager.AlertMessage
    {
        /// <summary>
        /// Stays 0 until SetGroupIndex or GetData sets it.
        /// </summary>
        int m_iGroupIndex = 0;

        public void SetGroupIndex(int iIndex)
        {
            m_iGroupIndex = iIndex;
            // Removing before adding keeps one subscription even when this is called again, as
            // GetData does after a load.
            Singleton<SpawnGroupManager>.m_sInstance.m_oGroupSpawnStartCallback -= OnGroupSpawn;
            Singleton<SpawnGroupManager>.m_sInstance.m_oGroupSpawnStartCallback += OnGroupSpawn;
        }

        void OnGroupSpawn(int iIndex)
        {
            // Every group start reaches this handler; only a matching index removes the alert.
            if (iIndex == m_iGroupIndex)
            {
                Remove(true);
            }
        }

        public override void Remove(bool bRefreshGUI)
        {
            base.Remove(bRefreshGUI);
            // The check lets Remove run while SpawnGroupManager.m_sInstance is null.
            if (Singleton<SpawnGroupManager>.m_sInstance != null)
            {
                Singleton<SpawnGroupManager>.m_sInstance.m_oGroupSpawnStartCallback -= OnGroupSpawn;
            }
        }

        public override void AddData(JObject oData)
        {
            base.AddData(oData);
            oData["m_iGroupIndex"] = m_iGroupIndex;
        }

        public override void GetData(JObject oData)
        {
            base.GetData(oData);
            // Reads the index into the field, then SetGroupIndex re-subscribes, because the
            // handler itself is not saved.
            oData.GetDataVerif("m_iGroupIndex", ref m_iGroupIndex);
            SetGroupIndex(m_iGroupIndex);
        }
    }

    /// <summary>
    /// Alert tied to one ObjectOnMap: it removes itself when that object's disable callback fires,
    /// and it saves the object's unique ID.
    /// </summary>
    public class AlertMessageObjectOnMap : UserAlertManager.AlertMessage
    {
        ObjectOnMap m_oObjectOnMap;

        public void SetObjectOnMap(ObjectOnMap oObjectOnMap)
        {
            m_oObjectOnMap = oObjectOnMap;
            m_oObjectOnMap.m_oCallbackOnDisable += OnDisableMessage;
        }

        void OnDisableMessage(ObjectOnMap oObjectOnMap)
        {
            // The object passed in is not inspected; any disable callback from the linked object
            // ends the alert.
            Remove(true);
        }

        public override void Remove(bool bRefreshGUI)
        {
            base.Remove(bRefreshGUI);
            // Alerts created without an object, as in AlertMarchand, keep a null field and skip
            // unsubscribing.
            if (m_oObjectOnMap != null)
            {
                m_oObjectOnMap.m_oCallbackOnDisable -= OnDisableMessage;
            }
        }

        public override void AddData(JObject oData)
        {
            base.AddData(oData);

            // Uses the same "_null_" sentinel as the character alert when no object is linked.
            if (m_oObjectOnMap != null)
                oData["ObjectOnMap"] = m_oObjectOnMap.m_sUniqueID;
            else
                oData["ObjectOnMap"] = "_null_";
        }

        public override void GetData(JObject oData)
        {
            base.GetData(oData);
            // Two-step load: the token is only recorded here. ResolveRef turns it into an
            // ObjectOnMap and then re-subscribes through SetObjectOnMap.
            ObjectOnMap.m_sObjectOnMapResolve.ReadRefTokenTemp(this, oData, "ObjectOnMap");
        }

        public override void ResolveRef()
        {
            base.ResolveRef();
            ObjectOnMap.m_sObjectOnMapResolve.ResolveOnObject(this, "ObjectOnMap", ref m_oObjectOnMap);
            if (m_oObjectOnMap != null)
                SetObjectOnMap(m_oObjectOnMap);
        }
    }

    /// <summary>
    /// Alert that removes itself when its Objective signals completion. This class saves nothing
    /// about the objective.
    /// </summary>
    public class AlertMessageObjective : UserAlertManager.AlertMessage
    {
        Objective m_oObjectives;

        public void SetObjectives(Objective oObjectives)
        {
            m_oObjectives = oObjectives;
            // Remove dereferences m_oObjectives, so this must run before the alert is ever
            // removed.
            m_oObjectives.m_oDoneCallback += OnDone;
        }

        void OnDone()
        {
            Remove(true);
        }

        public override void Remove(bool bRefreshGUI)
        {
            base.Remove(bRefreshGUI);

            m_oObjectives.m_oDoneCallback -= OnDone;
        }
    }

    /// <summary>
    /// Rank-up alert: pressing OK grants the reward for the stored rank once, then removes the
    /// alert. The rank and the reward flag are both saved.
    /// </summary>
    public class AlertMessageRank : UserAlertManager.AlertMessage
    {
        int m_iRank;
        /// <summary>
        /// Guards DoReward so the reward is granted at most once per alert, including after a load,
        /// because the flag is saved and restored.
        /// </summary>
        bool m_bRewardTaken;
        public void SetRank(int iRank)
        {
            m_iRank = iRank;
            // Hooks OnOK into the base class's OK callback. GetData calls this again after a load.
            m_oOnOk += OnOK;
        }

        public void OnOK()
        {
            // The flag check and the unsubscribe both prevent a second reward if OK fires again
            // before the alert disappears.
            if (!m_bRewardTaken)
            {
                Singleton<RankManager>.m_sInstance.DoReward(m_iRank);
                m_bRewardTaken = true;
                m_oOnOk -= OnOK;
                Remove(true);
            }
        }

        public override void Remove(bool bRefreshGUI)
        {
            base.Remove(bRefreshGUI);
        }

        public override string GetAlertMessageTitle()
        {
            // Ranks are stored zero-based and shown one-based: m_iRank 0 replaces [RANKLEVEL] with
            // "1", and m_iRank 4 with "5". A title without the placeholder comes back unchanged.
            return base.GetAlertMessageTitle().Replace("[RANKLEVEL]", (m_iRank + 1).ToString());
        }

        public override void AddData(JObject oData)
        {
            base.AddData(oData);
            oData["m_iRank"] = m_iRank;
            oData["m_bRewardTaken"] = m_bRewardTaken;
        }

        public override void GetData(JObject oData)
        {
            base.GetData(oData);
            // m_bRewardTaken is restored before SetRank re-attaches the handler. The handler comes
            // back either way, and only the restored flag stops an already taken reward from being
            // granted again.
            oData.GetDataVerif("m_iRank", ref m_iRank);
            oData.GetDataVerif("m_bRewardTaken", ref m_bRewardTaken);
            SetRank(m_iRank);
        }
    }

    /// <summary>
    /// Alert for Evil League convocations. Pressing OK runs the action for its ConvocationType
    /// once, then removes the alert.
    /// </summary>
    public class AlertEvilContract : UserAlertManager.AlertMessage
    {
        /// <summary>
        /// Selects what OK does in OnOK: contract signing opens the contract intro, and the points
        /// recap only dismisses the alert.
        /// </summary>
        public enum ConvocationType
        {
            EVIL_CONTRACT_SIGN,
            EVIL_POIN_RECAP,
        }
        /// <summary>
        /// Not saved. InitCallback resets it to false, so after a load OK acts again.
        /// </summary>
        bool m_bEvilContractCalled;

        ConvocationType m_eConvocationType;

        public void InitCallback(ConvocationType eConvocationType)
        {
            m_eConvocationType = eConvocationType;
            m_oOnOk += OnOK;
            m_bEvilContractCalled = false;
        }

        public void OnOK()
        {
            if (!m_bEvilContractCalled)
            {
                m_bEvilContractCalled = true;
                // Only EVIL_CONTRACT_SIGN has an action. The other cases go straight on to the
                // unsubscribe and removal below.
                switch (m_eConvocationType)
                {
                    case ConvocationType.EVIL_CONTRACT_SIGN:
                        Singleton<EvilLeagueManager>.m_sInstance.m_oIntroSignContract.Show();
                        break;
                    case ConvocationType.EVIL_POIN_RECAP:
                        break;
                    default:
                        break;
                }

                m_oOnOk -= OnOK;
                Remove(true);
            }
        }

        public override void AddData(JObject oData)
        {
            base.AddData(oData);
            // Only the convocation type is written. GetData passes it back to InitCallback, which
            // re-attaches OnOK and clears the called flag.
            oData["m_eConvocationType"] = JToken.FromObject(m_eConvocationType);
        }

        public override void GetData(JObject oData)
        {
            base.GetData(oData);
            oData.GetDataVerif("m_eConvocationType", ref m_eConvocationType);
            InitCallback(m_eConvocationType);
        }
    }

    /// <summary>
    /// Alert that waits for any build of a given ObjectOnMapType to finish and removes itself at
    /// the first match. It listens on a callback reached through the ObjectOnMapBuild type rather
    /// than through an instance.
    /// </summary>
    public class AlertMessageObjectOnMapTypeBuild : UserAlertManager.AlertMessage
    {
        /// <summary>
        /// The type to wait for. It is saved with JToken.FromObject and read back in GetData.
        /// </summary>
        ObjectOnMapType m_oObjectOnMapType;

        /// <summary>
        /// Leaves the type at its default and subscribes nothing, so GetData must supply the type
        /// and call InitCallback.
        /// </summary>
        public AlertMessageObjectOnMapTypeBuild()
        {

        }

        /// <summary>
        /// Used by the factory methods. It subscribes at once, so the alert reacts to builds even
        /// before AddMessage runs.
        /// </summary>
        public AlertMessageObjectOnMapTypeBuild(ObjectOnMapType oObjectONMapType)
        {
            m_oObjectOnMapType = oObjectONMapType;
            InitCallback();
        }

        public void InitCallback()
        {
            // The event is reached through the type, so every open alert of this class receives
            // every finished build.
            ObjectOnMapBuild.m_oCallbackOnBuildFinished += OnObjectOnMapBuild;
        }

        void OnObjectOnMapBuild(ObjectOnMapBuild oObjectOnMapBuild)
        {
            // Compares types only. Two alerts waiting for PRESS_DESK, such as those from
            // BuildWritingDesk and CraftLetter, are both removed when one desk finishes.
            if (oObjectOnMapBuild.GetObjectOnMapType() == m_oObjectOnMapType)
            {
                Remove(true);
            }
        }

        public override void Remove(bool bRefreshGUI)
        {
            base.Remove(bRefreshGUI);
            // Unsubscribing here detaches the alert from the shared event; otherwise a removed
            // alert would keep receiving build notifications.
            ObjectOnMapBuild.m_oCallbackOnBuildFinished -= OnObjectOnMapBuild;
        }

        public override void AddData(JObject oData)
        {
            base.AddData(oData);

            oData["m_oObjectOnMapType"] = JToken.FromObject(m_oObjectOnMapType);
        }

        public override void GetData(JObject oData)
        {
            base.GetData(oData);

            oData.GetDataVerif("m_oObjectOnMapType", ref m_oObjectOnMapType);
            InitCallback();
        }
    }

    /// <summary>
    /// Alert that removes itself when any of its registered input targets is tapped. Targets are
    /// looked up by index in UserAlertManager's m_oInputTarget table, and only the indices are
    /// saved.
    /// </summary>
    public class AlertMessageOnTap : UserAlertManager.AlertMessage
    {
        /// <summary>
        /// m_oInput holds the looked-up targets for unsubscribing, and m_oInputIndex holds the
        /// matching indices for saving. AddInput appends to both in step.
        /// </summary>
        List<Object2DInputEvent> m_oInput = new List<Object2DInputEvent>();
        List<int> m_oInputIndex = new List<int>();

        public AlertMessageOnTap()
        {

        }

        public void AddInput(int iInputIndex)
        {
            // The index must be valid for m_oInputTarget when this runs, including during GetData
            // on load.
            Object2DInputEvent oInput = UserAlertManager.m_sUserAlertManager.m_oInputTarget[iInputIndex];
            m_oInputIndex.Add(iInputIndex);
            // Removing then adding leaves one tap handler per target even if the same index is
            // added twice. The index and target are still recorded twice in the lists.
            oInput.CallbackTap -= OnTap;
            oInput.CallbackTap += OnTap;
            m_oInput.Add(oInput);
        }

        public void OnTap(Object2DInputEvent oInput)
        {
            // Any registered target ends the alert; which input was tapped is not checked.
            Remove(true);
        }

        public override void Remove(bool bRefreshGUI)
        {
            base.Remove(bRefreshGUI);

            // Detaches from every target, then clears both lists.
            foreach (Object2DInputEvent oInput in m_oInput)
            {
                oInput.CallbackTap -= OnTap;
            }
            m_oInput.Clear();
            m_oInputIndex.Clear();
        }

        //Save

        public override void AddData(JObject oData)
        {
            base.AddData(oData);

            // Saves the index list as a JSON array of integers, for example [0, 1] for
            // AlertBuildRoom.
            oData["m_oInputIndex"] = JToken.FromObject(m_oInputIndex);
        }

        public override void GetData(JObject oData)
        {
            base.GetData(oData);
            // Indices are read into a separate list and re-added through AddInput, which rebuilds
            // m_oInput and resubscribes. Reading straight into m_oInputIndex would leave the
            // targets unlinked.
            List<int> oInputIndex = new List<int>();
            oData.GetDataVerif("m_oInputIndex", ref oInputIndex);
            foreach (int iInput in oInputIndex)
            {
                AddInput(iInput);
            }
        }
    }

    /// <summary>
    /// The factory methods below share one pattern. Each creates the alert subclass whose removal
    /// trigger fits the situation, sets type, title, text, icon, buttons and illustration, then
    /// passes the alert to AddMessage with a duplicate policy. This one is removed once a
    /// BUTCHER_TABLE build finishes, and it leaves m_bDefaultCountDown at the base default.
    /// </summary>
    public void ActivateAlertNoButcherTable()
    {
        AlertMessageObjectOnMapTypeBuild oMessage = new AlertMessageObjectOnMapTypeBuild(ObjectOnMapType.BUTCHER_TABLE);
        oMessage.eAlertMessageType = AlertMessageType.BUTCHER_TABLE_MISSING;
        oMessage.m_eMessageTitle = LocalizeEnum.USER_MESSAGE_NEED_BUTCHER_TABLE;
        oMessage.m_eAlertMessageIcon = AlertMessageIcon.INFO;
        oMessage.m_eMessageText = LocalizeEnum.USER_MESSAGE_NEED_BUTCHER_TABLE_MORE_INFO;
        oMessage.m_eBoxButton = MessageBoxButton.MESSAGE_BUTTON_ARCHIVE;
        oMessage.m_iIllustration1Index = 2;
        UserAlertManager.m_sUserAlertManager.AddMessage(oMessage, UserAlertManager.DuplicateMessageType.DON_T_REPLACE_DUPLICATE);
    }

    public void BuildRedDoor()
    {
        // Removed once a DOOR_VICTIM build finishes. The default countdown is switched off.
        AlertMessageObjectOnMapTypeBuild oMessage = new AlertMessageObjectOnMapTypeBuild(ObjectOnMapType.DOOR_VICTIM);
        oMessage.eAlertMessageType = AlertMessageType.VICTIM_DOOR;
        oMessage.m_eAlertMessageIcon = AlertMessageIcon.INFO;
        oMessage.m_eMessageTitle = LocalizeEnum.USER_MESSAGE_NEED_VICTIM_DOOR;
        oMessage.m_eMessageText = LocalizeEnum.USER_MESSAGE_NEED_VICTIM_DOOR_MORE_INFO;
        oMessage.m_eBoxButton = MessageBoxButton.MESSAGE_BUTTON_ARCHIVE;
        oMessage.m_iIllustration1Index = 0;
        oMessage.m_bDefaultCountDown = false;
        UserAlertManager.m_sUserAlertManager.AddMessage(oMessage, UserAlertManager.DuplicateMessageType.DON_T_REPLACE_DUPLICATE);
    }

    public void BuildWritingDesk()
    {
        // Shares the PRESS_DESK trigger with CraftLetter, so finishing one desk removes both
        // alerts.
        AlertMessageObjectOnMapTypeBuild oMessage = new AlertMessageObjectOnMapTypeBuild(ObjectOnMapType.PRESS_DESK);
        oMessage.AddHighlight(HelpHighlightType.FURNITURE_LETTER_DESK);
        oMessage.AddHighlight(HelpHighlightType.CONSTRUCTION_BUTTON);
        oMessage.AddHighlight(HelpHighlightType.CONSTRUCTION_COMMUNICATION_BUTTON);


        oMessage.eAlertMessageType = AlertMessageType.BUILD_PRESS;
        oMessage.m_eAlertMessageIcon = AlertMessageIcon.INFO;
        oMessage.m_eMessageTitle = LocalizeEnum.USER_MESSAGE_BUILD_PRESS;
        oMessage.m_eMessageText = LocalizeEnum.USER_MESSAGE_BUILD_PRESS_MORE_INFO;
        oMessage.m_eBoxButton = MessageBoxButton.MESSAGE_BUTTON_ARCHIVE;
        oMessage.m_iIllustration1Index = 5;
        oMessage.m_bDefaultCountDown = false;

        UserAlertManager.m_sUserAlertManager.AddMessage(oMessage, UserAlertManager.DuplicateMessageType.DON_T_REPLACE_DUPLICATE);
    }

    public void AlertBuildRoom(bool bFloor,bool bDoor,bool bWall,bool bTask)
    {
        // Tapping input 0 or 1 removes the alert. The flags decide the highlights; for bFloor
        // true, bDoor false, bWall true and bTask false, the list is CONSTRUCTION_BUTTON,
        // CONSTRUCTION_FLOOR_BUTTON, CONSTRUCTION_WALL_BUTTON, CONSTRUCTION_ROOM_BUTTON. The
        // construction and room buttons are highlighted in every case.
        AlertMessageOnTap oMessage = new AlertMessageOnTap();
        oMessage.AddInput(0);//construction
        oMessage.AddInput(1);//task
        oMessage.AddHighlight(HelpHighlightType.CONSTRUCTION_BUTTON);
        if(bFloor)
        {
            oMessage.AddHighlight(HelpHighlightType.CONSTRUCTION_FLOOR_BUTTON);
        }

        if (bDoor)
        {
            oMessage.AddHighlight(HelpHighlightType.CONSTRUCTION_DOOR_BUTTON);
        }

        if (bWall)
        {
            oMessage.AddHighlight(HelpHighlightType.CONSTRUCTION_WALL_BUTTON);
        }

        oMessage.AddHighlight(HelpHighlightType.CONSTRUCTION_ROOM_BUTTON);

        if (bTask)
        {
            oMessage.AddHighlight(HelpHighlightType.TASK_MANAGER_BUTTON);
            oMessage.AddHighlight(HelpHighlightType.TASK_ITEM_GROUP_BUILD);
        }

        oMessage.eAlertMessageType = AlertMessageType.BUILD_ROOM;
        oMessage.m_eAlertMessageIcon = AlertMessageIcon.INFO;
        oMessage.m_eMessageTitle = LocalizeEnum.USER_MESSAGE_BUILD_ROOM;
        oMessage.m_eMessageText = LocalizeEnum.USER_MESSAGE_BUILD_ROOM_MORE_INFO;
        oMessage.m_eBoxButton = MessageBoxButton.MESSAGE_BUTTON_ARCHIVE;
        oMessage.m_iIllustration1Index = 3;
        oMessage.m_iIllustration2Index = 1;
        oMessage.m_oMessageAnchorPos = new Vector2(-140, 210);
        oMessage.m_oMessageAnchorMin = new Vector2(0.5f, 0f);
        oMessage.m_oMessageAnchorMax = new Vector2(0.5f, 0f);
        oMessage.m_bDefaultCountDown = false;
        UserAlertManager.m_sUserAlertManager.AddMessage(oMessage, UserAlertManager.DuplicateMessageType.DON_T_REPLACE_DUPLICATE);
    }
    public void CraftLetter(bool bTask,bool bWritingDesk)
    {
        // Removed when a PRESS_DESK build finishes, not when a letter is crafted. The desk
        // highlight goes through SetObjectOnMapHighlight, and the flags add the craft and
        // task-manager highlights.
        AlertMessageObjectOnMapTypeBuild oMessage = new AlertMessageObjectOnMapTypeBuild(ObjectOnMapType.PRESS_DESK);
        oMessage.SetObjectOnMapHighlight(ObjectOnMapType.PRESS_DESK, HelpHighlightType.OBJECTONMAP_LETTER_DESK);
        if(bWritingDesk)
        {
            oMessage.AddHighlight(HelpHighlightType.CRAFT_LETTER);
        }

        if (bTask)
        {
            oMessage.AddHighlight(HelpHighlightType.TASK_MANAGER_BUTTON);
            oMessage.AddHighlight(HelpHighlightType.TASK_ITEM_GROUP_COMMUNICATION);
        }

        oMessage.eAlertMessageType = AlertMessageType.CRAFT_LETTER;
        oMessage.m_eAlertMessageIcon = AlertMessageIcon.INFO;
        oMessage.m_eMessageTitle = LocalizeEnum.USER_MESSAGE_CRAFT_LETTER;
        oMessage.m_eMessageText = LocalizeEnum.USER_MESSAGE_CRAFT_LETTER_MORE_INFO;
        oMessage.m_eBoxButton = MessageBoxButton.MESSAGE_BUTTON_ARCHIVE;
        oMessage.m_iIllustration1Index = 12;
        oMessage.m_iIllustration2Index = 15;
        oMessage.m_bDefaultCountDown = false;
        UserAlertManager.m_sUserAlertManager.AddMessage(oMessage, UserAlertManager.DuplicateMessageType.DON_T_REPLACE_DUPLICATE);
    }

    public void AlertBasicBench()
    {
        // Removed once a BENCH_BASIC build finishes, and it points at the furniture button and its
        // workshop entry.
        AlertMessageObjectOnMapTypeBuild oMessage = new AlertMessageObjectOnMapTypeBuild(ObjectOnMapType.BENCH_BASIC);
        oMessage.AddHighlight(HelpHighlightType.FURNITURE_BUTTON);
        oMessage.AddHighlight(HelpHighlightType.FURNITURE_WORKSHOP_BUTTON);

        oMessage.eAlertMessageType = AlertMessageType.BASIC_BENCH;
        oMessage.m_eAlertMessageIcon = AlertMessageIcon.INFO;
        oMessage.m_eMessageTitle = LocalizeEnum.USER_MESSAGE_BASIC_BENCH;
        oMessage.m_eMessageText = LocalizeEnum.USER_MESSAGE_BASIC_BENCH_MORE_INFO;
        oMessage.m_eBoxButton = MessageBoxButton.MESSAGE_BUTTON_ARCHIVE;
        oMessage.m_iIllustration1Index = 9;
        oMessage.m_bDefaultCountDown = false;
        UserAlertManager.m_sUserAlertManager.AddMessage(oMessage, UserAlertManager.DuplicateMessageType.DON_T_REPLACE_DUPLICATE);
    }

    public void ActivateTaskManager()
    {
        // Removed by a tap on input 1, the same index that AlertBuildRoom marks as the task input.
        AlertMessageOnTap oMessage = new AlertMessageOnTap();
        oMessage.AddInput(1);
        oMessage.AddHighlight(HelpHighlightType.TASK_MANAGER_BUTTON);
        oMessage.eAlertMessageType = AlertMessageType.ASSIGN_TASK;
        oMessage.m_eAlertMessageIcon = AlertMessageIcon.INFO;
        oMessage.m_eMessageTitle = LocalizeEnum.USER_MESSAGE_ASSIGN_TASK;
        oMessage.m_eMessageText = LocalizeEnum.USER_MESSAGE_ASSIGN_TASK_MORE_INFO;
        oMessage.m_eBoxButton = MessageBoxButton.MESSAGE_BUTTON_ARCHIVE;
        oMessage.m_iIllustration1Index = 1;
        oMessage.m_oMessageAnchorPos = new Vector2(-60, 175);
        oMessage.m_oMessageAnchorMin = new Vector2(0.5f, 0f);
        oMessage.m_oMessageAnchorMax = new Vector2(0.5f, 0f);
        UserAlertManager.m_sUserAlertManager.AddMessage(oMessage, UserAlertManager.DuplicateMessageType.DON_T_REPLACE_DUPLICATE);
    }

    public void ActivateTaskManagerChopWood()
    {
        // Same input and alert type as ActivateTaskManager, with its own text, extra highlight and
        // position.
        AlertMessageOnTap oMessage = new AlertMessageOnTap();
        oMessage.AddInput(1);
        oMessage.AddHighlight(HelpHighlightType.TASK_MANAGER_BUTTON);
        oMessage.AddHighlight(HelpHighlightType.TASK_ITEM_GROUP_CHOP_WOOD_ITEM_BUTTON);
        oMessage.eAlertMessageType = AlertMessageType.ASSIGN_TASK;
        oMessage.m_eAlertMessageIcon = AlertMessageIcon.INFO;
        oMessage.m_eMessageTitle = LocalizeEnum.USER_MESSAGE_ASSIGN_TASK_CHOP_WOOD;
        oMessage.m_eMessageText = LocalizeEnum.USER_MESSAGE_ASSIGN_TASK_CHOP_WOOD_MORE_INFO;
        oMessage.m_eBoxButton = MessageBoxButton.MESSAGE_BUTTON_ARCHIVE;
        oMessage.m_iIllustration1Index = 1;
        oMessage.m_oMessageAnchorPos = new Vector2(-85, 175);
        oMessage.m_oMessageAnchorMin = new Vector2(0.5f, 0f);
        oMessage.m_oMessageAnchorMax = new Vector2(0.5f, 0f);
        oMessage.m_bDefaultCountDown = false;
        UserAlertManager.m_sUserAlertManager.AddMessage(oMessage, UserAlertManager.DuplicateMessageType.DON_T_REPLACE_DUPLICATE);
    }

    public void NeedGatherResources()
    {
        // Removed by a tap on input 3.
        AlertMessageOnTap oMessage = new AlertMessageOnTap();
        oMessage.AddInput(3);
        oMessage.AddHighlight(HelpHighlightType.HARVEST_RESOURCE_BUTTON);
        oMessage.AddHighlight(HelpHighlightType.CHOP_TREE_BUTTON);
        oMessage.eAlertMessageType = AlertMessageType.GATHER_RESSOURCES;
        oMessage.m_eAlertMessageIcon = AlertMessageIcon.INFO;
        oMessage.m_eMessageTitle = LocalizeEnum.USER_MESSAGE_GATHER_RESOUCRE;
        oMessage.m_eMessageText = LocalizeEnum.USER_MESSAGE_GATHER_RESOUCRE_MORE_INFO;
        oMessage.m_eBoxButton = MessageBoxButton.MESSAGE_BUTTON_ARCHIVE;
        oMessage.m_iIllustration1Index = 6;
        oMessage.m_oMessageAnchorPos = new Vector2(-35, 175);
        oMessage.m_oMessageAnchorMin = new Vector2(0.5f, 0f);
        oMessage.m_oMessageAnchorMax = new Vector2(0.5f, 0f);
        oMessage.m_bDefaultCountDown = false;
        UserAlertManager.m_sUserAlertManager.AddMessage(oMessage, UserAlertManager.DuplicateMessageType.DON_T_REPLACE_DUPLICATE);
    }

    public void ActivateAdvertisement()
    {
        // Removed by a tap on input 4.
        AlertMessageOnTap oMessage = new AlertMessageOnTap();
        oMessage.AddInput(4);
        oMessage.AddHighlight(HelpHighlightType.ADVERTISEMENT);
        oMessage.eAlertMessageType = AlertMessageType.ADVERT_MENU;
        oMessage.m_eAlertMessageIcon = AlertMessageIcon.INFO;
        oMessage.m_eMessageTitle = LocalizeEnum.USER_MESSAGE_SELECT_ADVERTISEMENT;
        oMessage.m_eMessageText = LocalizeEnum.USER_MESSAGE_SELECT_ADVERTISEMENT_MORE_INFO;
        oMessage.m_eBoxButton = MessageBoxButton.MESSAGE_BUTTON_ARCHIVE;
        oMessage.m_iIllustration1Index = 16;
        oMessage.m_oMessageAnchorPos = new Vector2(50, 175);
        oMessage.m_oMessageAnchorMin = new Vector2(0.5f, 0f);
        oMessage.m_oMessageAnchorMax = new Vector2(0.5f, 0f);
        oMessage.m_bDefaultCountDown = false;
        UserAlertManager.m_sUserAlertManager.AddMessage(oMessage, UserAlertManager.DuplicateMessageType.DON_T_REPLACE_DUPLICATE);
    }

    public void NeedSleep()
    {
        // Registers no inputs, so no tap removes it, and nothing in this class removes it either.
        // The voice line plays at the player camera's position before the alert is added.
        AlertMessageOnTap oMessage = new AlertMessageOnTap();
        oMessage.eAlertMessageType = AlertMessageType.NEED_SLEEP;
        oMessage.m_eAlertMessageIcon = AlertMessageIcon.WARNING;
        oMessage.m_eMessageTitle = LocalizeEnum.USER_MESSAGE_NEED_SLEEP;
        oMessage.m_eMessageText = LocalizeEnum.USER_MESSAGE_NEED_SLEEP_MORE_INFO;
        oMessage.m_eBoxButton = MessageBoxButton.MESSAGE_BUTTON_ARCHIVE;
        oMessage.m_iIllustration1Index = 8;
        SoundManager.m_sSoundManager.PlayGameSound(SoundName.VOICE_MINION_NEED_TO_SLEEP, MapBuilderInteraction.m_sMapEditorInteraction.m_oPlayerCamera.transform.position);
        UserAlertManager.m_sUserAlertManager.AddMessage(oMessage, UserAlertManager.DuplicateMessageType.DON_T_REPLACE_DUPLICATE);
    }

    public void NeedFood()
    {
        // Built like NeedSleep, with the food text, a different illustration and the food voice
        // line.
        AlertMessageOnTap oMessage = new AlertMessageOnTap();
        oMessage.eAlertMessageType = AlertMessageType.NEED_FOOD;
        oMessage.m_eAlertMessageIcon = AlertMessageIcon.WARNING;
        oMessage.m_eMessageTitle = LocalizeEnum.USER_MESSAGE_NEED_FOOD;
        oMessage.m_eMessageText = LocalizeEnum.USER_MESSAGE_NEED_FOOD_MORE_INFO;
        oMessage.m_eBoxButton = MessageBoxButton.MESSAGE_BUTTON_ARCHIVE;
        oMessage.m_iIllustration1Index = 7;
        SoundManager.m_sSoundManager.PlayGameSound(SoundName.VOICE_MINION_NEED_MORE_FOOD, MapBuilderInteraction.m_sMapEditorInteraction.m_oPlayerCamera.transform.position);
        UserAlertManager.m_sUserAlertManager.AddMessage(oMessage, UserAlertManager.DuplicateMessageType.DON_T_REPLACE_DUPLICATE);
    }


    public void SendExtraFood()
    {
        // Also registers no inputs, and it plays no sound.
        AlertMessageOnTap oMessage = new AlertMessageOnTap();
        oMessage.eAlertMessageType = AlertMessageType.SEND_EXTRA_FOOD;
        oMessage.m_eAlertMessageIcon = AlertMessageIcon.INFO;
        oMessage.m_eMessageTitle = LocalizeEnum.USER_MESSAGE_EXTRA_FOOD;
        oMessage.m_eMessageText = LocalizeEnum.USER_MESSAGE_EXTRA_FOOD_INFO;
        oMessage.m_eBoxButton = MessageBoxButton.MESSAGE_BUTTON_ARCHIVE;
        oMessage.m_iIllustration1Index = 11;
        UserAlertManager.m_sUserAlertManager.AddMessage(oMessage, UserAlertManager.DuplicateMessageType.DON_T_REPLACE_DUPLICATE);
    }

    public void BasicHelp()
    {
        // Removed by a tap on input 2. Its anchors are (1, 0) rather than the (0.5, 0) used by the
        // other positioned tap alerts.
        AlertMessageOnTap oMessage = new AlertMessageOnTap();
        oMessage.AddInput(2);
        oMessage.AddHighlight(HelpHighlightType.HELP_BUTTON);
        oMessage.eAlertMessageType = AlertMessageType.BASIC_HELP;
        oMessage.m_eAlertMessageIcon = AlertMessageIcon.INFO;
        oMessage.m_eMessageTitle = LocalizeEnum.USER_MESSAGE_BASIC_HELP;
        oMessage.m_eMessageText = LocalizeEnum.USER_MESSAGE_BASIC_HELP_INFO;
        oMessage.m_eBoxButton = MessageBoxButton.MESSAGE_BUTTON_ARCHIVE;
        oMessage.m_iIllustration1Index = 10;
        oMessage.m_oMessageAnchorPos = new Vector2(-300, 129);
        oMessage.m_oMessageAnchorMin = new Vector2(1, 0f);
        oMessage.m_oMessageAnchorMax = new Vector2(1, 0f);
        oMessage.m_bDefaultCountDown = false;
        UserAlertManager.m_sUserAlertManager.AddMessage(oMessage, UserAlertManager.DuplicateMessageType.DON_T_REPLACE_DUPLICATE);
    }

    public void BasicControl()
    {


        // A plain AlertMessage with no removal trigger of its own. It reuses the BASIC_HELP type
        // of BasicHelp.
        UserAlertManager.AlertMessage oMessage = new UserAlertManager.AlertMessage();
        oMessage.eAlertMessageType = AlertMessageType.BASIC_HELP;
        oMessage.m_eAlertMessageIcon = AlertMessageIcon.INFO;
        oMessage.m_eMessageTitle = LocalizeEnum.USER_MESSAGE_BASIC_CONTROLS;
        oMessage.m_eMessageText = LocalizeEnum.USER_MESSAGE_BASIC_CONTROLE_MORE_INFO;
        oMessage.m_eBoxButton = MessageBoxButton.MESSAGE_BUTTON_ARCHIVE;
        oMessage.m_bDefaultCountDown = false;
        UserAlertManager.m_sUserAlertManager.AddMessage(oMessage, UserAlertManager.DuplicateMessageType.DON_T_REPLACE_DUPLICATE);
    }

    //
    // CHARACTER
    //
    public void AlertAttack(LocalizeEnum eTitle, LocalizeEnum eMoreInfo)
    {
        // Uses the character alert class but sets no character, so m_oCharacter stays null:
        // nothing is linked, AddData saves "_null_", and Remove skips unlinking. ALLOW_DUPLICATE
        // lets several attack alerts exist at once.
        AlertMessageCharacter oMessage = new AlertMessageCharacter();
        oMessage.eAlertMessageType = AlertMessageType.ENNEMIE_ATTACK;
        oMessage.m_eMessageTitle = eTitle;
        oMessage.m_eMessageText = eMoreInfo;
        oMessage.m_eAlertMessageIcon = AlertMessageIcon.ATTACK;
        oMessage.m_eBoxButton = MessageBoxButton.MESSAGE_BUTTON_ARCHIVE;
        UserAlertManager.m_sUserAlertManager.AddMessage(oMessage, UserAlertManager.DuplicateMessageType.ALLOW_DUPLICATE);
        SoundManager.m_sSoundManager.PlayGameSound(SoundName.VOICE_MINION_UNDER_ATTACK, MapBuilderInteraction.m_sMapEditorInteraction.m_oPlayerCamera.transform.position);
    }

    public void AlertAttackEvent(string sTitle, string sMoreInfo, float fDealyInHour)
    {
        AlertMessageCharacter oMessage = new AlertMessageCharacter();
        oMessage.eAlertMessageType = AlertMessageType.ENNEMIE_ATTACK;
        oMessage.m_oMessageTitleConstruct = sTitle;
        oMessage.m_oMessageTextConstruct = sMoreInfo;
        oMessage.m_eAlertMessageIcon = AlertMessageIcon.ATTACK;
        // Button values are combined with a bitwise OR so both archive and OK apply.
        oMessage.m_eBoxButton = MessageBoxButton.MESSAGE_BUTTON_ARCHIVE | MessageBoxButton.MESSAGE_BUTTON_OK;

        // The delay is already in hours and goes straight to SetCountDownHour. The countdown is
        // shown, and the alert archives when it ends.
        oMessage.SetCountDownHour(fDealyInHour);
        oMessage.m_bArchiveOnCountDownFinished = true;
        oMessage.m_bCountDownDisplay = true;

        UserAlertManager.m_sUserAlertManager.AddMessage(oMessage, UserAlertManager.DuplicateMessageType.ALLOW_DUPLICATE);
        SoundManager.m_sSoundManager.PlayGameSound(SoundName.VOICE_MINION_UNDER_ATTACK, MapBuilderInteraction.m_sMapEditorInteraction.m_oPlayerCamera.transform.position);
    }

    public UserAlertManager.AlertMessage AlertHero(CharacterType[] oHunterTypeList, float fCountDownHour, LocalizeEnum eTitle, LocalizeEnum eMessageText)
    {
        // Returns the message so the caller keeps a handle to it. Like AlertAttack, it links no
        // character.
        AlertMessageCharacter oMessage = new AlertMessageCharacter();
        oMessage.eAlertMessageType = AlertMessageType.HERO_ATTACK;
        oMessage.m_eMessageTitle = eTitle;
        oMessage.m_eAlertMessageIcon = AlertMessageIcon.ATTACK;
        oMessage.m_eMessageText = eMessageText;
        oMessage.m_eBoxButton = MessageBoxButton.MESSAGE_BUTTON_ARCHIVE | MessageBoxButton.MESSAGE_BUTTON_OK;

        oMessage.SetCountDownHour(fCountDownHour);
        oMessage.m_bArchiveOnCountDownFinished = true;
        oMessage.m_bCountDownDisplay = true;

        UserAlertManager.m_sUserAlertManager.AddMessage(oMessage, UserAlertManager.DuplicateMessageType.ALLOW_DUPLICATE);
        return oMessage;
    }

    public UserAlertManager.AlertMessage AlertVictimWillArrive(CharacterGroup oCharacterGroup)
    {
        AlertMessageGroupArrive oMessage = new AlertMessageGroupArrive();
        oMessage.eAlertMessageType = AlertMessageType.VICTIM_ARRIVING;
        oMessage.m_eMessageTitle = LocalizeEnum.USER_MESSAGE_VICTIM_ARRIVING;
        oMessage.m_eMessageText = LocalizeEnum.USER_MESSAGE_VICTIM_ARRIVING_MORE_INFO;
        oMessage.m_eAlertMessageIcon = AlertMessageIcon.WARNING;
        oMessage.m_eBoxButton = MessageBoxButton.MESSAGE_BUTTON_ARCHIVE | MessageBoxButton.MESSAGE_BUTTON_OK;

        // m_fDelay is in in-game seconds and is converted to hours for the countdown.
        oMessage.SetCountDownHour(DayNight.IngameSecondToHour(oCharacterGroup.m_fDelay));
        oMessage.m_bArchiveOnCountDownFinished = true;
        oMessage.m_bCountDownDisplay = true;

        // One sprite entry per arriving character, each holding the same fixed id, with an overlap
        // fraction of 0.5. Three arrivals give an array of three equal entries.
        oMessage.m_iSpriteList = new int[oCharacterGroup.m_oCharacterArriving.Count];
        for (int i = 0; i < oCharacterGroup.m_oCharacterArriving.Count; i++)
        {
            oMessage.m_iSpriteList[i] = 337;
        }
        oMessage.m_fSpriteIdY = 0;
        oMessage.m_fSpriteIXFractionOverlap = 0.5f;
        // Subscribes to spawn starts, so the alert also goes away when this group's spawn begins,
        // whether or not the countdown has finished.
        oMessage.SetGroupIndex(oCharacterGroup.m_iGroupIndex);

        UserAlertManager.m_sUserAlertManager.AddMessage(oMessage, UserAlertManager.DuplicateMessageType.ALLOW_DUPLICATE);
        return oMessage;
    }

    public UserAlertManager.AlertMessage AlertVictimsHasArrived(List<Character> oCharacterList)
    {
        AlertMessageCharacterList oMessage = new AlertMessageCharacterList();
        // Runs before the other fields are set. It links the disable handlers and builds the head
        // sprites from the characters, and the caller's list is kept and shrinks as characters are
        // disabled.
        oMessage.SetCharacterList(oCharacterList);

        oMessage.eAlertMessageType = AlertMessageType.VICTIM_ARRIVING;
        oMessage.m_eMessageTitle = LocalizeEnum.USER_MESSAGE_VICTIM_TO_KILL;
        oMessage.m_eMessageText = LocalizeEnum.USER_MESSAGE_VICTIM_TO_KILL_MORE_INFO;
        oMessage.m_eAlertMessageIcon = AlertMessageIcon.WARNING;
        oMessage.m_eBoxButton = MessageBoxButton.MESSAGE_BUTTON_ARCHIVE | MessageBoxButton.MESSAGE_BUTTON_OK;
        oMessage.m_iIllustration1Index = 13;
        oMessage.m_fSpriteIdY = 0;
        oMessage.m_fSpriteIXFractionOverlap = 0.4f;
        UserAlertManager.m_sUserAlertManager.AddMessage(oMessage, UserAlertManager.DuplicateMessageType.DON_T_REPLACE_DUPLICATE);
        return oMessage;
    }

    public UserAlertManager.AlertMessage AlertEventBuyComeBack(GameEventBuy m_oEventBuy, float fOfferComebackDays)
    {
        AlertMessageGroupArrive oMessage = new AlertMessageGroupArrive();
        oMessage.eAlertMessageType = AlertMessageType.EVENT_BUY;
        oMessage.m_eMessageTitle = m_oEventBuy.m_sTitleDisplayed;
        oMessage.m_eMessageText = LocalizeEnum.GAME_EVENT_COME_BACK;
        oMessage.m_eAlertMessageIcon = AlertMessageIcon.INFO;
        oMessage.m_eBoxButton = MessageBoxButton.MESSAGE_BUTTON_OK;

        // Converts days to hours: 1.5 days gives a 36-hour countdown.
        oMessage.SetCountDownHour(fOfferComebackDays * 24);
        oMessage.m_bArchiveOnCountDownFinished = true;
        oMessage.m_bCountDownDisplay = true;

        UserAlertManager.m_sUserAlertManager.AddMessage(oMessage, UserAlertManager.DuplicateMessageType.ALLOW_DUPLICATE);
        return oMessage;
    }

    public UserAlertManager.AlertMessage AlertEventMarchand(float fCountDownInSecond, ObjectOnMapType oObjectOnMapType)
    {
        UserAlertManager.AlertMessage oMessage = new UserAlertManager.AlertMessage();
        oMessage.eAlertMessageType = AlertMessageType.MARCHAND_ARRIVING;
        oMessage.m_eMessageTitle = LocalizeEnum.EVENT_MARCHANT_ARRIVE;
        // The body text is the display title of the merchant's object type, fetched from
        // InfoManager.
        oMessage.m_oMessageTextConstruct = InfoManager.m_sInfoManager.GetTitle(oObjectOnMapType);
        oMessage.m_eAlertMessageIcon = AlertMessageIcon.INFO;
        oMessage.m_eBoxButton = MessageBoxButton.MESSAGE_BUTTON_OK;

        oMessage.SetCountDownHour(DayNight.IngameSecondToHour(fCountDownInSecond));
        oMessage.m_bArchiveOnCountDownFinished = true;
        oMessage.m_bCountDownDisplay = true;

        UserAlertManager.m_sUserAlertManager.AddMessage(oMessage, UserAlertManager.DuplicateMessageType.ALLOW_DUPLICATE);
        return oMessage;
    }

    public UserAlertManager.AlertMessage AlertEvent(float fCountDownInSecond, EventMessageBox.MessageBoxConfigEvent oMessageConfig)
    {
        UserAlertManager.AlertMessage oMessage = new UserAlertManager.AlertMessage();
        oMessage.eAlertMessageType = AlertMessageType.EVENT_COUNT_DOWN;
        // Title and text come from the event config as ready strings rather than localization
        // keys.
        oMessage.m_oMessageTitleConstruct = oMessageConfig.m_sTitleDisplayed;
        oMessage.m_oMessageTextConstruct = oMessageConfig.m_sDescriptionDisplayed;
        oMessage.m_eAlertMessageIcon = AlertMessageIcon.INFO;
        oMessage.m_eBoxButton = MessageBoxButton.MESSAGE_BUTTON_OK;

        oMessage.SetCountDownHour(DayNight.IngameSecondToHour(fCountDownInSecond));
        oMessage.m_bArchiveOnCountDownFinished = true;
        oMessage.m_bCountDownDisplay = true;

        UserAlertManager.m_sUserAlertManager.AddMessage(oMessage, UserAlertManager.DuplicateMessageType.ALLOW_DUPLICATE);
        return oMessage;
    }

    public void AlertNearDeath(Character oCharacter)
    {
        AlertMessageNearDeath oMessage = new AlertMessageNearDeath();
        // Links both death and leaving near-death, so either one ends the alert. The camera focus
        // target is the character's GameObject.
        oMessage.SetCharacter(oCharacter);
        oMessage.m_oTargetFocusCamera = oCharacter.gameObject;
        oMessage.eAlertMessageType = AlertMessageType.NEAR_DEATH;
        oMessage.m_eMessageTitle = LocalizeEnum.USER_MESSAGE_MONSTER_NEAR_DEATH;
        oMessage.m_eMessageText = LocalizeEnum.USER_MESSAGE_MONSTER_NEAR_DEATH_MORE_INFO;
        oMessage.m_eAlertMessageIcon = AlertMessageIcon.WARNING;
        oMessage.m_eBoxButton = MessageBoxButton.MESSAGE_BUTTON_ARCHIVE;
        // A single sprite: the character's head sprite id, read once here and not refreshed later.
        oMessage.m_iSpriteList = new int[1];
        oMessage.m_iSpriteList[0] = oCharacter.m_oCharacterDisplay.m_oHead.spriteId;
        oMessage.m_fSpriteIdY = 0;
        SoundManager.m_sSoundManager.PlayGameSound(SoundName.VOICE_MINION_ABOUT_DIE, MapBuilderInteraction.m_sMapEditorInteraction.m_oPlayerCamera.transform.position);
        UserAlertManager.m_sUserAlertManager.AddMessage(oMessage, UserAlertManager.DuplicateMessageType.ALLOW_DUPLICATE);
    }

    //
    // OBJECT ON MAP
    //
    public void AlertMarchand()
    {
        // No map object is set, so this alert has no disable trigger and saves "_null_".
        AlertMessageObjectOnMap oMessage = new AlertMessageObjectOnMap();
        oMessage.eAlertMessageType = AlertMessageType.MARCHAND;
        oMessage.m_eAlertMessageIcon = AlertMessageIcon.INFO;
        oMessage.m_eMessageTitle = LocalizeEnum.USER_MESSAGE_MERCHAND;
        oMessage.m_eMessageText = LocalizeEnum.USER_MESSAGE_MERCHAND_MORE_INFO;
        oMessage.m_eBoxButton = MessageBoxButton.MESSAGE_BUTTON_ARCHIVE;

        UserAlertManager.m_sUserAlertManager.AddMessage(oMessage, UserAlertManager.DuplicateMessageType.ALLOW_DUPLICATE);
    }

    public void AlertFoodPeriching()
    {
        // Declared as the base type, so SetObjectOnMap is not called. The coroutine started on
        // this component with a duration of 60 begins before the alert reaches the manager.
        UserAlertManager.AlertMessage oMessage = new AlertMessageObjectOnMap();
        oMessage.eAlertMessageType = AlertMessageType.FOOD_PERICHING;
        oMessage.m_eMessageTitle = LocalizeEnum.USER_MESSAGE_FOOD_PERICHING;
        oMessage.m_eAlertMessageIcon = AlertMessageIcon.WARNING;
        oMessage.m_eMessageText = LocalizeEnum.USER_MESSAGE_FOOD_PERICHING_MORE_INFO;
        oMessage.m_eBoxButton = MessageBoxButton.MESSAGE_BUTTON_ARCHIVE;
        StartCoroutine(UserAlertManager.AlertMessage.StartTime_IndependantDuration(oMessage, 60f));
        SoundManager.m_sSoundManager.PlayGameSound(SoundName.VOICE_FOOD_START_TO_SPOIL, MapBuilderInteraction.m_sMapEditorInteraction.m_oPlayerCamera.transform.position);
        UserAlertManager.m_sUserAlertManager.AddMessage(oMessage, UserAlertManager.DuplicateMessageType.DON_T_REPLACE_DUPLICATE);
    }
    // ROOM
    //

    public void AlertMonsterAngry(Character oCharacter)
    {
        AlertMessageCharacter oMessage = new AlertMessageCharacter();
        oMessage.eAlertMessageType = AlertMessageType.ANGRY_SOON;
        oMessage.m_eMessageTitle = LocalizeEnum.USER_MESSAGE_MONTER_ANGRY_SOON;
        oMessage.m_eAlertMessageIcon = AlertMessageIcon.WARNING;
        oMessage.m_eMessageText = LocalizeEnum.USER_MESSAGE_MONTER_ANGRY_SOON_MORE_INFO;
        oMessage.SetCharacter(oCharacter);
        oMessage.m_oTargetFocusCamera = oCharacter.gameObject;
        SoundManager.m_sSoundManager.PlayGameSound(SoundName.VOICE_MINION_ANGRY, MapBuilderInteraction.m_sMapEditorInteraction.m_oPlayerCamera.transform.position);

        // Uses REPLACE_DUPLICATE, unlike most alerts here, and removes itself if the character
        // dies.
        UserAlertManager.m_sUserAlertManager.AddMessage(oMessage, UserAlertManager.DuplicateMessageType.REPLACE_DUPLICATE);
    }

    public void AlertRoadOpening(float fDurationHour)
    {
        UserAlertManager.AlertMessage oMessage = new AlertMessageObjectOnMap();
        oMessage.eAlertMessageType = AlertMessageType.OPENING_ROAD;
        oMessage.m_eMessageTitle = LocalizeEnum.USER_MESSAGE_ROAD_OPENING;
        oMessage.m_eAlertMessageIcon = AlertMessageIcon.INFO;
        oMessage.m_eMessageText = LocalizeEnum.USER_MESSAGE_ROAD_OPENING_MORE_INFO;
        oMessage.SetCountDownHour(fDurationHour);
        oMessage.m_eBoxButton = MessageBoxButton.MESSAGE_BUTTON_ARCHIVE;
        // The same duration is applied twice: in hours for the countdown, and converted to in-game
        // seconds for the coroutine that times the alert.
        StartCoroutine(UserAlertManager.AlertMessage.StartTime_InGameDuration(oMessage, DayNight.HourToInGameSecond(fDurationHour)));
        UserAlertManager.m_sUserAlertManager.AddMessage(oMessage, UserAlertManager.DuplicateMessageType.REPLACE_DUPLICATE);
    }

    //
    // RESEARCH
    //

    public void AlertResearchDone(ResearchType ResearchType)
    {
        UserAlertManager.AlertMessage oMessage = new AlertMessageObjectOnMap();
        oMessage.eAlertMessageType = AlertMessageType.RESEARCH_DONE;
        oMessage.m_eMessageTitle = LocalizeEnum.USER_MESSAGE_RESEARCH_DONE;
        oMessage.m_eAlertMessageIcon = AlertMessageIcon.INFO;
        // The text key is the title of the finished research, read from ResearchManager's config
        // table indexed by research type.
        oMessage.m_eMessageText = ResearchManager.m_sResearchManager.m_oResearchConfigList[ResearchType].m_eTitle;
        oMessage.m_eBoxButton = MessageBoxButton.MESSAGE_BUTTON_ARCHIVE;

        // A hidden 30 in-game-second countdown that archives the alert when it ends.
        oMessage.SetCountDownHour(DayNight.IngameSecondToHour(30));
        oMessage.m_bArchiveOnCountDownFinished = true;
        oMessage.m_bCountDownDisplay = false;
        SoundManager.m_sSoundManager.PlayGameSound(SoundName.VOICE_RESEARCH_DONE, MapBuilderInteraction.m_sMapEditorInteraction.m_oPlayerCamera.transform.position);
        SoundManager.m_sSoundManager.PlayGameSound(SoundName.USER_ALERT_RESEARCH_COMPLETE, MapBuilderInteraction.m_sMapEditorInteraction.m_oPlayerCamera.transform.position);
        UserAlertManager.m_sUserAlertManager.AddMessage(oMessage, UserAlertManager.DuplicateMessageType.REPLACE_DUPLICATE);
    }

    //
    // INFO
    //
    public void AlertAnyInfo(string sTitle, string sDescription, float fInfoDurationIngameSecond)
    {
        // Character alert without a character. The duration arrives in in-game seconds and is
        // converted to hours for a hidden countdown.
        AlertMessageCharacter oMessage = new AlertMessageCharacter();
        oMessage.eAlertMessageType = AlertMessageType.ANY_INFO;
        oMessage.m_oMessageTitleConstruct = sTitle;
        oMessage.m_eAlertMessageIcon = AlertMessageIcon.INFO;
        oMessage.m_oMessageTextConstruct = sDescription;

        oMessage.SetCountDownHour(DayNight.IngameSecondToHour(fInfoDurationIngameSecond));
        oMessage.m_bArchiveOnCountDownFinished = true;
        oMessage.m_bCountDownDisplay = false;
        UserAlertManager.m_sUserAlertManager.AddMessage(oMessage, UserAlertManager.DuplicateMessageType.ALLOW_DUPLICATE);
    }

    public void AlertObjectives(Objective oObjectives)
    {
        AlertMessageObjective oMessage = new AlertMessageObjective();
        oMessage.eAlertMessageType = AlertMessageType.OBJECTIVES;
        oMessage.m_eMessageTitle = oObjectives.m_eObjectiveTitle;
        // Subscribes to the objective's done callback, and the title and text come from the
        // objective itself.
        oMessage.SetObjectives(oObjectives);
        oMessage.m_eAlertMessageIcon = AlertMessageIcon.LIST_SQUARE;
        oMessage.m_eMessageText = oObjectives.m_eObjectiveMoreInfo;
        oMessage.m_eBoxButton = MessageBoxButton.MESSAGE_BUTTON_ARCHIVE | MessageBoxButton.MESSAGE_BUTTON_OK;
        // Goes through AddMessageObjectif instead of AddMessage, and no duplicate policy is
        // passed.
        UserAlertManager.m_sUserAlertManager.AddMessageObjectif(oMessage);
    }

    public void AlertRank(int iRankDoneIndex)
    {
        AlertMessageRank oMessage = new AlertMessageRank();
        oMessage.eAlertMessageType = AlertMessageType.RANK_UP;
        oMessage.m_eMessageTitle = LocalizeEnum.RANK_NEW_RANK;
        oMessage.m_eAlertMessageIcon = AlertMessageIcon.LEAGUE_VILLAIN;
        // The body text is built by RankManager for this rank and its reward.
        oMessage.m_oMessageTextConstruct = Singleton<RankManager>.m_sInstance.GetTextRankAndReward(iRankDoneIndex);
        oMessage.m_eBoxButton = MessageBoxButton.MESSAGE_BUTTON_OK;
        oMessage.m_oMessageAnchorMin = new Vector2(0.5f, 0.5f);
        oMessage.m_oMessageAnchorMax = new Vector2(0.5f, 0.5f);
        oMessage.m_oOpenSound = SoundName.SUCCEED_IN_RANK;

        // SetRank runs just before AddMessage and attaches OnOK, so the reward is granted when OK
        // is pressed.
        oMessage.SetRank(iRankDoneIndex);
        UserAlertManager.m_sUserAlertManager.AddMessage(oMessage, UserAlertManager.DuplicateMessageType.ALLOW_DUPLICATE);
    }

    public void AlertEvilContractSigning()
    {
        AlertEvilContract oMessage = new AlertEvilContract();
        // Pressing OK opens the contract intro once, then removes the alert.
        oMessage.InitCallback(AlertEvilContract.ConvocationType.EVIL_CONTRACT_SIGN);
        oMessage.eAlertMessageType = AlertMessageType.EVIL_CONTRACT;
        oMessage.m_eAlertMessageIcon = AlertMessageIcon.LEAGUE_VILLAIN;
        oMessage.m_eMessageTitle = LocalizeEnum.EVIL_LEAGUE_OFFICE_CONVOCATION_TITLE;
        oMessage.m_eMessageText = LocalizeEnum.EVIL_LEAGUE_OFFICE_CONVOCATION;
        oMessage.m_eBoxButton = MessageBoxButton.MESSAGE_BUTTON_OK;
        UserAlertManager.m_sUserAlertManager.AddMessage(oMessage, UserAlertManager.DuplicateMessageType.ALLOW_DUPLICATE);
    }

    public void AlertEvilPoint()
    {
        AlertEvilContract oMessage = new AlertEvilContract();
        // Same title and text as AlertEvilContractSigning. EVIL_POIN_RECAP makes OK only dismiss
        // the alert.
        oMessage.InitCallback(AlertEvilContract.ConvocationType.EVIL_POIN_RECAP);
        oMessage.eAlertMessageType = AlertMessageType.EVIL_POINT_REPORT;
        oMessage.m_eAlertMessageIcon = AlertMessageIcon.LEAGUE_VILLAIN;
        oMessage.m_eMessageTitle = LocalizeEnum.EVIL_LEAGUE_OFFICE_CONVOCATION_TITLE;
        oMessage.m_eMessageText = LocalizeEnum.EVIL_LEAGUE_OFFICE_CONVOCATION;
        oMessage.m_eBoxButton = MessageBoxButton.MESSAGE_BUTTON_OK;
        UserAlertManager.m_sUserAlertManager.AddMessage(oMessage, UserAlertManager.DuplicateMessageType.ALLOW_DUPLICATE);
    }

    public void AlertRankHelp()
    {
        // Plain alert pointing at the rank menu. It shares RANK_UP with AlertRank but grants no
        // reward.
        UserAlertManager.AlertMessage oMessage = new UserAlertManager.AlertMessage();
        oMessage.eAlertMessageType = AlertMessageType.RANK_UP;
        oMessage.m_eMessageTitle = LocalizeEnum.USER_MESSAGE_RANK;
        oMessage.m_eAlertMessageIcon = AlertMessageIcon.INFO;
        oMessage.m_eMessageText = LocalizeEnum.USER_MESSAGE_RANK_MORE_INFO;
        oMessage.m_eBoxButton = MessageBoxButton.MESSAGE_BUTTON_ARCHIVE | MessageBoxButton.MESSAGE_BUTTON_OK;
        oMessage.m_oMessageAnchorPos = new Vector2(-150, 225);
        oMessage.m_oMessageAnchorMin = new Vector2(1, 0f);
        oMessage.m_oMessageAnchorMax = new Vector2(1, 0f);
        oMessage.AddHighlight(HelpHighlightType.RANK_MENU);
        oMessage.m_bDefaultCountDown = false;
        UserAlertManager.m_sUserAlertManager.AddMessage(oMessage, UserAlertManager.DuplicateMessageType.ALLOW_DUPLICATE);
    }

    public void AlertEvilTree()
    {
        // Plain warning alert with no removal trigger of its own; duplicates are allowed.
        UserAlertManager.AlertMessage oMessage = new UserAlertManager.AlertMessage();
        oMessage.eAlertMessageType = AlertMessageType.EVIL_TREE_DANGER;
        oMessage.m_eMessageTitle = LocalizeEnum.USER_MESSAGE_EVIL_TREE;
        oMessage.m_eAlertMessageIcon = AlertMessageIcon.WARNING;
        oMessage.m_eMessageText = LocalizeEnum.USER_MESSAGE_EVIL_TREE_INFO;
        oMessage.m_eBoxButton = MessageBoxButton.MESSAGE_BUTTON_ARCHIVE;
        UserAlertManager.m_sUserAlertManager.AddMessage(oMessage, UserAlertManager.DuplicateMessageType.ALLOW_DUPLICATE);
    }
}
