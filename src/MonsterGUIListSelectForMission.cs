/*
 * Lets the player pick one monster for a mission from a list of active, player-controlled
 * monsters. Init subscribes to global death, situation, control and team-slot events and OnDisable
 * removes them, so the list adds or drops rows as monsters change state. Clicking a row only
 * records a pending choice. ConfirmSelection turns that choice into m_oChosenMonster, and
 * CancelSelection clears it. SetupChooser then hides every row whose monster is not on the map.
 */
using UnityEngine;
using UnityEngine.UI;

public class MonsterGUIListSelectForMission : MonsterGUIList
{
    /// <summary>
    /// Set only by ConfirmSelection and cleared by CancelSelection; stays null until a choice is
    /// confirmed.
    /// </summary>
    public Monster m_oChosenMonster;

    /// <summary>
    /// Pending choice from the last row click; reset in Init and on unselect, and read by
    /// ConfirmSelection.
    /// </summary>
    private Monster m_oCurrentlySelectedMonster;

    public override void OnDisable()
    {
        base.OnDisable();
        Monster.m_oMonsterDied -= OnCharacterDie;
        Character.m_oOnChangeSituationCallback -= OnCharacterChangeSituation;
        CharacterAI.m_oOnGlobalControlChangeCallback -= OnControChange;
        // The null check lets teardown proceed when the slot manager singleton no longer exists.
        if (TeamSlotManager.m_sInstance != null)
            TeamSlotManager.m_sInstance.m_oSlotchangeCallback -= OnTeamSlotChange;
    }

    /// <summary>
    /// Must run before events can update the list; unlike OnDisable it reaches
    /// TeamSlotManager.m_sInstance without a null check, so that singleton has to exist here.
    /// </summary>
    public override void Init()
    {
        base.Init();
        m_oCurrentlySelectedMonster = null;
        Monster.m_oMonsterDied += OnCharacterDie;
        Character.m_oOnChangeSituationCallback += OnCharacterChangeSituation;
        CharacterAI.m_oOnGlobalControlChangeCallback += OnControChange;
        TeamSlotManager.m_sInstance.m_oSlotchangeCallback += OnTeamSlotChange;
    }

    /// <summary>
    /// Only records the monster; nothing is committed until ConfirmSelection.
    /// </summary>
    public override void OnSelectMonster(Monster oMonster)
    {
        m_oCurrentlySelectedMonster = oMonster;
    }

    public override void OnUnselectMonster(Monster oMonster)
    {
        // Clears the map editor's selection of this monster as well as the pending choice.
        MapBuilderInteraction.m_sMapEditorInteraction.UnselectGameObject(oMonster.gameObject);
        m_oCurrentlySelectedMonster = null;
    }

    public void OnTeamSlotChange()
    {
        Refresh();
    }

    public override void InitAddAllMonsters()
    {
        // Seeds the list with the same test UpdateCharacter uses later: only monsters that are
        // active and controlled get a row.
        foreach (global::Monster oMonster in global::Monster.m_sMonsterActiveList)
        {
            if (oMonster.IsActiveAndControlled())
            {
                AddMonster(oMonster);
            }
        }
    }

    public void ClearMonsterList()
    {

    }

    public override void AddMonster(Monster oMonster)
    {
        base.AddMonster(oMonster);
    }

    public override void RemoveMonster(Monster oMonster)
    {
        base.RemoveMonster(oMonster);
    }

    public void OnCharacterChangeSituation(Character oCharacter)
    {
        UpdateCharacter(oCharacter);
    }

    public void OnControChange(Character oCharacter)
    {
        UpdateCharacter(oCharacter);
    }

    /// <summary>
    /// Keeps rows in step with the active-and-controlled test: a listed monster that fails it is
    /// removed, and an unlisted one that passes is added. Characters that are not Monsters are
    /// ignored. A listed monster that still passes is left alone, so a row is never duplicated.
    /// </summary>
    private void UpdateCharacter(Character oCharacter)
    {
        if (oCharacter is Monster)
        {
            MonsterGUIListItem oMonsterGUIListItem = GetItemLinked(oCharacter as Monster);
            if (oMonsterGUIListItem != null && !oCharacter.IsActiveAndControlled())
            {
                RemoveMonster(oCharacter as Monster);
            }
            else if (oMonsterGUIListItem == null && oCharacter.IsActiveAndControlled())
            {
                AddMonster(oCharacter as Monster);
            }
        }
    }

    public void OnCharacterDie(Monster oMonster)
    {
        MonsterGUIListItem oMonsterGUIListItem = GetItemLinked(oMonster);
        // A dying monster is dropped only once its situation is NOT_ACTIVE; any other situation
        // keeps its row.
        if (oMonsterGUIListItem != null && oMonster.GetSituation() == global::Character.CharacterSituation.NOT_ACTIVE)
        {
            RemoveMonster(oMonster);
        }
    }

    /// <summary>
    /// Hides rows, and never re-shows them, when the row has no monster or the monster's situation
    /// is anything other than ON_MAP, such as MISSION. Only ON_MAP monsters stay pickable.
    /// </summary>
    public void SetupChooser()
    {

        foreach (MonsterGUIListItem oListItem in m_oMonsterGUIListItemList)
        {
            if(oListItem.m_oMonster==null
                ||
                (oListItem.m_oMonster!=null && oListItem.m_oMonster.m_oCharacterSituation!=Character.CharacterSituation.ON_MAP))
                oListItem.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Copies the pending choice, which may be null, into m_oChosenMonster and returns it.
    /// </summary>
    public Monster ConfirmSelection()
    {
        m_oChosenMonster = m_oCurrentlySelectedMonster;
        return m_oChosenMonster;
    }

    public void CancelSelection()
    {
        m_oChosenMonster = null;
    }
}
