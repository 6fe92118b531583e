/*
 * Keeps the set of grid cells this character can see and ties it to three things. While the
 * character is controlled, the cells are counted as fog-of-war watchers on the shared GridMap.
 * While it is not controlled, its body is shown or hidden depending on whether its own cell is
 * revealed. The doors it can see are subscribed to so that opening or closing them triggers a
 * recompute. Refresh is the central step, called on grid moves, control changes and door events.
 * Each watcher count that is added must be removed exactly once, which
 * m_bResetPreviousFogOfWarVisibility tracks.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class CharacterVisibility : MonoBehaviour
{
    public Character m_oCharacter;


    [HideInInspector]
    public ToolExt.SimpleCallBack m_oVisibilityChange;

    /// <summary>
    /// True while the current cells are counted as watchers in the grid fog, so they can be removed
    /// before the next recompute or when disabled.
    /// </summary>
    private bool m_bResetPreviousFogOfWarVisibility;


    [HideInInspector]
    public HashSet<IntVector2> m_oVisibilityCellList = new HashSet<IntVector2>();

    [HideInInspector]
    public bool m_bBodyVisible = true;

    public HashSet<ObjectOnMapDoor> m_oVisibleDoor = new HashSet<ObjectOnMapDoor>();

    public virtual void OnEnable()
    {
        m_bResetPreviousFogOfWarVisibility = false;
        m_bBodyVisible = true;
        m_oCharacter.m_oCharacterMove.m_oOnGridPosChangeCallback += Refresh;
        m_oCharacter.m_oCharacterVital.m_oControlChangeCallback += OnControlChange;
        StartCoroutine(CheckBodyVisibility());
    }

    public virtual void OnDisable()
    {
        m_oCharacter.m_oCharacterMove.m_oOnGridPosChangeCallback -= Refresh;
        m_oCharacter.m_oCharacterVital.m_oControlChangeCallback -= OnControlChange;

        // Takes back this character's watcher counts so a disabled character stops revealing
        // cells.
        if (m_bResetPreviousFogOfWarVisibility)
        {
            UpdateFogOfWarFromVisibility(false);
        }

        // Fix bug where disabled component would not allow the body to be shown
        if (!m_bBodyVisible)
        {
            m_bBodyVisible = true;
            ShowBody(m_bBodyVisible);
        }

        ClearVisibleDoor();
    }

    private void OnControlChange(bool bControl, Character oCharacter)
    {
        Refresh();

        // Losing control restarts the polling loop, which ended while the character was
        // controlled; Unity cannot start a coroutine on an inactive object, hence the hierarchy
        // check.
        if (!bControl && gameObject.activeInHierarchy)
        {
            StartCoroutine(CheckBodyVisibility());
        }
    }

    /// <summary>
    /// Polls every 0.2 s only while the character is not controlled, and ends as soon as it is, so
    /// controlled characters are never hidden here.
    /// </summary>
    IEnumerator CheckBodyVisibility()
    {
        while (!m_oCharacter.m_oCharaterAI.IsControlled())
        {
            if (m_oCharacter.IsCharacterReady())
            {
                UpdateBodyVisibility();
            }
            yield return new WaitForSeconds(0.2f);
        }
    }

    private void AddVisibleDoor(ObjectOnMapDoor oDoor)
    {
        // The set check keeps the door callback from being subscribed twice, which would make each
        // door event refresh twice.
        if (!m_oVisibleDoor.Contains(oDoor))
        {
            m_oVisibleDoor.Add(oDoor);
            oDoor.m_oOnDoorOpenOrClose += Refresh;
        }
    }

    private void ClearVisibleDoor()
    {
        foreach (ObjectOnMapDoor oDoor in m_oVisibleDoor)
        {
            // Can be null because it is destroyed without using DestroyOnMap()
            if (oDoor != null)
                oDoor.m_oOnDoorOpenOrClose -= Refresh;
        }
        m_oVisibleDoor.Clear();
    }

    public void Refresh()
    {
        // The order matters: the old watcher counts are removed using the old cell set before
        // VisibiliyList overwrites it. Removing them after the recompute would subtract from the
        // new cells and leave the old ones counted.
        ClearVisibleDoor();

        if (m_bResetPreviousFogOfWarVisibility)
        {
            UpdateFogOfWarFromVisibility(false);
            m_bResetPreviousFogOfWarVisibility = false;
        }


        // If either singleton is missing, the cell set keeps its previous contents.
        if (VisibilityCalculator.m_sVisibilityCalculator != null && GridMap.m_sGridMap != null)
            VisibilityCalculator.m_sVisibilityCalculator.VisibiliyList(m_oCharacter.m_oCharacterCarac.m_fSeeDistance.GetFloatValue(), m_oCharacter.m_oCharacterMove.m_oGridPos, false, m_oVisibilityCellList);

        if (m_oVisibilityChange != null)
        {
            m_oVisibilityChange();
        }

        if (m_oCharacter.m_oCharaterAI.IsControlled())
        {
            UpdateFogOfWarFromVisibility(true);
            m_bResetPreviousFogOfWarVisibility = true;
        }

        // Create visible door list
        if (GridMap.m_sGridMap != null)
        {
            foreach (IntVector2 vPos in m_oVisibilityCellList)
            {
                // The door-type grid is checked first, so only door cells pay for the object
                // lookup.
                if (GridMap.m_sGridMap.m_oDoorTypeGrid[vPos.x, vPos.y] != DoorType.NO_DOOR)
                {
                    ObjectOnMapDoor oDoor = GridMap.m_sGridMap.GetObjectOnMapGrid<ObjectOnMapDoor>(vPos);
                    if (oDoor != null)
                        AddVisibleDoor(oDoor);
                }
            }
        }

    }

    /// <summary>
    /// Adds or removes one watcher per visible cell; it does nothing when there is no grid or fog
    /// of war is off.
    /// </summary>
    void UpdateFogOfWarFromVisibility(bool bAdd)
    {
        if (GridMap.m_sGridMap != null && MapManager.m_sMapManager.m_bFogOfWar)
        {
            if (bAdd)
            {
                foreach (IntVector2 visiblityCell in m_oVisibilityCellList)
                {
                    GridMap.m_sGridMap.AddWatcherFogOfWar(visiblityCell.x, visiblityCell.y);
                }
            }
            else
            {
                foreach (IntVector2 visiblityCell in m_oVisibilityCellList)
                {
                    GridMap.m_sGridMap.RemoveWatcherFogOfWar(visiblityCell.x, visiblityCell.y);
                }
            }
        }
    }

    void UpdateBodyVisibility()
    {
        if (MapManager.m_sMapManager.m_bFogOfWar)
        {
            // A fog value of 1 or more at the character's cell counts as revealed. ShowBody is
            // called only on a change, not on every 0.2 s poll.
            if (GridMap.m_sGridMap.m_iFogOfWar[m_oCharacter.m_oCharacterMove.m_oGridPos.x, m_oCharacter.m_oCharacterMove.m_oGridPos.y] >= 1)
            {
                if (!m_bBodyVisible)
                {
                    m_bBodyVisible = true;
                    ShowBody(m_bBodyVisible);
                }
            }
            else
            {
                if (m_bBodyVisible)
                {
                    m_bBodyVisible = false;
                    ShowBody(m_bBodyVisible);
                }
            }
        }
        else
        {
            // With fog off, the body is shown on every poll regardless of m_bBodyVisible.
            ShowBody(true);
        }
    }

    void ShowBody(bool bShow)
    {
        m_oCharacter.m_oCharacterDisplay.Show(bShow);

        // A selected character that gets hidden is reported to the map interaction, so it can
        // react to the character entering fog.
        if (m_oCharacter.m_bSelected && !bShow)
        {
            MapBuilderInteraction.m_sMapEditorInteraction.CharacterEnterFogOfWar(m_oCharacter);
        }
    }

}
