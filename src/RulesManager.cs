/*
 * Counts how often each scoring rule is met and keeps an evilium total mirrored into the inventory
 * as a virtual resource. MakeKill and VictimEscape decide which rules apply and pass them to
 * RulesDone. RulesDone raises the count, adds that rule's points from RulesDataBase, shows
 * floating text and fires m_oRulesCallback. ConvertNbRulesDoneToEviliumPoint later turns all
 * counts into one evilium drop and resets them. Counts are stored through PlayerData events, and
 * the evilium total through AddData and GetData on a JSON object.
 */
using UnityEngine;
using System.Collections.Generic; using AdvancedInspector;
using Newtonsoft.Json.Linq;

public class RulesManager : Singleton<RulesManager> {

    [System.Serializable]
    public class DictionaryRules : AdvancedInspector.UDictionary<RulesType,int>{
    }

    [HideInInspector]
	public DictionaryRules m_oNbRulesDone = new DictionaryRules();

    /// <summary>
    /// Fired after each rule recorded in RulesDone; RulesDisplay listens to it to refresh its
    /// counts.
    /// </summary>
    public ToolExt.SimpleCallBack m_oRulesCallback;

    public Color m_oRulesOKColor;
    public Color m_oRulesFailedColor;
    private ToolExt.SimpleCallBack m_oNbRulesChange;

    private int m_iEviliumIntern;
    /// <summary>
    /// Setting this sends only the difference to the inventory, e.g. going from 10 to 15 adds 5,
    /// then fires m_oSpamChange.
    /// </summary>
    public int m_iNbEvilium
    {
        get
        {
            return m_iEviliumIntern;
        }
        set
        {
            if (Inventory.m_sInventory != null)
            {
                Inventory.m_sInventory.addVirtualInInventory(ObjectOnMapType.EVILIUM, value - m_iEviliumIntern);
            }

            m_iEviliumIntern = value;

            if (m_oSpamChange != null)
            {
                m_oSpamChange();
            }
        }
    }

    public ToolExt.SimpleCallBack m_oSpamChange;



    private Vector3 F_TEXT_RULES_DECAL = new Vector3(0, 10, 0);

    override public void Awake()
    {
        base.Awake();
        // Every rule type starts at 0 so later loops can index any type directly.
        for (int i = 0; i < (int)RulesType.NB_RULES; i++)
	    {
            m_oNbRulesDone.Add((RulesType)i,0);
	    }

        PlayerData.m_oAfterGetData += OnLoad;
        PlayerData.m_oBeforeAddData += OnSave;

        // The inventory may not exist yet during Awake; in that case the EVILIUM handler is
        // registered on the first update instead.
        if (Inventory.m_sInventory == null)
        {
            FirstUpdate.m_oOnFirstUpdate += OnFirstUpdate;
        }
        else
        {
            OnFirstUpdate();
        }
    }

    void OnFirstUpdate()
    {
        Inventory.m_sInventory.m_oVirtualRessource.Add(ObjectOnMapType.EVILIUM, OnDropEvilium);

        // Unsubscribes itself so the handler is registered only once.
        FirstUpdate.m_oOnFirstUpdate -= OnFirstUpdate;
    }

    override public void OnDestroy()
    {
        base.OnDestroy();
        PlayerData.m_oAfterGetData -= OnLoad;
        PlayerData.m_oBeforeAddData -= OnSave;
    }

    void OnDropEvilium(int iQuantity)
    {
        m_iNbEvilium += iQuantity;
    }

    public void MakeKill(Victim oVictim)
    {
        // Rules are counted only at night. By day the kill shows a text with a zero gain and
        // nothing is recorded.
        if (!DayNight.m_sDayNight.m_bIsDay)
        { 
            RoomManager.Room oRoom = oVictim.m_oCharacterMove.m_oCurrentRoom;

            int iVictimIsLeft = 0;

            if (oRoom != null)
            {
                // Counts victims in the room that are not frozen in stone. A count of exactly 1
                // earns KILL_ALONE.
                foreach (var oCharacter in oRoom.m_oCharacterInRoom)
                {
                    if (oCharacter is Victim
                     && oCharacter.m_oCharacterVital.m_fFreezeInStoneTimeLeft == 0)
                    {
                        iVictimIsLeft++;
                    }
                }
            }

            // Dogs earn no kill rules; they score only through VictimEscape.
            if (oVictim.m_eVictimCategorie != VictimCategory.DOG)
            {
                if (iVictimIsLeft == 1 && oRoom != null)
                {
                    //Kill alone
                    RulesDone(RulesType.KILL_ALONE, oVictim.transform.position + F_TEXT_RULES_DECAL);
                }

                //Kill last victime
                if (Victim.m_sVictimeActiveList.Count <= 1)
                {
                    // Reached when at most one victim is still active, so this kill counts as the
                    // last one. A virgin last victim also earns KILL_VIRGIN_LAST.
                    RulesDone(RulesType.BASIC_KILL, oVictim.transform.position + F_TEXT_RULES_DECAL);

                    if (oVictim.m_oVictimCarac.m_bVirgin)
                    {
                        RulesDone(RulesType.KILL_VIRGIN_LAST, oVictim.transform.position + F_TEXT_RULES_DECAL);
                    }

                    if (SoundManager.m_sSoundManager != null && MapBuilderInteraction.m_sMapEditorInteraction != null)
                    {
                        SoundManager.m_sSoundManager.PlayGameSound(SoundName.KILL_ALL_VICTIM_TODAY, MapBuilderInteraction.m_sMapEditorInteraction.m_oPlayerCamera.transform.position);
                    }
                }
            }
            if (m_oNbRulesChange != null)
            {
                m_oNbRulesChange();
            }
        }
        else
        {
            TextFeedBack.m_sTextFeedBack.DisplayText(ScriptLocalization.RULES_NIGHT + (" 0" + MonoExt.GetSpriteRichText("RESSOURCE_Evilium1")), oVictim.transform.position + F_TEXT_RULES_DECAL, true, m_oRulesOKColor, 0.7f);
        }
    }

    

	public void VictimEscape(Victim oVictim){
        if (oVictim.m_eVictimCategorie == VictimCategory.DOG)
        {
            RulesDone(RulesType.DON_T_KILL_DOG, oVictim.transform.position + F_TEXT_RULES_DECAL);
        }
	}

    void RulesDone(RulesType eRulesType, Vector3 vRulesHappenPos)
    {
        if (!m_oNbRulesDone.ContainsKey(eRulesType))
        {
            m_oNbRulesDone.Add(eRulesType, 1);
        }
        else
        {
            m_oNbRulesDone[eRulesType]++;
        }

        // Points per rule come from the data table. A rule worth 5 raises m_iNbEvilium by 5
        // through its setter, which also credits the inventory.
        int iEvilPointGain = RulesDataBase.Instance.Rows[eRulesType]._EvilPoint;

        m_iNbEvilium += iEvilPointGain;

        string sText = ScriptLocalization.GeTerm(RulesDataBase.Instance.Rows[eRulesType]._Localize) + (" +" + iEvilPointGain) + MonoExt.GetSpriteRichText("RESSOURCE_Evilium1");

        TextFeedBack.m_sTextFeedBack.DisplayText(sText, vRulesHappenPos, true, m_oRulesOKColor, 0.7f);

        // An escaped dog is also posted as a warning alert.
        if (eRulesType == RulesType.DON_T_KILL_DOG)
        {
            Singleton<AlertTextManager>.m_sInstance.AddAlertText( sText, AlertTextManager.AlertTextType.WARNING);
        }

        if (m_oRulesCallback != null)
        {
            m_oRulesCallback();
        }
    }
    /// <summary>
    /// Sums count × points over every rule type, e.g. 3 rules worth 5 and one worth 10 give 25, and
    /// resets each count to 0. The sum drops as evilium at the front door, or at the first road
    /// entry if there is no door. Nothing drops when the sum is 0.
    /// </summary>
    public int ConvertNbRulesDoneToEviliumPoint()
    {
        int iAddValue = 0;

        for (int i = 0; i < (int)RulesType.NB_RULES; i++)
        {
            iAddValue += m_oNbRulesDone[(RulesType)i] * RulesDataBase.Instance.Rows[(RulesType)i]._EvilPoint;
            m_oNbRulesDone[(RulesType)i] = 0;
        }

        IntVector2 oDropPos;
        oDropPos = new IntVector2();
        //Position to drop evilum
        if (ObjectOnMapDoor.m_oFrontDoor)
        {
            oDropPos = ObjectOnMapDoor.m_oFrontDoor.m_oGridPosition;
        }
        else
        {
            oDropPos = GridMap.m_sGridMap.GetGridPositionFromWorldPos(GridMap.m_sGridMap.m_oRoadEnterPosition[0]);
        }

        if (iAddValue > 0)
        {
            CraftList m_oDropList = new CraftList();
            m_oDropList.Add(ObjectOnMapType.EVILIUM, iAddValue);

            Inventory.m_sInventory.Drop(m_oDropList, oDropPos, 20);
        }

        return iAddValue;
    }

    void OnSave()
    {
        for (int i = 0; i < (int)RulesType.NB_RULES; i++)
        {
            // Keys join "EvilPoint" with the enum name, e.g. EvilPointBASIC_KILL.
            PlayerData.m_sPlayerData.SetValue("EvilPoint" + (RulesType)i, m_oNbRulesDone[(RulesType)i]);
        }
    }

    void OnLoad()
    {
        for (int i = 0; i < (int)RulesType.NB_RULES; i++)
        {
            // A missing key keeps the current count as the default.
            m_oNbRulesDone[(RulesType)i] = PlayerData.m_sPlayerData.GetValue("EvilPoint" + (RulesType)i, m_oNbRulesDone[(RulesType)i]);
        }
    }

    public void AddData(JObject oData)
    {
        oData["m_iEviliumIntern"] = JToken.FromObject(m_iEviliumIntern);
    }
    public void GetData(JObject oData)
    {
        // Reads the total straight into the field, bypassing the setter, then credits the whole
        // amount to the inventory at once.
        oData.GetDataVerif("m_iEviliumIntern", ref m_iEviliumIntern);

        Inventory.m_sInventory.addVirtualInInventory(ObjectOnMapType.EVILIUM, m_iEviliumIntern);
    }
}
