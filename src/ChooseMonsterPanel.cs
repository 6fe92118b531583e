/*
 * Lets the player pick one monster for an event: OpenPanel clears the previous pick and prepares
 * the chooser, confirming with a monster selected hides the panel and opens the event's message
 * box, and cancelling drops the selection.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChooseMonsterPanel : InGamePanel
{
    public Monster m_oChosenMonster;
    public MonsterGUIListSelectForMission m_oMonsterChooser;
    public InGamePanel m_oMessageBoxPanel;

    [HideInInspector]
    public GameEventSendMonster m_oEventForThisChoice;
    EventMessageBox           m_oEventMessageBoxForThisChoice;

    public void OpenPanel(string oDescription, EventMessageBox oMessageBox)
    {
        m_oChosenMonster = null;

        m_oEventMessageBoxForThisChoice = oMessageBox;

        Show();
        m_oMonsterChooser.SetupChooser();
    }

    override public void Show()
    {
        base.Show();

    }

    override public void Hide()
    {
        base.Hide();
    }

    override public void OnDisable()
    {
        base.OnDisable();
    }

    public void OnChooseMonsters()
    {

    }

    /// <summary>
    /// The panel stays open while no monster is selected.
    /// </summary>
    public void OnConfirm()
    {
        m_oChosenMonster = m_oMonsterChooser.ConfirmSelection();

        if(m_oChosenMonster!= null)
        {
            Hide();
            m_oEventMessageBoxForThisChoice.StartMessageBox(m_oEventForThisChoice.ConfigureMessage(true));
        }
    }

    public void OnCancel()
    {
        m_oMonsterChooser.CancelSelection();
        Hide();
    }
}
