/*
 * Edits the sandbox setup held in SandboxManager.m_oSandboxData: map size, resource multipliers,
 * spider nest count, scenario mode, event toggles and delays, loyalty bonus, fog of war and
 * starting equipment. Show resets that data and redraws every widget from it. Each button handler
 * then changes one field, clamps it to its range and refreshes only that field's widgets. The
 * equipment list is built from pooled buttons whose callbacks write amounts into the starting
 * craft list, and OnStartGameSelected hides the panel before handing over to the main menu panel.
 */
using UnityEngine;
using System.Collections.Generic;
using TMPro;

public class SandboxPanel : InGamePanel
{
    public MainMenuPanel m_oMainMenuPanel;

    public TextMeshProUGUI m_oMapWidth;
    public TextMeshProUGUI m_oMapHeight;

    public TextMeshProUGUI m_oGoldAmount;
    public TextMeshProUGUI m_oMetalAmount;
    public TextMeshProUGUI m_oTreeAmount;

    public TextMeshProUGUI m_oSpiderNestAmount;

    public GameObject m_oProgressiveScenarioSelected;
    public GameObject m_oRandomScenarioSelected;

    public TextMeshProUGUI m_oHunterAttackCheck;
    public TextMeshProUGUI m_oBadEventCheck;

    public TextMeshProUGUI m_oHunterAttackDays;
    public TextMeshProUGUI m_oBadEventDays;
    public TextMeshProUGUI m_oLoyaltyBonus;

    public TextMeshProUGUI m_oFogOfWarCheck;

    public PoolManager m_oEquipButtonPool;
    public GameListView m_oEquipList;

    /// <summary>
    /// Step for the three resource multipliers; it is also their lower clamp bound, so a multiplier
    /// never drops below one step.
    /// </summary>
    float m_fStep = 0.1f;

    /// <summary>
    /// Step for map width and height, which are clamped to 20..120; e.g. 120 plus one step gives
    /// 130, clamped back to 120.
    /// </summary>
    int m_iMapSizeStep = 10;

    public override void Show()
    {
        base.Show();

        // Reset SandboxManager data
        SandboxManager.m_sInstance.Reset();

        // Every Update call here reads the data that the reset has just set, so the reset has to
        // come first.
        UpdateMapSizeText();

        UpdateResourcesText();

        UpdateSpiderNestText();

        UpdateScenarioSelection();

        UpdateEventCheckboxes();

        UpdateEventDaysText();

        UpdateLoyaltyBonusText();

        UpdateFogOfWarCheckbox();

        // The equipment list is rebuilt on every Show.
        LoadEquipList();
    }

    public override void Hide()
    {
        base.Hide();
    }

    public void OnStartGameSelected()
    {
        // Hide runs before OnNewGameSandbox, so the panel is already hidden when the new game
        // starts.
        Hide();

        m_oMainMenuPanel.OnNewGameSandbox();
    }

    private void LoadEquipList()
    {
        // Freeing every pooled button and emptying the list first makes each call rebuild from
        // scratch instead of adding to the buttons from an earlier Show.
        m_oEquipButtonPool.FreeAll();
        m_oEquipList.RemoveAllItem();

        foreach (KeyValuePair<ObjectOnMapType, ItemsDataRow> kKeyValue in ItemsDataBase.Instance.Rows)
        {
            // Only rows in these eleven categories get a button; rows of any other category are
            // left out of the starting equipment choices.
            if(kKeyValue.Value._ITEM_CATEGORY == ItemCategory.FOOD_NOT_PERICHABLE ||
               kKeyValue.Value._ITEM_CATEGORY == ItemCategory.FOOD_PERICHABLE ||
               kKeyValue.Value._ITEM_CATEGORY == ItemCategory.PAPER_AD ||
               kKeyValue.Value._ITEM_CATEGORY == ItemCategory.RESEARCH_POINT ||
               kKeyValue.Value._ITEM_CATEGORY == ItemCategory.BODY_PART ||
               kKeyValue.Value._ITEM_CATEGORY == ItemCategory.PRECIOUS ||
               kKeyValue.Value._ITEM_CATEGORY == ItemCategory.CONSTRUCT_MAT ||
               kKeyValue.Value._ITEM_CATEGORY == ItemCategory.OTHER_MATERIAL ||
               kKeyValue.Value._ITEM_CATEGORY == ItemCategory.WEAPON || 
               kKeyValue.Value._ITEM_CATEGORY == ItemCategory.CONSUMABLE ||
               kKeyValue.Value._ITEM_CATEGORY == ItemCategory.WEARABLE)
            {
                // Each button comes from pool slot 0 and is labelled with the title for the row's
                // ObjectOnMapType key.
                GameObject oSelectObject = m_oEquipButtonPool.GetFreeGameObject(0);
                ButtonStartEquipment oButton = oSelectObject.GetComponent<ButtonStartEquipment>();
                oButton.m_oLabel.text = InfoManager.m_sInfoManager.GetTitle(kKeyValue.Key);

                // Add image itself
                GameObject oObjectImage = ObjectOnMapIcons.m_sObjectOnMapIcons.GetFreeGameObject((int)kKeyValue.Key, false);
                // The icon is fetched by the key's int value and parented with worldPositionStays
                // false, so it keeps its local layout and is then centred in the button's image
                // slot.
                oObjectImage.transform.SetParent(oButton.m_oImageParent.transform, false);
                oObjectImage.transform.localPosition = Vector3.zero;

                RectTransform rect = oObjectImage.GetComponent<RectTransform>();
                // Only the height is forced to 18; the icon keeps its own width.
                rect.sizeDelta = new Vector2(rect.sizeDelta.x, 18.0f);

                oButton.m_eObjectOnMapType = kKeyValue.Key;

                // Adding callback
                oButton.m_oButtonCallback = null;
                // Clearing the delegate before adding matters because a pooled button can be
                // reused; without it a reused button would call OnEquipListChanged once for each
                // earlier load.
                oButton.m_oButtonCallback += OnEquipListChanged;

                m_oEquipList.AddITem(oSelectObject);
            }
        }

        // Once all items are added, the list scrolls back to its start.
        m_oEquipList.ResetScrollBegin();
    }

    public void OnEquipListChanged(ObjectOnMapType eObjectOnMapType, int iResourceAmount)
    {
        // Clearing the type first and then adding the new amount makes the latest change stand for
        // that type rather than stacking on earlier ones.
        SandboxManager.m_oSandboxData.m_oCraftListStart.ClearOfObjectOnMapType(eObjectOnMapType);
        SandboxManager.m_oSandboxData.m_oCraftListStart.Add(eObjectOnMapType, iResourceAmount);
    }

    /// <summary>
    /// All four size handlers add or subtract m_iMapSizeStep, clamp to 20..120 and redraw both size
    /// labels; e.g. a width of 20 minus 10 gives 10, clamped back to 20.
    /// </summary>
    public void OnGridMapWidthIncrease()
    {
        SandboxManager.m_oSandboxData.m_iMapWidth += m_iMapSizeStep;
        // Clamping value
        SandboxManager.m_oSandboxData.m_iMapWidth = Mathf.Clamp(SandboxManager.m_oSandboxData.m_iMapWidth, 20, 120);

        UpdateMapSizeText();
    }

    public void OnGridMapWidthDecrease()
    {
        SandboxManager.m_oSandboxData.m_iMapWidth -= m_iMapSizeStep;
        // Clamping value
        SandboxManager.m_oSandboxData.m_iMapWidth = Mathf.Clamp(SandboxManager.m_oSandboxData.m_iMapWidth, 20, 120);

        UpdateMapSizeText();
    }

    public void OnGridMapHeightIncrease()
    {
        SandboxManager.m_oSandboxData.m_iMapHeight += m_iMapSizeStep;
        // Clamping value
        SandboxManager.m_oSandboxData.m_iMapHeight = Mathf.Clamp(SandboxManager.m_oSandboxData.m_iMapHeight, 20, 120);

        UpdateMapSizeText();
    }

    public void OnGridMapHeightDecrease()
    {
        SandboxManager.m_oSandboxData.m_iMapHeight -= m_iMapSizeStep;
        // Clamping value
        SandboxManager.m_oSandboxData.m_iMapHeight = Mathf.Clamp(SandboxManager.m_oSandboxData.m_iMapHeight, 20, 120);

        UpdateMapSizeText();
    }

    /// <summary>
    /// The multiplier handlers move by 0.1 and clamp to 0.1..2.0; e.g. 2.0 plus 0.1 gives 2.1,
    /// clamped to 2.0, and 0.1 minus 0.1 gives 0, clamped up to 0.1.
    /// </summary>
    public void OnGoldIncrease()
    {
        SandboxManager.m_oSandboxData.m_fGoldMultiplier += m_fStep;
        // Clamping value
        SandboxManager.m_oSandboxData.m_fGoldMultiplier = Mathf.Clamp(SandboxManager.m_oSandboxData.m_fGoldMultiplier, m_fStep, 2.0f);

        UpdateResourcesText();
    }

    public void OnGoldDecrease()
    {
        SandboxManager.m_oSandboxData.m_fGoldMultiplier -= m_fStep;
        // Clamping value
        SandboxManager.m_oSandboxData.m_fGoldMultiplier = Mathf.Clamp(SandboxManager.m_oSandboxData.m_fGoldMultiplier, m_fStep, 2.0f);

        UpdateResourcesText();
    }

    public void OnMetalIncrease()
    {
        SandboxManager.m_oSandboxData.m_fMetalMultiplier += m_fStep;
        // Clamping value
        SandboxManager.m_oSandboxData.m_fMetalMultiplier = Mathf.Clamp(SandboxManager.m_oSandboxData.m_fMetalMultiplier, m_fStep, 2.0f);

        UpdateResourcesText();
    }

    public void OnMetalDecrease()
    {
        SandboxManager.m_oSandboxData.m_fMetalMultiplier -= m_fStep;
        // Clamping value
        SandboxManager.m_oSandboxData.m_fMetalMultiplier = Mathf.Clamp(SandboxManager.m_oSandboxData.m_fMetalMultiplier, m_fStep, 2.0f);

        UpdateResourcesText();
    }

    public void OnTreeIncrease()
    {
        SandboxManager.m_oSandboxData.m_fTreeMultiplier += m_fStep;
        // Clamping value
        SandboxManager.m_oSandboxData.m_fTreeMultiplier = Mathf.Clamp(SandboxManager.m_oSandboxData.m_fTreeMultiplier, m_fStep, 2.0f);

        UpdateResourcesText();
    }

    public void OnTreeDecrease()
    {
        SandboxManager.m_oSandboxData.m_fTreeMultiplier -= m_fStep;
        // Clamping value
        SandboxManager.m_oSandboxData.m_fTreeMultiplier = Mathf.Clamp(SandboxManager.m_oSandboxData.m_fTreeMultiplier, m_fStep, 2.0f);

        UpdateResourcesText();
    }

    /// <summary>
    /// The spider nest count moves by one and stays within 0..100.
    /// </summary>
    public void OnSpiderNestIncrease()
    {
        SandboxManager.m_oSandboxData.m_iSpiderAmount++;
        // Clamping value
        SandboxManager.m_oSandboxData.m_iSpiderAmount = Mathf.Clamp(SandboxManager.m_oSandboxData.m_iSpiderAmount, 0, 100);

        UpdateSpiderNestText();
    }

    public void OnSpiderNestDecrease()
    {
        SandboxManager.m_oSandboxData.m_iSpiderAmount--;
        // Clamping value
        SandboxManager.m_oSandboxData.m_iSpiderAmount = Mathf.Clamp(SandboxManager.m_oSandboxData.m_iSpiderAmount, 0, 100);

        UpdateSpiderNestText();
    }

    /// <summary>
    /// Only DEFAULT_SCENARIO and RANDOM_SCENARIO are set here, and UpdateScenarioSelection lights
    /// the matching marker.
    /// </summary>
    public void OnProgressiveSelected()
    {
        SandboxManager.m_oSandboxData.m_eScenarioConfigType = ScenarioConfigType.DEFAULT_SCENARIO;
        UpdateScenarioSelection();
    }

    public void OnRandomSelected()
    {
        SandboxManager.m_oSandboxData.m_eScenarioConfigType = ScenarioConfigType.RANDOM_SCENARIO;
        UpdateScenarioSelection();
    }

    /// <summary>
    /// Each checkbox handler flips its flag and redraws the "X" marks.
    /// </summary>
    public void OnHunterAttackCheckbox()
    {
        SandboxManager.m_oSandboxData.m_bHunterAttack = !SandboxManager.m_oSandboxData.m_bHunterAttack;

        UpdateEventCheckboxes();
    }

    public void OnBadEventCheckbox()
    {
        SandboxManager.m_oSandboxData.m_bBadEvent = !SandboxManager.m_oSandboxData.m_bBadEvent;

        UpdateEventCheckboxes();
    }

    /// <summary>
    /// Extra days for hunter attacks and bad events move by one within 0..100, and both day labels
    /// are redrawn.
    /// </summary>
    public void OnHunterAttackDaysIncrease()
    {
        SandboxManager.m_oSandboxData.m_iAdditionalHunterAttackNbDays++;
        // Clamping value
        SandboxManager.m_oSandboxData.m_iAdditionalHunterAttackNbDays = Mathf.Clamp(SandboxManager.m_oSandboxData.m_iAdditionalHunterAttackNbDays, 0, 100);

        UpdateEventDaysText();
    }

    public void OnHunterAttackDaysDecrease()
    {
        SandboxManager.m_oSandboxData.m_iAdditionalHunterAttackNbDays--;
        // Clamping value
        SandboxManager.m_oSandboxData.m_iAdditionalHunterAttackNbDays = Mathf.Clamp(SandboxManager.m_oSandboxData.m_iAdditionalHunterAttackNbDays, 0, 100);

        UpdateEventDaysText();
    }

    public void OnBadEventDaysIncrease()
    {
        SandboxManager.m_oSandboxData.m_iAdditionalBadEventNbDays++;
        // Clamping value
        SandboxManager.m_oSandboxData.m_iAdditionalBadEventNbDays = Mathf.Clamp(SandboxManager.m_oSandboxData.m_iAdditionalBadEventNbDays, 0, 100);

        UpdateEventDaysText();
    }

    public void OnBadEventDaysDecrease()
    {
        SandboxManager.m_oSandboxData.m_iAdditionalBadEventNbDays--;
        // Clamping value
        SandboxManager.m_oSandboxData.m_iAdditionalBadEventNbDays = Mathf.Clamp(SandboxManager.m_oSandboxData.m_iAdditionalBadEventNbDays, 0, 100);

        UpdateEventDaysText();
    }

    /// <summary>
    /// The loyalty bonus moves by one within 0..100.
    /// </summary>
    public void OnLoyaltyBonusIncrease()
    {
        SandboxManager.m_oSandboxData.m_iSandboxLoyaltyBonus++;
        // Clamping value
        SandboxManager.m_oSandboxData.m_iSandboxLoyaltyBonus = Mathf.Clamp(SandboxManager.m_oSandboxData.m_iSandboxLoyaltyBonus, 0, 100);

        UpdateLoyaltyBonusText();
    }

    public void OnLoyaltyBonusDecrease()
    {
        SandboxManager.m_oSandboxData.m_iSandboxLoyaltyBonus--;
        // Clamping value
        SandboxManager.m_oSandboxData.m_iSandboxLoyaltyBonus = Mathf.Clamp(SandboxManager.m_oSandboxData.m_iSandboxLoyaltyBonus, 0, 100);

        UpdateLoyaltyBonusText();
    }

    public void OnFogOfWarCheckbox()
    {
        SandboxManager.m_oSandboxData.m_bFogOfWar = !SandboxManager.m_oSandboxData.m_bFogOfWar;

        UpdateFogOfWarCheckbox();
    }

    private void UpdateMapSizeText()
    {
        m_oMapWidth.text = SandboxManager.m_oSandboxData.m_iMapWidth.ToString();
        m_oMapHeight.text = SandboxManager.m_oSandboxData.m_iMapHeight.ToString();
    }

    private void UpdateResourcesText()
    {
        // Multipliers are shown as rounded percentages, so float drift from repeated steps is
        // hidden; e.g. 0.30000001 times 100 rounds to 30 and shows as "30%".
        m_oGoldAmount.text = Mathf.Round(SandboxManager.m_oSandboxData.m_fGoldMultiplier * 100).ToString() + "%";
        m_oMetalAmount.text = Mathf.Round(SandboxManager.m_oSandboxData.m_fMetalMultiplier * 100).ToString() + "%";
        m_oTreeAmount.text = Mathf.Round(SandboxManager.m_oSandboxData.m_fTreeMultiplier * 100).ToString() + "%";
    }

    private void UpdateSpiderNestText()
    {
        m_oSpiderNestAmount.text = SandboxManager.m_oSandboxData.m_iSpiderAmount.ToString();
    }

    private void UpdateScenarioSelection()
    {
        // Any value other than DEFAULT_SCENARIO shows the random marker.
        if(SandboxManager.m_oSandboxData.m_eScenarioConfigType == ScenarioConfigType.DEFAULT_SCENARIO)
        {
            m_oProgressiveScenarioSelected.SetActive(true);
            m_oRandomScenarioSelected.SetActive(false);
        }
        else
        {
            m_oProgressiveScenarioSelected.SetActive(false);
            m_oRandomScenarioSelected.SetActive(true);
        }
    }

    private void UpdateEventCheckboxes()
    {
        // Both marks are cleared first, so a flag that was turned off loses its "X".
        m_oHunterAttackCheck.text = string.Empty;
        m_oBadEventCheck.text = string.Empty;

        if (SandboxManager.m_oSandboxData.m_bHunterAttack)
        {
            m_oHunterAttackCheck.text = "X";
        }

        if (SandboxManager.m_oSandboxData.m_bBadEvent)
        {
            m_oBadEventCheck.text = "X";
        }
    }

    private void UpdateEventDaysText()
    {
        m_oHunterAttackDays.text = SandboxManager.m_oSandboxData.m_iAdditionalHunterAttackNbDays.ToString();
        m_oBadEventDays.text = SandboxManager.m_oSandboxData.m_iAdditionalBadEventNbDays.ToString();
    }

    private void UpdateLoyaltyBonusText()
    {
        m_oLoyaltyBonus.text = SandboxManager.m_oSandboxData.m_iSandboxLoyaltyBonus.ToString();
    }

    private void UpdateFogOfWarCheckbox()
    {
        // Cleared first, so turning fog of war off removes the "X".
        m_oFogOfWarCheck.text = string.Empty;

        if (SandboxManager.m_oSandboxData.m_bFogOfWar)
        {
            m_oFogOfWarCheck.text = "X";
        }
    }
}
