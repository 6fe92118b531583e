/*
 * Keeps the map view's list of active, player-controlled monsters and connects it to the map
 * editor's selection and camera. Init subscribes to global death, situation, control and team-slot
 * events and OnDisable removes them; the handlers add or drop rows as monsters change. Selecting a
 * row adds the monster to the map editor's selection. Unselecting removes it unless the monster is
 * on a mission. Double-clicking a row pans the player camera to that monster.
 */
using UnityEngine;

public class MonsterGUIListSelectOnMap : MonsterGUIList
{
    public override void Awake()
    {
        base.Awake();

    }

    public override void OnDisable()
    {
        base.OnDisable();
        Monster.m_oMonsterDied -= OnCharacterDie;
        Character.m_oOnChangeSituationCallback -= OnCharacterChangeSituation;
        CharacterAI.m_oOnGlobalControlChangeCallback -= OnControChange;
        if (TeamSlotManager.m_sInstance != null)
            TeamSlotManager.m_sInstance.m_oSlotchangeCallback -= OnTeamSlotChange;
    }

    /// <summary>
    /// Must run before events can update the list, and it needs TeamSlotManager.m_sInstance to
    /// exist because it is not null-checked here.
    /// </summary>
    public override void Init()
    {
        base.Init();
        Monster.m_oMonsterDied += OnCharacterDie;
        Character.m_oOnChangeSituationCallback += OnCharacterChangeSituation;
        CharacterAI.m_oOnGlobalControlChangeCallback += OnControChange;
        TeamSlotManager.m_sInstance.m_oSlotchangeCallback += OnTeamSlotChange;
    }

    public override void OnSelectMonster(Monster oMonster)
    {
        MapBuilderInteraction.m_sMapEditorInteraction.AddSelectMonster(oMonster);
    }

    /// <summary>
    /// A monster on a mission keeps its map selection; only a log line is written for it.
    /// </summary>
    public override void OnUnselectMonster(Monster oMonster)
    {
        if (oMonster.m_oCharacterSituation != Character.CharacterSituation.MISSION)
        {
            MapBuilderInteraction.m_sMapEditorInteraction.UnselectGameObject(oMonster.gameObject);
        }
        else
        {
            Debug.Log("selected character is on a mission!");
        }
    }

    /// <summary>
    /// Rows without a monster, and monsters on a mission, do not move the camera.
    /// </summary>
    public override void OnDoubleClickMonsterItem(MonsterGUIListItem oMonsterGUIListItem)
    {
        if (oMonsterGUIListItem.m_oMonster != null
            && oMonsterGUIListItem.m_oMonster.GetSituation() != Character.CharacterSituation.MISSION)
        {
            SetFocus(oMonsterGUIListItem.m_oMonster.gameObject);
        }
    }

    public void OnTeamSlotChange()
    {
        Refresh();
    }

    private void SetFocus(GameObject oTarget)
    {
        // The pan is done by the CameraPanning component on the map editor's player camera, which
        // must be present.
        Camera oCamera = MapBuilderInteraction.m_sMapEditorInteraction.m_oPlayerCamera;
        oCamera.GetComponent<CameraPanning>().FocusOnTargetStart(oTarget);
    }

    public override void InitAddAllMonsters()
    {
        foreach (global::Monster oMonster in global::Monster.m_sMonsterActiveList)
        {
            if (oMonster.IsActiveAndControlled())
            {
                AddMonster(oMonster);
            }
        }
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
    /// Removes a listed monster that is no longer active and controlled, and adds an unlisted one
    /// that now is. Non-Monster characters are ignored, and an already listed monster is never
    /// added twice.
    /// </summary>
    private void UpdateCharacter(Character oCharacter)
    {
        if(oCharacter is Monster)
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
        // The row is removed only if the dying monster's situation has become NOT_ACTIVE.
        if (oMonsterGUIListItem != null && oMonster.GetSituation() == global::Character.CharacterSituation.NOT_ACTIVE)
        {
            RemoveMonster(oMonster);
        }
    }
}
