/*
 * Keeps the research tree built from ResearchDataBase, the basic and advanced research point
 * counts, and the one research currently selected. Points come from inventory drops through the
 * point properties. Each change re-runs CheckCurrentResearch, which pays the cost and completes
 * the selected research once the inventory holds enough. Done flags and the selection are written
 * to and read from PlayerData through save/load events, and the point counts travel through
 * AddData and GetData. Other code asks whether an object type is locked, and why, through the
 * object-to-research lookup.
 */
using UnityEngine;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

/// <summary>
/// Only one research at a time because we would need to manage priority to manage multiple research
/// </summary>
public class ResearchManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake and cleared in OnDestroy. The static helpers read it directly, so they need a
    /// live instance.
    /// </summary>
    public static ResearchManager m_sResearchManager;

    /// <summary>
    /// Filled once by InitResearchList, with one entry per table row.
    /// </summary>
    public Dictionary<ResearchType, ResearchConfig> m_oResearchConfigList = new Dictionary<ResearchType, ResearchConfig>();

    /// <summary>
    /// Maps an object type to the single research that unlocks it. Types absent from this lookup
    /// count as unlocked.
    /// </summary>
    public Dictionary<ObjectOnMapType, ResearchType> m_oResearchForObjectOnMapType = new Dictionary<ObjectOnMapType, ResearchType>();

    public delegate void OnResearchDone(ResearchType eResearch);

    bool m_bResearchListInit = false;

    /// <summary>
    /// Invoked once per research, when it first becomes done.
    /// </summary>
    public static OnResearchDone m_oResearchDoneCallback;

    public Sprite[] m_oIconList;

    public ToolExt.SimpleCallBack m_oResearchPointsAdvancedChange;
    /// <summary>
    /// GetData writes these backing fields directly, which skips the property side effects.
    /// </summary>
    private int m_iResearchPointsBasicIntern = 0;
    public ToolExt.SimpleCallBack m_oResearchPointsBasicChange;
    private int m_iResearchPointsAdvancedIntern = 0;

    /// <summary>
    /// The setter mirrors the change into the inventory as a delta and then fires the change
    /// callback. Example: going from 5 to 8 adds 3 RESEARCH_POINT_BASIC to the inventory.
    /// </summary>
    public int m_iResearchPointsBasic
    {
        get { return m_iResearchPointsBasicIntern; }
        set
        {
            if (Inventory.m_sInventory != null)
            {
               Inventory.m_sInventory.addVirtualInInventory(ObjectOnMapType.RESEARCH_POINT_BASIC, value - m_iResearchPointsBasicIntern);
            }
            m_iResearchPointsBasicIntern = value;

            if (m_oResearchPointsBasicChange != null)
            {
                m_oResearchPointsBasicChange();
            }
        }
    }

    /// <summary>
    /// Works the same way as the basic property, for RESEARCH_POINT_ADVANCED.
    /// </summary>
    public int m_iResearchPointsAdvanced
    {
        get { return m_iResearchPointsAdvancedIntern; }
        set
        {
            if (Inventory.m_sInventory != null)
            {
               Inventory.m_sInventory.addVirtualInInventory(ObjectOnMapType.RESEARCH_POINT_ADVANCED, value - m_iResearchPointsAdvancedIntern);
            }
            m_iResearchPointsAdvancedIntern = value;

            if (m_oResearchPointsAdvancedChange != null)
            {
                m_oResearchPointsAdvancedChange();
            }
        }

    }

    /// <summary>
    /// Shown in the pick-axe upgrade text as a whole percentage: 0.3 becomes "30%".
    /// </summary>
    public float m_fPickAxeFaster = 0.3f;

    /// <summary>
    /// The research waiting for points; NO_RESEARCH means none is selected.
    /// </summary>
    ResearchType m_oCurrentResearch = ResearchType.NO_RESEARCH;

    /// <summary>
    /// The flag inside stops the table from being built twice after Awake.
    /// </summary>
    public void Start()
    {
        InitResearchList();
    }

    public void AddData(JObject oData)
    {
        oData["m_iResearchPointsBasic"] = JToken.FromObject(m_iResearchPointsBasic);
        oData["m_iResearchPointsAdvanced"] = JToken.FromObject(m_iResearchPointsAdvanced);
    }

    /// <summary>
    /// Reads straight into the backing fields, so no callback fires and no delta is computed. The
    /// full loaded amounts are then added to the inventory, which must exist by this point.
    /// </summary>
    public void GetData(JObject oData)
    {
        oData.GetDataVerif<int>("m_iResearchPointsBasic", ref m_iResearchPointsBasicIntern);

        oData.GetDataVerif<int>("m_iResearchPointsAdvanced", ref m_iResearchPointsAdvancedIntern);

        Inventory.m_sInventory.addVirtualInInventory(ObjectOnMapType.RESEARCH_POINT_BASIC, m_iResearchPointsBasicIntern);
        Inventory.m_sInventory.addVirtualInInventory(ObjectOnMapType.RESEARCH_POINT_ADVANCED, m_iResearchPointsAdvancedIntern);


    }

    private void Awake()
    {
        m_sResearchManager = this;

        PlayerData.m_oAfterGetData += OnLoad;
        PlayerData.m_oBeforeAddData += OnSave;

        // Any change to either point count checks again whether the selected research can now be
        // paid.
        m_oResearchPointsBasicChange += CheckCurrentResearch;
        m_oResearchPointsAdvancedChange += CheckCurrentResearch;

        InitResearchList();

        // The inventory hooks need the inventory. If it isn't there yet, registering waits for the
        // first update.
        if (Inventory.m_sInventory == null)
        {
            FirstUpdate.m_oOnFirstUpdate += OnFirstUpdate;
        }
        else
        {
            OnFirstUpdate();
        }
    }

    /// <summary>
    /// Lets picked-up research point objects feed the point properties. The unsubscribe makes this
    /// run once, and it is harmless when Awake calls the method directly.
    /// </summary>
    private void OnFirstUpdate()
    {
        Inventory.m_sInventory.m_oVirtualRessource.Add(ObjectOnMapType.RESEARCH_POINT_BASIC, OnDropBasicResearch);
        Inventory.m_sInventory.m_oVirtualRessource.Add(ObjectOnMapType.RESEARCH_POINT_ADVANCED, OnDropAdvancedResearch);
        FirstUpdate.m_oOnFirstUpdate -= OnFirstUpdate;


    }

    void OnDestroy()
    {
        m_oResearchPointsBasicChange -= CheckCurrentResearch;
        m_oResearchPointsAdvancedChange -= CheckCurrentResearch;

        PlayerData.m_oAfterGetData -= OnLoad;
        PlayerData.m_oBeforeAddData -= OnSave;
        m_oResearchConfigList.Clear();
        m_sResearchManager = null;
        m_bResearchListInit = false;
    }

    /// <summary>
    /// This goes through the property, so the inventory update, the callbacks and the research
    /// check all follow.
    /// </summary>
    private void OnDropBasicResearch(int iQuantity)
    {
        m_iResearchPointsBasic += iQuantity;
    }

    private void OnDropAdvancedResearch(int iQuantity)
    {
        m_iResearchPointsAdvanced += iQuantity;
    }

    /// <summary>
    /// Called from Awake, Start and every lock lookup. The flag builds the tables only once, but
    /// the pick-axe text at the end is set on every call.
    /// </summary>
    private void InitResearchList()
    {
        // Icons are taken by position, one per row, in the table's enumeration order.
        Error.AssertText(m_oIconList.Length == 19, "need one icon for each research");
        if(!m_bResearchListInit)
        {
            int iIcon = 0;
            foreach (KeyValuePair<ResearchType, ResearchDataRow> oRow in ResearchDataBase.Instance.Rows)
            {
                ResearchConfig oConfig = new ResearchConfig();

                oConfig.m_eTitle = oRow.Value._Title;

                oConfig.SetDescription( oRow.Value._Description);

                oConfig.m_oIcon = m_oIconList[iIcon];

                oConfig.m_iBasicPointsCost = oRow.Value._BasicPoint;

                oConfig.m_iAdvancedPointsCost = oRow.Value._AdvancedPoint;

                oConfig.m_oResearchConfigNeedToBeUnlockBefore = oRow.Value._ResearchDependency;

                oConfig.m_oObjectUnlocked = oRow.Value._ObjectOnMapTypeUnlocked;

                // Remove drops only the first NO_OBJECT; the check in the loop below skips any
                // others.
                oConfig.m_oObjectUnlocked.Remove(ObjectOnMapType.NO_OBJECT);

                m_oResearchConfigList.Add(oRow.Key, oConfig);

                foreach ( ObjectOnMapType oObjectOnMap in oConfig.m_oObjectUnlocked)
                {
                    if (oObjectOnMap != ObjectOnMapType.NO_OBJECT)
                    {
                        // An object type may belong to one research only. On a repeat, the log
                        // names it just before Dictionary.Add throws on the duplicate key.
                        if (m_oResearchForObjectOnMapType.ContainsKey(oObjectOnMap))
                        {

                            Debug.Log("Research already contain " + oObjectOnMap.ToString() + " " + oRow.Key.ToString());
                        }
                        m_oResearchForObjectOnMapType.Add(oObjectOnMap, oRow.Key);
                    }
                }
                iIcon++;
            }

            m_bResearchListInit = true;
        }

        // This runs outside the flag check and expects PICK_AXE_UPGRADE to be in the table.
        m_oResearchConfigList[ResearchType.PICK_AXE_UPGRADE].m_oReplaceToken = "[SPEED]";
        m_oResearchConfigList[ResearchType.PICK_AXE_UPGRADE].m_oReplaceValue = ((int)(m_fPickAxeFaster * 100f)).ToString() + "%";
    }

    /// <summary>
    /// NO_RESEARCH counts as done, which is what makes objects with no locking research unlocked.
    /// </summary>
    public static bool IsResearchDone(ResearchType eResearchType)
    {
        if (eResearchType == ResearchType.NO_RESEARCH ||
            m_sResearchManager.m_oResearchConfigList[eResearchType].m_bDone)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// True only for the selected research. With none selected, NO_RESEARCH matches itself.
    /// </summary>
    public bool IsResearchWaitingForResources(ResearchType eCheckedType)
    {
        if (eCheckedType == m_oCurrentResearch)
        {
            return true;
        }
        
        return false;
    }

    /// <summary>
    /// The callback and achievement progress fire only on the first transition to done, so repeated
    /// calls count once.
    /// </summary>
    public static void SetResearchDone(ResearchType eResearchType)
    {
        if (m_sResearchManager.m_oResearchConfigList[eResearchType].m_bDone == false)
        {
            m_sResearchManager.m_oResearchConfigList[eResearchType].m_bDone = true;

            if (m_oResearchDoneCallback != null)
            {
                m_oResearchDoneCallback(eResearchType);
            }

            Singleton<AchievementManager>.m_sInstance.ProgressAchievement(AchievementManager.AchievementId.ACHIEVEMENT_ALL_RESEARCH);

        }
    }

    /// <summary>
    /// Replaces any current selection, and checks at once, so a research that is already affordable
    /// completes immediately. ResearchPanel.m_sResearchPanel must exist here.
    /// </summary>
    public void SetNewResearch(ResearchType eNewResearch)
    {
        if (IsResearchDone(eNewResearch) == false)
        {
            m_oCurrentResearch = eNewResearch;
            ResearchPanel.m_sResearchPanel.RefreshItemsDisplayed();
            ResearchPanel.m_sResearchPanel.RefreshButtonsDisplayed();

            CheckCurrentResearch();
        }
    }


    /// <summary>
    /// Nothing is refunded, because points are spent only when a research completes.
    /// </summary>
    public void CancelCurrentResearch()
    {
        m_oCurrentResearch = ResearchType.NO_RESEARCH;
    }

    /// <summary>
    /// During payment the check unsubscribes itself. Otherwise the first subtraction would fire it
    /// again while the research is still selected, and it could pay a second time.
    /// </summary>
    public void CheckCurrentResearch()
    {
        if (m_oCurrentResearch  != ResearchType.NO_RESEARCH && EnoughPointForResearch(m_oCurrentResearch))
        {
            //Avoid adding callback on each change
            m_oResearchPointsBasicChange -= CheckCurrentResearch;
            m_oResearchPointsAdvancedChange -= CheckCurrentResearch;

            // Paying goes through the properties, so the inventory is debited too.
            m_iResearchPointsBasic -= m_oResearchConfigList[m_oCurrentResearch].m_iBasicPointsCost;
            m_iResearchPointsAdvanced -= m_oResearchConfigList[m_oCurrentResearch].m_iAdvancedPointsCost;

            m_oResearchPointsBasicChange += CheckCurrentResearch;
            m_oResearchPointsAdvancedChange += CheckCurrentResearch;

            ResearchDone();
        }
    }

    /// <summary>
    /// Compares the costs with the inventory's available counts, not with the fields here.
    /// </summary>
    public bool EnoughPointForResearch(ResearchType oResearchType)
    {
        if (oResearchType == ResearchType.NO_RESEARCH ||
            ((Inventory.m_sInventory.GetNbObjectOnMapAvailableToUseInInventory(ObjectOnMapType.RESEARCH_POINT_BASIC) >=
            m_oResearchConfigList[oResearchType].m_iBasicPointsCost) &&
            Inventory.m_sInventory.GetNbObjectOnMapAvailableToUseInInventory(ObjectOnMapType.RESEARCH_POINT_ADVANCED) >=
            m_oResearchConfigList[oResearchType].m_iAdvancedPointsCost))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// The research is marked done and alerted before the selection is cleared, since both use
    /// m_oCurrentResearch.
    /// </summary>
    public void ResearchDone()
    {
        SetResearchDone(m_oCurrentResearch);
        Singleton<GameUserAlert>.m_sInstance.AlertResearchDone(m_oCurrentResearch);
        m_oCurrentResearch = ResearchType.NO_RESEARCH;

        if (ResearchPanel.m_sResearchPanel != null)
        {
            ResearchPanel.m_sResearchPanel.RefreshItemsDisplayed();
            ResearchPanel.m_sResearchPanel.RefreshButtonsDisplayed();
        }
    }

    /// <summary>
    /// Keys are built from the enum member names, so renaming a ResearchType member changes its
    /// save key.
    /// </summary>
    private void OnSave()
    {
        foreach (KeyValuePair<ResearchType, ResearchConfig> oConfig in m_oResearchConfigList)
        {
            PlayerData.m_sPlayerData.SetValue("ResearchDone_" + oConfig.Key.ToString(), oConfig.Value.m_bDone);
        }

        PlayerData.m_sPlayerData.SetValue("ResearchInProgress", (int)m_oCurrentResearch);
    }

    /// <summary>
    /// A missing key loads as not done.
    /// </summary>
    private void OnLoad()
    {
        foreach (KeyValuePair<ResearchType, ResearchConfig> oConfig in m_oResearchConfigList)
        {
            oConfig.Value.m_bDone = PlayerData.m_sPlayerData.GetValue("ResearchDone_" + oConfig.Key.ToString(), false);
        }

        // A missing key gives -1 cast to ResearchType.
        m_oCurrentResearch = (ResearchType)PlayerData.m_sPlayerData.GetValue("ResearchInProgress", -1);

        Singleton<AchievementManager>.m_sInstance.ProgressAchievement(AchievementManager.AchievementId.ACHIEVEMENT_ALL_RESEARCH);
    }

    public bool IsLock(ObjectOnMapType oObjectOnMapType)
    {
        return !IsResearchDone(getLockingResearchType(oObjectOnMapType));
    }

    /// <summary>
    /// Rebuilds the tables first if needed, so lookups work even before Awake has built them.
    /// </summary>
    ResearchType getLockingResearchType(ObjectOnMapType eObjectType)
    {
        InitResearchList();
        if (m_oResearchForObjectOnMapType.ContainsKey(eObjectType))
        {
            return m_oResearchForObjectOnMapType[eObjectType];
        }
        // if NO_OBJECT is not link to anything so considered unlock
        return ResearchType.NO_RESEARCH;
    }

    public List<ObjectOnMapType> GetUnlockList(ResearchType oResearchType)
    {
        return m_oResearchConfigList[oResearchType].m_oObjectUnlocked;
    }

    /// <summary>
    /// Example: an object locked by a research yields the localized lock phrase, a space, then the
    /// localized research title. Unlocked objects yield an empty string.
    /// </summary>
    public string LockReason(ObjectOnMapType oObjectOnMapType)
    {
        ResearchType eResearch = getLockingResearchType(oObjectOnMapType);

        if (eResearch != ResearchType.NO_RESEARCH)
        {
            ResearchConfig oConfig = m_oResearchConfigList[eResearch];
            return ScriptLocalization.GeTerm(LocalizeEnum.LOCK_NEED_RESEARCH) + " " + (ScriptLocalization.GeTerm(oConfig.m_eTitle));
        }
        else
        {
            return string.Empty;
        }
    }

    /// <summary>
    /// A research has at most one prerequisite, and it stays locked until that prerequisite is
    /// done.
    /// </summary>
    public bool IsResearchLocked(ResearchType oResearchType)
    {
        return m_oResearchConfigList[oResearchType].m_oResearchConfigNeedToBeUnlockBefore != ResearchType.NO_RESEARCH &&
            !m_oResearchConfigList[m_oResearchConfigList[oResearchType].m_oResearchConfigNeedToBeUnlockBefore].m_bDone;
    }
}
