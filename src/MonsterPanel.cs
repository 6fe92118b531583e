/*
 * Single shared panel for the selected monster. SetMonster passes the monster to every
 * CharacterInfo and LevelUp child and sets the hire, dismiss and team-full buttons. It also
 * enables or disables team-only tabs. While a monster is shown the panel listens to static monster
 * and character events: death or birth hides it, and situation or control changes re-run
 * SetMonster. Hide, OnDisable and OnDestroy unregister these listeners.
 */
using UnityEngine;
using Newtonsoft.Json;

public class MonsterPanel : InGamePanel
{
    static public MonsterPanel m_sMonsterPanel;

    private Monster m_oMonster;

    public Object2DAnimate m_oObject2DAnimate;

    public TabButton m_oFirstTabButton;
    public TabButton[] m_oTabDeactiveIfNotInTeam;

    public InGamePanel m_oMessageBoxPanel;
    public MessageBox m_oMessageBox;

    public GameObject m_oHireButton;
    public GameObject m_oDismissedButton;
    public GameObject m_oTeamFull;

    public FightXPPointPanel m_oFightXPPointPanel;

    public void Awake()
    {
        m_sMonsterPanel = this;

        // The first tab is selected before the initial Hide, so the panel opens on it.
        m_oFirstTabButton.OnClick();
        Hide();
    }

    public override void OnDisable()
    {
        base.OnDisable();
        UnRegisterMonsterCallback();
    }

    private void OnDestroy()
    {
        m_sMonsterPanel = null;
        UnRegisterMonsterCallback();
    }

    /// <summary>
    /// Frame of the last Hide. Show compares against it to skip the appear animation when hide and
    /// show happen in the same frame.
    /// </summary>
    private int m_iFrameHide = -1;

    public override void Show()
    {
        base.Show();
        if (m_iFrameHide != Time.frameCount)
        {
            m_oObject2DAnimate.AppearAnim();
        }
    }

    public override void Hide()
    {
        base.Hide();
        m_iFrameHide = Time.frameCount;
        UnRegisterMonsterCallback();
    }

    public void AssignProgressionPoint()
    {
        // Points cannot be assigned during combat; only an OK message box is shown.
        if (InCombat())
        {
            MessageBox oMessageBox = GUIProvider.m_sGUIProvider.GetGUIOnInterface(GUIProvider.GUIType.TEXTBOX).GetComponent<MessageBox>();
            MessageBox.MessageBoxConfig oConfig = new MessageBox.MessageBoxConfig();
            oConfig.m_sTitleDisplayed = ScriptLocalization.FIGHT_LEVEL_NOT_IN_COMBAT_TITLE;
            oConfig.m_sDescriptionDisplayed = ScriptLocalization.FIGHT_LEVEL_NOT_IN_COMBAT;
            oConfig.m_oMessageBoxButtonTag = MessageBoxButton.MESSAGE_BUTTON_OK;
            oConfig.m_bBackground = true;

            oMessageBox.StartMessageBox(oConfig);
        }
        else
        {
            m_oFightXPPointPanel.Show();
            // Show runs before SetCharacter, so the sub-panel is active when it receives the
            // monster.
            m_oFightXPPointPanel.SetCharacter(m_oMonster);
        }
    }

    /// <summary>
    /// True when any character targets a controlled character, or any controlled non-victim has a
    /// target. Otherwise false, including for an empty list.
    /// </summary>
    private bool InCombat()
    {
        foreach(Character oCurrentCharacter in Character.m_oCharacterList)
        {
            if (oCurrentCharacter.m_oCharaterAI.HasCharacterAttackTarget() && oCurrentCharacter.m_oCharaterAI.GetCharacterAttackTarget().m_oCharaterAI.IsControlled())
            {
                return true;
            }

            if (oCurrentCharacter.m_oCharaterAI.IsControlled() && oCurrentCharacter.m_eCharacterFamily != CharacterFamily.VICTIM && oCurrentCharacter.m_oCharaterAI.HasCharacterAttackTarget())
            {
                return true;
            }
        }

        return false;
    }

    public void Dismissed()
    {
        m_oMessageBoxPanel.Show();
        MessageBox.MessageBoxConfig oConfig = new MessageBox.MessageBoxConfig();
        // OK runs DoDismissed and cancel only closes the box.
        oConfig.m_oOnOKYesNextClose += DoDismissed;
        oConfig.m_oOnCancelNoBack += CancelDismissed;
        oConfig.m_sTitleDisplayed = ScriptLocalization.CHARACTER_SELECTION_DISMISSED;
        oConfig.m_sDescriptionDisplayed = ScriptLocalization.DISMISSED_CONFIRM;
        oConfig.m_oMessageBoxButtonTag = MessageBoxButton.MESSAGE_BUTTON_OK | MessageBoxButton.MESSAGE_BUTTON_CANCEL;

        m_oMessageBox.StartMessageBox(oConfig);
    }

    public void DoDismissed()
    {
        // SetMonster is re-run after the AI change so buttons and tabs match the new team state.
        m_oMessageBoxPanel.Hide();
        (m_oMonster.m_oCharaterAI as MonsterAI).Dismissed();
        SetMonster(m_oMonster);
    }

    private void CancelDismissed()
    {
        m_oMessageBoxPanel.Hide();
    }

    public void DoHire()
    {
        (m_oMonster.m_oCharaterAI as MonsterAI).Hire();
        // Re-running SetMonster refreshes the hire and dismiss buttons and the tabs after hiring.
        SetMonster(m_oMonster);
    }

    #region monster handling
    /// <summary>
    /// Display this monster status when called
    /// </summary>
    /// <param name="oMonster"></param>
    public void SetMonster(Monster oMonster)
    {
        // Unregister first so registering again below never stacks handlers on the static events.
        UnRegisterMonsterCallback();

        // An inactive monster hides the panel; m_oMonster keeps its previous value.
        if (oMonster.isActiveAndEnabled == false)
        {
            //display nothing or default
            Hide();
        }
        else
        {
            m_oMonster = oMonster;
            RegisterMonsterCallback();

            //send character to GUI
            CharacterInfo[] oCharacterInfos = GetComponentsInChildren<CharacterInfo>(true);
            foreach (CharacterInfo oCharacterInfo in oCharacterInfos)
            {
                oCharacterInfo.SetCharacter(oMonster);
            }

            // Hire and team-full share the first two conditions and split on HasFreeSlot, so at
            // most one of them is visible.
            m_oHireButton.SetActive(m_oMonster.IsActiveAndControlled() == false && m_oMonster.CanBeHire() == true && Singleton<TeamSlotManager>.m_sInstance.HasFreeSlot());
            m_oTeamFull.SetActive(m_oMonster.IsActiveAndControlled() == false && m_oMonster.CanBeHire() == true && Singleton<TeamSlotManager>.m_sInstance.HasFreeSlot() == false);

            m_oDismissedButton.SetActive(m_oMonster.IsActiveAndControlled());

            LevelUp[] oLevelUpInfo = GetComponentsInChildren<LevelUp>(true);
            foreach (LevelUp oCurrentLevelUp in oLevelUpInfo)
            {
                oCurrentLevelUp.SetCharacter(oMonster);
            }

            // Outside the team the team-only tabs are disabled and the first tab is clicked, so
            // the view moves off a tab that is now disabled.
            if (m_oMonster.IsActiveAndControlled() == false)
            {
                foreach (TabButton oCurrentTabButton in m_oTabDeactiveIfNotInTeam)
                {
                    oCurrentTabButton.ActiveTab(false);
                }

                m_oFirstTabButton.OnClick();
            }
            else
            {
                foreach (TabButton oCurrentTabButton in m_oTabDeactiveIfNotInTeam)
                {
                    oCurrentTabButton.ActiveTab(true);
                }
            }
        }
    }
    #endregion

    private void UnRegisterMonsterCallback()
    {
        Monster.m_oMonsterDied -= OnMonsterDie;
        Monster.m_oMonsterBorn -= OnMonsterDie;

        Character.m_oOnChangeSituationCallback -= OnMonsterSituationChange;
        CharacterAI.m_oOnGlobalControlChangeCallback -= OnMonsterControl;
    }

    private void RegisterMonsterCallback()
    {
        //register for death
        Monster.m_oMonsterDied += OnMonsterDie;
        // Birth is routed to the same handler as death, so either event hides the panel.
        Monster.m_oMonsterBorn += OnMonsterDie;

        Character.m_oOnChangeSituationCallback += OnMonsterSituationChange;
        CharacterAI.m_oOnGlobalControlChangeCallback += OnMonsterControl;
    }

    public void OnMonsterDie(Monster oMonster)
    {
        Hide();
    }

    private void OnMonsterChange(Monster oMonster)
    {
        if (oMonster != null)
        {
            SetMonster(m_oMonster);
        }
    }

    private void OnMonsterSituationChange(Character oCharacter)
    {
        // Fires for any active monster, not only the displayed one, and redraws m_oMonster.
        if (oCharacter is Monster && oCharacter.isActiveAndEnabled == true)
        {
            SetMonster(m_oMonster);
        }
    }

    private void OnMonsterControl(Character oCharacter)
    {
        if (oCharacter is Monster)
        {
            SetMonster(m_oMonster);
        }
    }
}
