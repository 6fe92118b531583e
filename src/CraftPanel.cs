/*
 * Lets the player choose a recipe from a crafter object on the map, pick how many to make, and add
 * that order to the crafter's queue. There are three quantity modes: a fixed count, an infinite
 * run, or a maintained "at least" level. SetCrafter binds the panel to a crafter, subscribes to
 * its craft-finished event, and fills the recipe list (pool type 0) and the queue list (pool type
 * 1) from one pool. Recipe entries call SelectReceipe and queue entries call CancelCraftQueue or
 * OnSwap, all through the static instance, and each queue change rebuilds the queue rows. Counts
 * are kept in packs, while the texts show packs multiplied by the recipe's pack size.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using System.Collections.Generic;

public class CraftPanel : InGamePanel
{
    public GameObject m_oReceipeUI;
    public GameObject m_oCraftQueueUI;
    public GameObject m_oCraftReceipeUI;
    public PoolManager m_oReceipePool;
    [HideInInspector]
    public ObjectOnMapCrafter m_oCrafter;
    public CraftListGUI m_oCraftListGUINeeds;
    public CraftListGUI m_oCraftListGUIProduce;
    /// <summary>
    /// Static instance set in Awake and cleared in OnDestroy; CraftReceipeGUI and CraftQueueGUI
    /// reach the panel through it.
    /// </summary>
    public static CraftPanel m_sCraftPanel;
    public Object2DInputEvent m_oPanelInPutEvent;
    /// <summary>
    /// -1 means no recipe is selected; it is the index passed to QueueCrafting.
    /// </summary>
    public int m_iReceipeIndexSelected;
    public TextMeshProUGUI m_CrafterName;
    public GameObject m_oCrafterIconPos;
    GameObject m_oCrafterIcon = null;
    public GameObject m_oButtonCraft;
    public GameObject m_oCraftNbDisplay;
    public GUIFollowIngame m_oGUIFollowIngame;
    public TextMeshProUGUI m_iInfiniteCraftText;
    public TextMeshProUGUI m_iNbCraftText;
    public TextMeshProUGUI m_iNbCraftTextMaintain;
    public Image m_oBackInfinite;
    public Image m_oBackCraftQuantity;
    public Image m_oBackCraftQuantityMaintain;

    /// <summary>
    /// Chooses which count OnCraft sends: true sends m_iNbCraftMaintain, false sends m_iNbCraft.
    /// </summary>
    bool m_bAtLeast = false;
    AllButtonActivation m_oButtonActive = new AllButtonActivation();
    /// <summary>
    /// Fixed count in packs, never below 1 through the minus buttons; OnInfiniteCraft sets it to
    /// -1.
    /// </summary>
    int m_iNbCraft = 1;
    int m_iNbCraftMaintain = 1;
    /// <summary>
    /// Items produced per craft of the selected recipe; every displayed quantity is a pack count
    /// multiplied by this value.
    /// </summary>
    int m_iNbCraftPackSize = 1;
    ObjectOnMapType m_oTypeProduceSelected = ObjectOnMapType.NO_OBJECT;

    public TextMeshProUGUI m_ProduceTextTitle;
    public TextMeshProUGUI m_ProduceTextDesc;
    public TextMeshProUGUI m_ProducePack;
    public TextMeshProUGUI[] m_NumberAddedSmall;
    public TextMeshProUGUI[] m_NumberAddedBig;
    public TextMeshProUGUI[] m_NumberRemoveSmall;
    public TextMeshProUGUI[] m_NumberRemoveBig;

    HashSet<ObjectOnMapType> m_oObjectOnMapTypeHighlight = new HashSet<ObjectOnMapType>();
    int m_iReceipeStepQuantity = 1;

    public GameListView m_oReceipeList;
    public GameListView m_oQueueList;

    public CraftPanel()
    {
    }

    public void Awake()
    {
		m_sCraftPanel = this;
    }

	private void  OnDestroy()
	{
		m_sCraftPanel = null;

	}
    
    public override void OnEnable()
    {
        base.OnEnable();
        Hide();
        // No recipe index equals -1, so the next SelectReceipe always resets the quantities.
        m_iReceipeIndexSelected = -1;
        m_oTypeProduceSelected = ObjectOnMapType.NO_OBJECT;
    }

    public override void OnDisable()
    {
        base.OnDisable();
        // Detaches from the crafter's finish event so it no longer rebuilds the queue of a
        // disabled panel.
        if (m_oCrafter != null)
            m_oCrafter.m_oOnCraftFinished -= OnCraftFinished;
    }

    public override void Show()
    {
        base.Show();
        
        // The craft button, quantity controls and product texts stay hidden until SelectReceipe
        // turns them on.
        m_oButtonCraft.SetActive(false);
        m_oCraftNbDisplay.SetActive(false);
        m_ProduceTextTitle.gameObject.SetActive(false);
        m_ProduceTextDesc.gameObject.SetActive(false);
    }

    public override void Hide()
    {
        base.Hide();

        
        if (m_oCrafter != null)
            m_oCrafter.m_oOnCraftFinished -= OnCraftFinished;

        if(m_oCrafterIcon != null)
        {
            // Returns the crafter icon to the shared icon pool so the next SetCrafter can take a
            // fresh one.
            ObjectOnMapIcons.m_sObjectOnMapIcons.FreeNotRecycleByDisableGameObject(m_oCrafterIcon);
            m_oCrafterIcon = null;
        }
    }

    public void SetCrafter(ObjectOnMapCrafter oCraft)
    {
        // Unsubscribe from the previous crafter first, so that after a switch only the new
        // crafter's event refreshes this panel.
        if (m_oCrafter != null)
            m_oCrafter.m_oOnCraftFinished -= OnCraftFinished;

        m_oReceipeList.RemoveAllItem();
        // Returns the pooled recipe and queue entries before both lists are rebuilt for the new
        // crafter.
        m_oReceipePool.FreeAll();
        m_oCrafter = oCraft;
        m_oCrafter.m_oOnCraftFinished += OnCraftFinished;
        m_oGUIFollowIngame.SetObjectToFollow(oCraft.gameObject);

        m_CrafterName.text = oCraft.GetTitle();

        if (m_oCrafterIcon != null)
        {
            ObjectOnMapIcons.m_sObjectOnMapIcons.FreeNotRecycleByDisableGameObject(m_oCrafterIcon);
            m_oCrafterIcon = null;
        }

        // The icon is taken from the icon pool by the crafter's map type and parented at the icon
        // anchor with zero local offset.
        m_oCrafterIcon = ObjectOnMapIcons.m_sObjectOnMapIcons.GetFreeGameObject((int)oCraft.GetObjectOnMapType(), false);
        m_oCrafterIcon.transform.SetParent(m_oCrafterIconPos.transform, false);
        m_oCrafterIcon.transform.localPosition = Vector3.zero;
        m_oCrafterIcon.GetComponent<ObjectOnMapIcon>().HideAllText();

        // Uses the pack size of the last selected recipe; SelectReceipe recomputes it when a
        // recipe is picked.
        ResetQuantity();
        for (int iNbReceipe = 0; iNbReceipe < oCraft.GetCraftReceip().Length; iNbReceipe++)
        {            
            GameObject oCloneReceip = null;
            // One pooled entry of type 0 per recipe, given its array index so a click maps back to
            // the same recipe.
            oCloneReceip = m_oReceipePool.GetFreeGameObject(0);
            oCloneReceip.transform.localScale = Vector3.one;
            m_oReceipeList.AddITem(oCloneReceip);

            CraftReceipeGUI oReceip = oCloneReceip.GetComponent<CraftReceipeGUI>();
            oReceip.SetReceipe(oCraft.GetCraftReceip()[iNbReceipe], iNbReceipe);
        }
        m_oReceipeList.ResetScrollBegin();
        RefreshReceipeQueue();
    }

    void ResetQuantity()
    {
        m_iNbCraft = 1;
        // Example with pack size 5: the count text shows "5", the small step labels show "5" and
        // "-5", and the big step labels show "50" and "-50".
        m_iNbCraftText.text = (m_iNbCraft * m_iNbCraftPackSize).ToString();
        m_bAtLeast = false;

        m_iNbCraftMaintain = 1;
        m_iNbCraftTextMaintain.text = (m_iNbCraftMaintain * m_iNbCraftPackSize).ToString();
        
        foreach (TextMeshProUGUI oText in m_NumberAddedSmall)
            oText.text = m_iNbCraftPackSize.ToString();
        foreach (TextMeshProUGUI oText in m_NumberRemoveSmall)
            oText.text = (-m_iNbCraftPackSize).ToString();
        foreach (TextMeshProUGUI oText in m_NumberAddedBig)
            oText.text = (m_iNbCraftPackSize * 10).ToString();
        foreach (TextMeshProUGUI oText in m_NumberRemoveBig)
            oText.text = (-m_iNbCraftPackSize * 10).ToString();

        // Highlights the fixed-count mode as the default after a reset.
        DisplaySelectNbCraft();
    }

    void RefreshReceipeQueue()
    {
        m_oQueueList.RemoveAllItem();
        // Frees only type 1 (queue) entries, so the recipe entries built by SetCrafter stay in
        // place.
        m_oReceipePool.FreeObjectType(1);
        for (int iNbReceipe = 0; iNbReceipe < m_oCrafter.m_oReceipeQueueToCraft.Count; iNbReceipe++)
        {
            GameObject oCloneReceip = m_oReceipePool.GetFreeGameObject(1);
            oCloneReceip.transform.localScale = Vector3.one;
            m_oQueueList.AddITem(oCloneReceip);
            CraftQueueGUI oCraftQueueGUI = oCloneReceip.GetComponent<CraftQueueGUI>();
            // The index lets each row choose its reorder arrows and tell OnSwap which position to
            // move.
            oCraftQueueGUI.m_iIndexInCraftQueue = iNbReceipe;
            oCraftQueueGUI.SetCraftQueue(m_oCrafter.m_oReceipeQueueToCraft[iNbReceipe], m_oCrafter);
        }
        // Runs after every row exists, because each row's arrows depend on the final queue length.
        UpdateCraftArrow();
        m_oQueueList.ResetScrollEnd();
    }

    void OnCraftFinished()
    {
        RefreshReceipeQueue();
    }

    public void SelectReceipe(CraftReceipe oCraftReceipe, int iReceipIndex)
    {
        // Compared before the field is overwritten, so a pack size change can still trigger the
        // reset.
        bool bPackSizeChanged = m_iNbCraftPackSize != oCraftReceipe.m_fCraftProduce.GetNbOneType();
        m_iNbCraftPackSize = oCraftReceipe.m_fCraftProduce.GetNbOneType();
        // Picking the same recipe again with the same pack size keeps the quantities the player
        // already set.
        if (iReceipIndex != m_iReceipeIndexSelected || bPackSizeChanged)
        {
            ResetQuantity();
        }
        m_oTypeProduceSelected = oCraftReceipe.m_fCraftProduce.GetOneType();

        // For a locked product only the lock title and reason are shown; the selected index and
        // the need and produce lists are left as they were.
        if (ResearchManager.m_sResearchManager.IsLock(m_oTypeProduceSelected))
        {
            m_ProduceTextTitle.text = ScriptLocalization.GeTerm(LocalizeEnum.TECH_LOCKED);
            m_ProduceTextDesc.text = ResearchManager.m_sResearchManager.LockReason(m_oTypeProduceSelected);
            m_ProduceTextTitle.gameObject.SetActive(true);
            m_ProduceTextDesc.gameObject.SetActive(true);
        }
        else
        {

            // The needs list compares against warehouse contents and tile color; the produce list
            // shows only icons and amounts.
            m_oCraftListGUINeeds.SetList(oCraftReceipe.m_fCraftNeed, true, CraftListGUI.DisplayType.ICON | CraftListGUI.DisplayType.NEED | CraftListGUI.DisplayType.COMPARE_WAREHOUSE | CraftListGUI.DisplayType.TILE_COLOR);
            m_oCraftListGUIProduce.SetList(oCraftReceipe.m_fCraftProduce, false, CraftListGUI.DisplayType.ICON | CraftListGUI.DisplayType.PRODUCE);
            m_iReceipeIndexSelected = iReceipIndex;
            m_oButtonCraft.SetActive(true);
            m_oCraftNbDisplay.SetActive(true);

            if (m_oTypeProduceSelected != ObjectOnMapType.NO_OBJECT)
            {
                // A pooled map object of the product type is read only for its title and
                // description.
                m_ProduceTextTitle.text = ObjectOnMapManager.m_sObjectOnMapManager.AccessNextFreeGameObject((int)m_oTypeProduceSelected).GetComponent<ObjectOnMap>().GetTitle();
                int iPackSize = oCraftReceipe.m_fCraftProduce.GetNbOneType();
                if (iPackSize > 0)
                {
                    m_ProducePack.gameObject.SetActive(true);
                    // The localized pack text has its "[NUMBER]" placeholder replaced, for example
                    // with "5".
                    m_ProducePack.text = ScriptLocalization.CRAFT_PACK.Replace("[NUMBER]", iPackSize.ToString());
                }
                else
                {
                    m_ProducePack.gameObject.SetActive(false);
                }

                m_ProduceTextDesc.text = InfoManager.m_sInfoManager.GetDescription(ObjectOnMapManager.m_sObjectOnMapManager.AccessNextFreeGameObject((int)m_oTypeProduceSelected).GetComponent<ObjectOnMap>());
                m_ProduceTextTitle.gameObject.SetActive(true);
                m_ProduceTextDesc.gameObject.SetActive(true);
            }
            else
            {
                m_ProduceTextTitle.gameObject.SetActive(false);
                m_ProduceTextDesc.gameObject.SetActive(false);
                m_ProducePack.gameObject.SetActive(false);
            }
        }
    }

    public void OnInfiniteCraft()
    {
        DisplaySelectInfinite();
        // -1 marks an infinite run; CraftQueueGUI shows a negative copy count as infinite repeat.
        m_iNbCraft = -1;
        m_bAtLeast = false;
    }

    public void OnAddNumberCraftNum(int iNbAdded)
    {
        
        DisplaySelectNbCraft();
        // Adds whole packs. With pack size 5 and count 2, adding 10 gives 12, and the text shows
        // "60".
        m_iNbCraft += iNbAdded;
        m_bAtLeast = false;
        m_iNbCraftText.text = (m_iNbCraft * m_iNbCraftPackSize).ToString();
    }

    public void OnSuppNumberCraftNum(int iNbAdded)
    {
        
        DisplaySelectNbCraft();
        // Clamped to at least 1. With count 3, removing 10 gives 1.
        m_iNbCraft = ToolExt.MaxInt(1, m_iNbCraft - iNbAdded);
        m_bAtLeast = false;
        m_iNbCraftText.text = (m_iNbCraft * m_iNbCraftPackSize).ToString();
    }

    public void OnAddNumberCraft()
    {
        OnAddNumberCraftNum(1);
    }

    public void OnSuppNumberCraft()
    {
        OnSuppNumberCraftNum(1);
    }

    public void OnAddNumberCraftTen()
    {
        OnAddNumberCraftNum(10);
    }

    public void OnSuppNumberCraftTen()
    {
        OnSuppNumberCraftNum(10);
    }

    public void OnAddNumberCraftMaintain(int iNbAdded)
    {
        DisplaySelectMaintainCraft();
        m_iNbCraftMaintain += iNbAdded;
        // Any change to the maintain count switches the order mode to "at least".
        m_bAtLeast = true;
        m_iNbCraftTextMaintain.text = (m_iNbCraftMaintain * m_iNbCraftPackSize).ToString();
    }

    public void OnSuppNumberCraftMaintain(int iNbAdded)
    {
        DisplaySelectMaintainCraft();
        m_iNbCraftMaintain = ToolExt.MaxInt(1, m_iNbCraftMaintain - iNbAdded);
        m_bAtLeast = true;
        m_iNbCraftTextMaintain.text = (m_iNbCraftMaintain * m_iNbCraftPackSize).ToString();
    }

    public void OnAddNumberCraftMaintain()
    {
        OnAddNumberCraftMaintain(1);
    }

    public void OnSuppNumberCraftMaintain()
    {
        OnSuppNumberCraftMaintain(1);
    }

    public void OnAddNumberCraftMaintainTen()
    {
        OnAddNumberCraftMaintain(10);
    }

    public void OnSuppNumberCraftMaintainTen()
    {
        OnSuppNumberCraftMaintain(10);
    }

    public void OnSelectCraft()
    {
        DisplaySelectNbCraft();
        // Recovers the pack count from the displayed total by integer division: "60" with pack
        // size 5 gives 12. This undoes the -1 left by OnInfiniteCraft, whose text was never
        // changed.
        m_iNbCraft = int.Parse(m_iNbCraftText.text) / m_iNbCraftPackSize;
        m_bAtLeast = false;
    }

    public void OnSelectCraftMaintain()
    {
        DisplaySelectMaintainCraft();
        // Same recovery for the maintain total, which also switches the mode back to "at least".
        m_iNbCraftMaintain = int.Parse(m_iNbCraftTextMaintain.text) / m_iNbCraftPackSize;
        m_bAtLeast = true;
    }

    public void DisplaySelectInfinite()
    {
        // Each of the three Display methods colors exactly one background as selected and the
        // other two as unselected.
        m_oBackInfinite.color = Singleton<ColorManager>.m_sInstance.CRAFT_SELECTED;
        m_oBackCraftQuantity.color = Singleton<ColorManager>.m_sInstance.CRAFT_UNSELECTED;
        m_oBackCraftQuantityMaintain.color = Singleton<ColorManager>.m_sInstance.CRAFT_UNSELECTED;
    }

    public void DisplaySelectNbCraft()
    {
        m_oBackInfinite.color = Singleton<ColorManager>.m_sInstance.CRAFT_UNSELECTED;
        m_oBackCraftQuantity.color = Singleton<ColorManager>.m_sInstance.CRAFT_SELECTED;
        m_oBackCraftQuantityMaintain.color = Singleton<ColorManager>.m_sInstance.CRAFT_UNSELECTED;
    }

    public void DisplaySelectMaintainCraft()
    {
        m_oBackInfinite.color = Singleton<ColorManager>.m_sInstance.CRAFT_UNSELECTED;
        m_oBackCraftQuantity.color = Singleton<ColorManager>.m_sInstance.CRAFT_UNSELECTED;
        m_oBackCraftQuantityMaintain.color = Singleton<ColorManager>.m_sInstance.CRAFT_SELECTED;
    }

    public void OnCraft()
    {
        // Orders only when a product type is selected and its research is unlocked.
        if (m_oTypeProduceSelected != ObjectOnMapType.NO_OBJECT && !ResearchManager.m_sResearchManager.IsLock(m_oTypeProduceSelected))
        {
            if (m_bAtLeast)
                m_oCrafter.QueueCrafting(m_iReceipeIndexSelected, m_iNbCraftMaintain, m_bAtLeast);
            else
                m_oCrafter.QueueCrafting(m_iReceipeIndexSelected, m_iNbCraft, m_bAtLeast);
			
			RefreshReceipeQueue();
            // After ordering, the controls return to a count of one pack in fixed mode.
            ResetQuantity();
        }
    }

    public void CancelCraftQueue(CraftQueue oCraftQueue)
    {
        // Called from a queue row's cancel action; the rows are rebuilt so their indices stay in
        // step with the crafter's queue.
        m_oCrafter.CancelCraftQueue(oCraftQueue);
        RefreshReceipeQueue();
    }

    public void OnSwap(int iCraftQueueIndex)
    {
        // Queue rows pass their index minus one from SwapFront and their own index from SwapBack.
        m_oCrafter.PushIndexOfCraftingQueue(iCraftQueueIndex);

        RefreshReceipeQueue();
        ResetQuantity();
    }

    public void UpdateCraftArrow()
    {
        // Finds the queue rows under this panel; by default Unity returns only active components.
        CraftQueueGUI[] oAllCraftQueueGUI = GetComponentsInChildren<CraftQueueGUI>();
        foreach (CraftQueueGUI oCraftQueueGUI in oAllCraftQueueGUI)
        {
            oCraftQueueGUI.UpdateArrowReorder();
        }
    }

}
