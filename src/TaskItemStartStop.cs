/*
 * Shows either the start or the stop button of a character row, depending on whether all the
 * character's tasks are stopped, and forwards a click to the owning TaskItem, which toggles and
 * refreshes. Init must run before RefreshCharacterStopAllTask.
 */
using UnityEngine;

public class TaskItemStartStop : MonoBehaviour {
    public GameObject m_oStartButton;
    public GameObject m_oStopButton;

    private Character m_oCharacter;
    private TaskItem m_oTaskItem;

    public void Init(Character oCharacter, TaskItem oTaskItem) {
        m_oCharacter = oCharacter;
        m_oTaskItem = oTaskItem;
    }

    public void RefreshCharacterStopAllTask() {
        if (m_oCharacter.m_oCharacterVital.m_bAllTaskStopped) {
            m_oStartButton.SetActive(true);
            m_oStopButton.SetActive(false);
        } else {
            m_oStartButton.SetActive(false);
            m_oStopButton.SetActive(true);
        }
    }

    public void OnStarStopClick() {
        m_oTaskItem.OnClickStopRestartTask();
    }
}
