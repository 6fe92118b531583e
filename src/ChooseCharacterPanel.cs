/*
 * Runs the monster picking screen in three modes: building the starting team from random recruits,
 * adding an extra monster to the current team, and buying or selling monsters at a merchant. Each
 * Show entry point sets the mode, fills the team list (empty at start, otherwise the active
 * monsters) and the choice list, then selects a default entry. Selecting an entry in either list
 * calls SetMonsterCard, which picks the visible buttons and, at a merchant, computes the gold
 * price that the hire and dismiss handlers later spend or pay out. Confirming places newly hired
 * monsters on the map, cleans up unchosen characters, hides the panel and calls m_oOnChooseDone.
 */
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ChooseCharacterPanel : InGamePanel
{
/// <summary>
/// Set by the Show entry point; it decides how the team list is filled, whether prices apply, what
/// confirm requires and how leftover choices are cleaned.
/// </summary>
public enum ChooseCharacterMod
    {
        START_TEAM,
        EXTRA_MONSTER,
        BUY_MONSTER,
    }
	//INFO
	public MonsterGUIList m_oMonsterListTeam;
	public MonsterGUIList m_oMonsterListChoices;
	public GameObject m_oHire;
	public GameObject m_oDismissed;
	public GameObject m_oTeamIsFull;
	public GameObject m_oMonsterCardRoot;
	/// <summary>
	/// Monster whose card is shown; the hire and dismiss handlers act on it.
	/// </summary>
	private Monster m_oMonsterSelected;
	public Object2DAnimate m_oNotEnoughMonster;
	public GameObject m_oShuffleButton;
    public GameObject m_oShopInterface;
    public MarchandDataRow m_oMarchandDataRow;
    public ObjectOnMapMarchand m_oObjectOnMapMMarchand;
    public GameObject m_oDismissedSell;
    public GameObject m_oHireBuy;
    public GameObject m_oPrice;
    public TextMeshProUGUI m_oPriceValue;
    public Color m_oPriceStartColor;
    public Color m_oPriceCantAfforColor;
    /// <summary>
    /// Gold cost of the selected monster as last computed by SetMonsterCard; OnTakeTeamSelection
    /// spends it and OnDismissedTeamSelection pays it out, so it must match the current selection.
    /// </summary>
    private CraftList m_oCurrentPriceCraftlist = new CraftList();
    /// <summary>
    /// Characters offered this session; those still unhired at the end are handled by
    /// ClearCharacterNotChoosen. In BUY_MONSTER mode it is the caller's own list, not a copy.
    /// </summary>
    private List<Character> m_oNewCharacterList = new List<Character>();
    public InGamePanel m_oMessageBoxPanel;
    public MessageBox m_oMessageBox;
    public ChooseCharacterMod m_bCaracterChoiceType;
    /// <summary>
    /// Called once the choice is confirmed and the panel hidden; may be null.
    /// </summary>
    public ToolExt.SimpleCallBack m_oOnChooseDone;
    /// <summary>
    /// Type pool after KSExtra filtering, kept so ShuffleStartTeam draws from the same pool.
    /// </summary>
    private List<CharacterType> m_oCharacterTypeList_StartTeam;

    public TextMeshProUGUI m_oExitButtonText;

    /// <summary>
    /// Opens start-team mode with iNbRandomToChoose random recruits. The mode is set before
    /// InCurrentTeamList so the team list starts empty. The seed comes from real time: at 12.34
    /// seconds it is 1234.
    /// </summary>
    public void ShowChooseStartTeam(int iNbRandomToChoose, List<CharacterType> oCharacterTypeList_Start)
    {
        m_oCharacterTypeList_StartTeam = KSExtra.m_sInstance.CharacterListDLC(oCharacterTypeList_Start);

        Show();

        m_bEscapeKey = false;

        m_oShopInterface.SetActive(false);
        // Shuffle is offered only in this mode.
        m_oShuffleButton.SetActive(true);

        m_bCaracterChoiceType = ChooseCharacterMod.START_TEAM;

        int iRandomiSeed = (int)(Time.realtimeSinceStartup * 100f);
        InCurrentTeamList();
        m_oNewCharacterList = GenerateRandomCharacterList(iRandomiSeed, iNbRandomToChoose, m_oCharacterTypeList_StartTeam);
        AddChoiceFromList(m_oNewCharacterList);

        m_oExitButtonText.text = ScriptLocalization.CHARACTER_SELECTION_CONFIRM;

        SelectDefault();
    }

    /// <summary>
    /// Like ShowChooseStartTeam, but the team list shows the active monsters, each recruit gets the
    /// task bonus and fight level extras, and there is no shuffle.
    /// </summary>
    public void ShowExtraTeam(int iNbRandomToChoose, List<CharacterType> oCharacterTypeList_Start, int iNbAddTaskBonus, int iNbAddFightLevel)
	{
		Show ();
        m_oCharacterTypeList_StartTeam = KSExtra.m_sInstance.CharacterListDLC(oCharacterTypeList_Start);

        m_bEscapeKey = false;

        m_oShopInterface.SetActive(false);
        m_oShuffleButton.SetActive(false);

        m_bCaracterChoiceType = ChooseCharacterMod.EXTRA_MONSTER;

		int iRandomiSeed = (int)(Time.realtimeSinceStartup*100f);
        InCurrentTeamList();
        m_oNewCharacterList = GenerateRandomCharacterList(iRandomiSeed, iNbRandomToChoose, m_oCharacterTypeList_StartTeam, iNbAddTaskBonus, iNbAddFightLevel);
        AddChoiceFromList(m_oNewCharacterList);

        m_oExitButtonText.text = ScriptLocalization.CHARACTER_SELECTION_CONFIRM;

        SelectDefault();
	}

    /// <summary>
    /// Merchant mode: the offered characters come from the caller and are shown as they are, prices
    /// use the merchant's data row, and the button reads as exit rather than confirm.
    /// </summary>
    public void ShowBuyExtraTeam(List<Character> oRandomCharacter, ObjectOnMapMarchand oMarchand)
    {
        Show();

        m_bEscapeKey = true;

        m_oShopInterface.SetActive(true);
        m_oShuffleButton.SetActive(false);

        m_bCaracterChoiceType = ChooseCharacterMod.BUY_MONSTER;

        m_oMarchandDataRow = MarchandDataBase.Instance.Rows[oMarchand.m_eMarchandType];
        m_oObjectOnMapMMarchand = oMarchand;
        
        // Kept by reference, so UpdateChoiceList later rewrites the caller's list to the monsters
        // left in the choices.
        m_oNewCharacterList = oRandomCharacter;

        InCurrentTeamList();
        AddChoiceFromList(oRandomCharacter);

        m_oExitButtonText.text = ScriptLocalization.CHARACTER_SELECTION_EXIT;

        SelectDefault();
    }

    /// <summary>
    /// Subscribes the selection handlers; Clear removes them, so each Show must be paired with Hide
    /// or a disable, or a second Show would add the handlers twice.
    /// </summary>
    override public void Show()
    {
        base.Show();
        m_oMonsterListTeam.m_oOnSelectMonsterCallback += OnSelectMonsterTeam;
        m_oMonsterListChoices.m_oOnSelectMonsterCallback += OnSelectMonsterChoice;
    }

    /// <summary>
    /// Besides unsubscribing and cleaning leftovers, closes the shop view, clears the shop skin and
    /// resumes the merchant's sound if a merchant was set.
    /// </summary>
    override public void Hide()
    {
	    base.Hide ();
        Clear(false);

        m_oShopInterface.SetActive(false);
        ShopManager.m_sInstance.ClearSkin();

        if (m_oObjectOnMapMMarchand != null)
        {
            m_oObjectOnMapMMarchand.UnPauseSound();
        }
    }

    override public void OnDisable()
    {
        base.OnDisable();
        Clear(false);
    }

    /// <summary>
    /// Unsubscribes from both lists, then cleans unchosen characters; bHardClean only matters in
    /// BUY_MONSTER mode.
    /// </summary>
    private void Clear(bool bHardClean)
	{
        m_oMonsterListTeam.m_oOnSelectMonsterCallback -= OnSelectMonsterTeam;
        m_oMonsterListChoices.m_oOnSelectMonsterCallback -= OnSelectMonsterChoice;
        ClearCharacterNotChoosen(bHardClean);
	}

    /// <summary>
    /// Selects the first choice; if there is none, selects the first active monster in the team
    /// list, or null when no monster is active.
    /// </summary>
    private void SelectDefault()
    {
        if(!m_oMonsterListChoices.IsEmpty())
        {
            m_oMonsterListChoices.SelectFirst();
        }
        else
        {
            m_oMonsterSelected = null;
            foreach (Monster oMonster in Monster.m_sMonsterActiveList)
            {
                m_oMonsterSelected = oMonster;
                break;
            }
            m_oMonsterListTeam.Select(m_oMonsterSelected);
        }
    }

	/// <summary>
	/// Team and choice lists share one selection: picking in one clears the other before the card
	/// is shown.
	/// </summary>
	private void OnSelectMonsterTeam(Monster oMonsterSelected)
    {
        m_oMonsterListChoices.UnselectAll(oMonsterSelected);
        m_oMonsterSelected = oMonsterSelected;
        SetMonsterCard(oMonsterSelected, true);
    }


    private void OnSelectMonsterChoice(Monster oMonsterSelected)
    {
        m_oMonsterListTeam.UnselectAll(oMonsterSelected);
        m_oMonsterSelected = oMonsterSelected;
        SetMonsterCard(oMonsterSelected, false);

    }

    /// <summary>
    /// Hides every action button, then shows those that fit the mode and the list the monster came
    /// from. At a merchant the price starts as the monster's gold value; for a team monster it
    /// becomes the sell price through the merchant's percentage, and for a choice the same
    /// percentage applies only if this merchant bought it earlier, so a monster bought back costs
    /// what it was sold for.
    /// </summary>
    public void SetMonsterCard(Monster oMonster, bool bTeam)
    {
        m_oTeamIsFull.SetActive(false);
        m_oHireBuy.gameObject.SetActive(false);
        m_oDismissedSell.gameObject.SetActive(false);
        m_oHire.gameObject.SetActive(false);
        m_oDismissed.gameObject.SetActive(false);
        m_oPrice.SetActive(false);

        if (m_bCaracterChoiceType == ChooseCharacterMod.BUY_MONSTER)
        {
            m_oCurrentPriceCraftlist.Clear();
            m_oCurrentPriceCraftlist.Add(ObjectOnMapType.GOLD, MonsterDataBase.Instance.Rows[oMonster.m_eCharacterType]._GoldValue);
            m_oPrice.SetActive(true);
            if (!bTeam)
            {
                if (m_bCaracterChoiceType == ChooseCharacterMod.BUY_MONSTER &&
                        m_oObjectOnMapMMarchand.m_oCharacterResold.Contains(oMonster))
                {
                    m_oCurrentPriceCraftlist.MultObjectOnMapType(m_oMarchandDataRow._ByingDefaultPercentage);
                }

                // Hiring is blocked when the team list already holds as many monsters as there are
                // slots.
                if (m_oMonsterListTeam.NbMonsterInList() == TeamSlotManager.m_sInstance.m_iNbTotalSlot)
                {
                    m_oTeamIsFull.SetActive(true);
                    m_oHireBuy.gameObject.SetActive(false);
                }
                else
                {
                    m_oHireBuy.gameObject.SetActive(true);
                }

                m_oPriceValue.text = m_oCurrentPriceCraftlist.GetNbOnjectOnMap(ObjectOnMapType.GOLD).ToString();

                // Only the color changes when the player can't pay; OnTakeTeamSelection does the
                // real check.
                if (Inventory.m_sInventory.CanAfford(m_oCurrentPriceCraftlist))
                    m_oPriceValue.color = m_oPriceStartColor;
                else
                    m_oPriceValue.color = m_oPriceCantAfforColor;
            }
            else
            {
                m_oDismissedSell.gameObject.SetActive(true);
                m_oCurrentPriceCraftlist.MultObjectOnMapType(m_oMarchandDataRow._ByingDefaultPercentage);
                m_oPriceValue.text = m_oCurrentPriceCraftlist.GetNbOnjectOnMap(ObjectOnMapType.GOLD).ToString();
                m_oPriceValue.color = m_oPriceStartColor;
            }
        }
        else if(!bTeam)
        {
            if(m_oMonsterListTeam.NbMonsterInList() == TeamSlotManager.m_sInstance.m_iNbTotalSlot)
            {
                m_oTeamIsFull.SetActive(true);
                m_oHire.gameObject.SetActive(false);
            }
            else
            {
                m_oHire.gameObject.SetActive(true);
            }

            m_oDismissed.gameObject.SetActive(false);
        }
        else
        {
            m_oDismissed.gameObject.SetActive(true);
        }

        // Includes inactive children, so hidden parts of the card are updated too.
        CharacterInfo[] oCharacterInfoList = m_oMonsterCardRoot.GetComponentsInChildren<CharacterInfo>(true);

        foreach (CharacterInfo oInfo in oCharacterInfoList)
        {
            oInfo.SetCharacter(oMonster);
        }
    }
		
	/// <summary>
	/// Clears the team list, then, except in START_TEAM mode, refills it with every active monster.
	/// m_bCaracterChoiceType must be set first.
	/// </summary>
	public void InCurrentTeamList()
    {
        if (m_bCaracterChoiceType == ChooseCharacterMod.START_TEAM)
        {
            m_oMonsterListTeam.ClearMonsters(true);
        }
        else
        {
            m_oMonsterListTeam.ClearMonsters(true);
            foreach (Monster oMonster in Monster.m_sMonsterActiveList)
            {
                m_oMonsterListTeam.AddMonster(oMonster);
            }
        }

    }

	public List<Character> GenerateRandomCharacterList(int iRandomiSeed, int iNbCharacterRandomAtStart, List<CharacterType> oCharacterTypeList_Start)
    {
        return GenerateRandomCharacterList(iRandomiSeed, iNbCharacterRandomAtStart, oCharacterTypeList_Start, 0, 0);
    }

    /// <summary>
    /// Reseeds Unity's shared random generator, then draws each type uniformly from the list with
    /// replacement, so duplicates can occur. Each character is created through CharacterSpawn with
    /// the given bonuses and its AI control is switched off.
    /// </summary>
    public List<Character> GenerateRandomCharacterList(int iRandomiSeed, int iNbCharacterRandomAtStart, List<CharacterType> oCharacterTypeList_Start, int iNbAddTaskBonus, int iNbAddFightLevel)
	{
        UnityEngine.Random.InitState (iRandomiSeed);

        List<Character> oList = new List<Character> ();
	
        for (int i = 0; i < iNbCharacterRandomAtStart; i++)
        {          
			Character oCharacter = CharacterSpawn.m_sCharacterSpawn.GetTempCharacter(oCharacterTypeList_Start[UnityEngine.Random.Range(0, oCharacterTypeList_Start.Count)], iNbAddTaskBonus, iNbAddFightLevel, true);               
            oCharacter.m_oCharaterAI.TakeControl(false);

            oList.Add(oCharacter);
		}  	

        return oList;
	}

    /// <summary>
    /// Rebuilds the choice list from scratch; each character is cast to Monster.
    /// </summary>
    private void AddChoiceFromList(List<Character> oRandomCharacter)
    {
        m_oMonsterListChoices.ClearMonsters(true);
        for (int i = 0; i < oRandomCharacter.Count; i++)
        {          
            m_oMonsterListChoices.AddMonster(oRandomCharacter[i] as Monster);
        }
    }

    /// <summary>
    /// Syncs m_oNewCharacterList with what is still in the choice list, so hired monsters are left
    /// out of the cleanup that follows.
    /// </summary>
    public void UpdateChoiceList()
    {
        m_oNewCharacterList.Clear();
        m_oNewCharacterList.AddRange(m_oMonsterListChoices.GetCharacterList());
    }

    /// <summary>
    /// Handles offered characters that were not hired. At a merchant they are only set NOT_ACTIVE,
    /// or their objects turned off on a hard clean, and the list is kept; in other modes active
    /// ones are dismissed, inactive ones turned off, and the list emptied.
    /// </summary>
    public void ClearCharacterNotChoosen(bool bHardClean)
	{
        foreach (Character oCharacter in m_oNewCharacterList)
		{
            if (oCharacter != null)
			{
				if (m_bCaracterChoiceType == ChooseCharacterMod.BUY_MONSTER)
                {
                    if(bHardClean)
                    {
                        oCharacter.gameObject.SetActive(false);
                    }
					else if (oCharacter.GetSituation() != Character.CharacterSituation.NOT_ACTIVE)
					{
                        oCharacter.SetSituation(Character.CharacterSituation.NOT_ACTIVE);
					}
				}
				else if (oCharacter.GetSituation() != Character.CharacterSituation.NOT_ACTIVE)
				{
					(oCharacter.m_oCharaterAI as MonsterAI).Dismissed();
				}
				else
				{
                    oCharacter.gameObject.SetActive(false);
				}
			}
		}

        // In BUY_MONSTER mode the list belongs to the caller, so it is left intact.
        if(m_bCaracterChoiceType != ChooseCharacterMod.BUY_MONSTER)
        {
            m_oNewCharacterList.Clear();
        }
	}

	/// <summary>
	/// Replaces the remaining choices with the same number of new random recruits from the start
	/// pool; does nothing once every choice has been hired.
	/// </summary>
	public void ShuffleStartTeam()
	{
        int iNbCharacterRandomAtStart = m_oMonsterListChoices.GetCharacterList().Count;
        if (iNbCharacterRandomAtStart > 0)
        {
            UpdateChoiceList();
            ClearCharacterNotChoosen(true);
            m_oMonsterListChoices.ClearMonsters(false);

            int iRandomiSeed = (int)(Time.realtimeSinceStartup * 100f);
            m_oNewCharacterList = GenerateRandomCharacterList(iRandomiSeed, iNbCharacterRandomAtStart, m_oCharacterTypeList_StartTeam);
            AddChoiceFromList(m_oNewCharacterList);
            SetMonsterCard(m_oMonsterSelected, false);
            m_oMonsterListChoices.SelectFirst();
        }
	}

    /// <summary>
    /// Moves the selected monster from choices to team. At a merchant the price computed by
    /// SetMonsterCard is spent first, and nothing happens if it can't be afforded. Then the next
    /// choice is selected, or the hired monster if no choices remain.
    /// </summary>
    public void OnTakeTeamSelection()
    {
        if (m_bCaracterChoiceType == ChooseCharacterMod.BUY_MONSTER)
        {
            if (!Inventory.m_sInventory.CanAfford(m_oCurrentPriceCraftlist))
                return;

            Inventory.m_sInventory.Spend(m_oCurrentPriceCraftlist);
        }
        



        m_oMonsterListChoices.RemoveMonster(m_oMonsterSelected);
        m_oMonsterListTeam.AddMonster(m_oMonsterSelected);
        
        m_oMonsterListChoices.UnselectAll(m_oMonsterSelected);
        if (!m_oMonsterListChoices.IsEmpty())
        {
            m_oMonsterSelected = m_oMonsterListChoices.SelectFirst();
            SetMonsterCard(m_oMonsterSelected, false);            
        }
        else
        {
            m_oMonsterListTeam.Select(m_oMonsterSelected);
            SetMonsterCard(m_oMonsterSelected, true);
        }

    }

    /// <summary>
    /// Moves the selected team monster back to the choices. At a merchant its sell price is dropped
    /// as gold at the merchant's grid position and it is recorded as resold, which sets its
    /// buy-back price.
    /// </summary>
    public void OnDismissedTeamSelection()
    {
        if (m_bCaracterChoiceType == ChooseCharacterMod.BUY_MONSTER)
        {
            Inventory.m_sInventory.Drop(m_oCurrentPriceCraftlist, 
                m_oObjectOnMapMMarchand.m_oGridPosition,
                100f);
            m_oObjectOnMapMMarchand.m_oCharacterResold.Add(m_oMonsterSelected);
        }

        m_oMonsterListChoices.AddMonster(m_oMonsterSelected);
        m_oMonsterListTeam.RemoveMonster(m_oMonsterSelected);
        m_oMonsterListTeam.UnselectAll(m_oMonsterSelected);
        m_oMonsterListChoices.Select(m_oMonsterSelected);
        SetMonsterCard(m_oMonsterSelected, false);
        

    }

    /// <summary>
    /// START_TEAM requires every slot filled and plays a warning otherwise; EXTRA_MONSTER asks for
    /// confirmation when slots remain free, OK leading to DoOnconfirm and cancel to OnCancel;
    /// BUY_MONSTER confirms at once.
    /// </summary>
    public void OnConfirm()
    {
        if (m_bCaracterChoiceType == ChooseCharacterMod.START_TEAM)
        {
            if (m_oMonsterListTeam.GetCharacterList().Count < TeamSlotManager.m_sInstance.m_iNbTotalSlot)
            {
                m_oNotEnoughMonster.AppearAnim();
                return;
            }
        }
        else if(m_bCaracterChoiceType == ChooseCharacterMod.EXTRA_MONSTER)
        {                    
            if(m_oMonsterListTeam.GetCharacterList().Count < TeamSlotManager.m_sInstance.m_iNbTotalSlot)
            {
                m_oMessageBoxPanel.Show();
                MessageBox.MessageBoxConfig oConfig = new MessageBox.MessageBoxConfig();
                oConfig.m_oOnOKYesNextClose += DoOnconfirm;
                oConfig.m_oOnCancelNoBack += OnCancel;
                oConfig.m_sTitleDisplayed = ScriptLocalization.CONFIRM_ARE_YOU_SURE_TITLE;
                oConfig.m_sDescriptionDisplayed = ScriptLocalization.CONFIRM_DON_T_SELECT_NEW_MONSTER_DESC;
                oConfig.m_oMessageBoxButtonTag = MessageBoxButton.MESSAGE_BUTTON_CANCEL | MessageBoxButton.MESSAGE_BUTTON_OK;
                m_oMessageBox.StartMessageBox(oConfig);
                return;
            }
        }

        DoOnconfirm();
    }

    public void OnCancel()
    {
        m_oMessageBoxPanel.Hide();
    }

    public void DoOnconfirm()
    {
        m_oMessageBoxPanel.Hide();
        List<Character> oList = m_oMonsterListTeam.GetCharacterList();
        Vector3 oPositionReference = Vector3.zero;
        // Picks the spawn point: the start cell center, the merchant's center, or the first road
        // entry.
        if (m_bCaracterChoiceType == ChooseCharacterMod.START_TEAM)
        {
            oPositionReference = GridMap.m_sGridMap.GetCenterCell(GridMap.m_sGridMap.m_oCharacterStartPosition);
        }
        else if (m_bCaracterChoiceType == ChooseCharacterMod.BUY_MONSTER)
        {
            oPositionReference = m_oObjectOnMapMMarchand.GetCenterWorldPos();
        }
        else
        {
            oPositionReference = GridMap.m_sGridMap.m_oRoadEnterPosition[0];
        }
        
        // Only NOT_ACTIVE monsters, the new hires, are placed; monsters already on the map are
        // skipped. Each is put at the reference point plus a random direction scaled by 5,
        // initialised, and food is dropped at the reference cell.
        foreach (Character oFighter in oList)
        {
            if (oFighter.GetSituation() == Character.CharacterSituation.NOT_ACTIVE)
			{
                oFighter.m_oCharaterAI.TakeControl(false);
                oFighter.SetSituation (Character.CharacterSituation.ON_MAP);
                Vector2 oRandomDirection = ToolExt.GetApproxim2DRandomDirection() * 5f;
                oFighter.transform.position = oPositionReference + new Vector3(oRandomDirection.x, oRandomDirection.y, 0);
                oFighter.InitCharacter();
                Inventory.m_sInventory.Drop (FoodManager.m_sInstance.GetCharacter(oFighter, 3, false), GridMap.m_sGridMap.GetGridPositionFromWorldPos(oPositionReference));
			}
        }

		// Cleanup runs before Hide; Hide cleans again, which has no further effect since the list
		// is empty or its characters are already NOT_ACTIVE.
		UpdateChoiceList ();
		ClearCharacterNotChoosen (false);
		m_oMonsterListChoices.ClearMonsters (false);
        Hide();

        if(m_oOnChooseDone != null)
        {
            m_oOnChooseDone();
        }
    }

    /// <summary>
    /// Escape acts as confirm, with the same checks.
    /// </summary>
    public override void OnEscape()
    {
        OnConfirm();
        base.OnEscape();
    }
}
