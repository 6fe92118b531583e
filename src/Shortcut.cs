/*
 * Polls the keyboard and named input buttons each frame and forwards each shortcut to the map
 * interaction object or to every active monster. Tool and selection actions go to
 * MapBuilderInteraction. The minion mode switches loop over Monster.m_sMonsterActiveList, and the
 * evil finger switch acts on the first object of that type on the map.
 */
using UnityEngine;
using System.Collections.Generic;

public class Shortcut : Singleton<Shortcut> {

	void Update () {

        // && binds tighter than ||, so either Shift with A held or the named button triggers this.
        // GetKey reports a held key, so the key combination fires every frame while held, whereas
        // the button fires once per press.
        if (ShiftKey() && Input.GetKey(KeyCode.A)
            || Input.GetButtonDown("All minion attack mode"))
        {           
            SwitchAllMinionAttack();            
		}
        if (ShiftKey() && Input.GetKey(KeyCode.W)
          || Input.GetButtonDown("All minion go back to work"))
        {
            SwitchAllMinionJob();
        }
        // Ctrl+A selects all monsters and Shift+A stops their tasks; both fire in the same frame
        // only if both modifiers are held.
        if (CtrlKey() && Input.GetKey(KeyCode.A)
          || Input.GetButtonDown("Select all minion"))
        {
            SelectAllMinion();
        }
        if (Input.GetButtonDown("Next minion"))
        {
            SelectNextMinion();
        }
        if (Input.GetButtonDown("Cancel construction tool"))
        {
            CancelConstruction();
        }
        if (Input.GetButtonDown("Demolish tool"))
        {
            Demolish();
        }
        if (Input.GetButtonDown("Cancel cutting tree tool"))
        {
            CancelTree();
        }
        if (Input.GetButtonDown("Cancel digging tool"))
        {
            CancelDig();
        }
        if (Input.GetButtonDown("Cancel collect plants tool"))
        {
            CancelPlants();
        }
        if (Input.GetButtonDown("Evil finger switch"))
        {
            Evilfinger();
        }
	}

    public bool ShiftKey()
    {
        return (Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift));
    }
    public bool CtrlKey()
    {
        return (Input.GetKey(KeyCode.LeftControl) || Input.GetKey(KeyCode.RightControl));
    }

    void SelectNextMinion()
    {
        MapBuilderInteraction.m_sMapEditorInteraction.SelectNextMonster();
    }

    void SelectAllMinion()
    {
        MapBuilderInteraction.m_sMapEditorInteraction.SelectAllMonster();
    }

    void UnselectAllMinion()
    {
        MapBuilderInteraction.m_sMapEditorInteraction.UnselectAllMonster();
    }

    void SwitchAllMinionAttack()
    {
        // Stops every task of each active monster; the job shortcut restarts them.
        foreach (var oMonster in Monster.m_sMonsterActiveList)
        {
            oMonster.m_oCharaterAI.StopAllTask();
        }
    }

    void SwitchAllMinionJob()
    {
        foreach (var oMonster in Monster.m_sMonsterActiveList)
        {
            oMonster.m_oCharaterAI.RestartAllTask();
        }
    }

    void CancelConstruction()
    {
        MapBuilderInteraction.m_sMapEditorInteraction.CancelBuild();
    }

    void Demolish()
    {
        MapBuilderInteraction.m_sMapEditorInteraction.DemolishAction();
    }

    void CancelTree()
    {
        MapBuilderInteraction.m_sMapEditorInteraction.CancelTree();
    }

    void CancelDig()
    {
        MapBuilderInteraction.m_sMapEditorInteraction.CancelRock();
    }

    void CancelPlants()
    {
        MapBuilderInteraction.m_sMapEditorInteraction.CancelHarvesPlant();
    }

    void Evilfinger()
    {
        // Does nothing unless at least one evil finger is registered, and only the first one is
        // switched.
        if (ObjectOnMap.m_oObjectOnMapListByType.ContainsKey(ObjectOnMapType.ELECTRICITY_EVIL_FINGER))
        {
            List<ObjectOnMap> oList = ObjectOnMap.m_oObjectOnMapListByType[ObjectOnMapType.ELECTRICITY_EVIL_FINGER];
            if (oList.Count > 0)
            {
                MapBuilderInteraction.m_sMapEditorInteraction.SwitchEvilFinger(oList[0] as ObjectOnMapEvilFinger);
            }
        }
    }

}
