/*
 * Shows the title of the displayed character's current task and refreshes it each time that
 * character's task pool starts a task.
 */
using TMPro;
using UnityEngine;

public class CurrentTaskInfo : CharacterInfo
{
    public TextMeshProUGUI m_oCurrentTask;

    public void OnEnable()
    {
        if (m_oCharacter != null)
        {
            AddCallback();
            UpdateTask();
        }
    }

    public void OnDisable()
    {
        RemoveCallback();
    }

    public void UpdateTask()
    {
        if (m_oCurrentTask != null)
        {
            // With no current task, the label is emptied.
            if (m_oCharacter.m_oCharaterAI.m_oTaskPool.m_oCurrentTask != null)
                m_oCurrentTask.text = m_oCharacter.m_oCharaterAI.m_oTaskPool.m_oCurrentTask.GetTaskTitle();
            else
                m_oCurrentTask.text = string.Empty;
        }
    }

    public override void SetCharacter(Character oCharacter)
    {
        // The handler is removed from the previous character before the base class swaps in the
        // new one, so the old character's tasks no longer update this label.
        RemoveCallback();
        base.SetCharacter(oCharacter);
        AddCallback();
        UpdateTask();
    }

    void AddCallback()
    {
        if(m_oCharacter != null)
            m_oCharacter.m_oCharaterAI.m_oTaskPool.m_oTaskStartCallBack += UpdateTask;
    }
    
    void RemoveCallback()
    {
        if (m_oCharacter != null)
            m_oCharacter.m_oCharaterAI.m_oTaskPool.m_oTaskStartCallBack -= UpdateTask;
    }

}
