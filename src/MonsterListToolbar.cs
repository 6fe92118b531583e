/*
 * Toolbar actions applied to every monster in the static active list: stop or restart all their
 * tasks, or select them all through the map interaction.
 */
using UnityEngine;

public class MonsterListToolbar : MonoBehaviour
{
    public void StopAllTask()
    {
        foreach(Monster oCurrentMonster in Monster.m_sMonsterActiveList)
        {
            oCurrentMonster.m_oCharaterAI.StopAllTask();
        }
    }

    public void RestartAllTask()
    {
        foreach (Monster oCurrentMonster in Monster.m_sMonsterActiveList)
        {
            oCurrentMonster.m_oCharaterAI.RestartAllTask();
        }
    }

    public void SelectAll()
    {            
        MapBuilderInteraction.m_sMapEditorInteraction.SelectAllMonster();
    }
}
