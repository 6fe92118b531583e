/*
 * Shows a character's task skills and the stop and resume-all-tasks buttons. Skill rows are pooled
 * GameObjects that are hidden and then refilled on every refresh. Refreshes come from
 * SetCharacter, the stop and restart actions, and from change events on the character's task bonus
 * attributes and task XP. Callbacks are always removed before they are added, so the count stays
 * at one per event even when OnEnable and SetCharacter both run.
 */
using UnityEngine;
using TMPro;

public class MonsterJobInfo : CharacterInfo
{
    public GameObject[] m_oSkillItemList;

    public int m_iStarTextSize = 20;

    public TextMeshProUGUI m_oMaxTaskPossible;

    public Color m_oTaskValueColor;

    public GameObject m_oStopTask;
    public GameObject m_oResumeTask;

    public void OnEnable()
    {
        // Remove before add keeps re-enabling from stacking duplicate handlers.
        RemoveCallback();
        AddCallback();
    }

    public void OnDisable()
    {
        RemoveCallback();
    }

    private void AddCallback()
    {
        if(m_oCharacter!=null)
        {
            // One handler per task bonus attribute, so a change to any bonus redraws the whole
            // list.
            foreach (SimpleAttribut oCurrentAtrrib in m_oCharacter.m_oCharacterCarac.m_iTask_Bonus)
            {
                oCurrentAtrrib.m_oOnAttributChange += UpdateTaskSkil;
            }

            m_oCharacter.m_oCharacterVital.m_oOnTaskXPChange += UpdateTaskSkil;
        }
    }

    private void RemoveCallback()
    {
        if (m_oCharacter != null)
        {
            foreach (SimpleAttribut oCurrentAtrrib in m_oCharacter.m_oCharacterCarac.m_iTask_Bonus)
            {
                oCurrentAtrrib.m_oOnAttributChange -= UpdateTaskSkil;
            }

            m_oCharacter.m_oCharacterVital.m_oOnTaskXPChange -= UpdateTaskSkil;
        }
    }

    /// <summary>
    /// Does nothing without a TaskManager; the rows keep their last contents.
    /// </summary>
    public void UpdateTaskSkil()
    {
        if (TaskManager.m_sTaskManager != null)
        {
            m_oMaxTaskPossible.text = string.Format("{0} {1}\n", ScriptLocalization.CARACTERISTIC_MAX_TASK, m_oCharacter.m_oCharacterCarac.m_iMaxTaskTokenAvailabe);

            bool bIsStopped = m_oCharacter.m_oCharacterVital.m_bAllTaskStopped;

            //deactivate all gameobject
            foreach (GameObject oCurrentSkillItem in m_oSkillItemList)
            {
                if (oCurrentSkillItem != null)
                {
                    oCurrentSkillItem.SetActive(false);
                }
            }

            // Rows are packed in group order. If only groups 0 and 2 work, row 0 shows group 0 and
            // row 1 shows group 2. Any later rows stay hidden.
            int iSkillItemIndex = 0;
            for (int i = 0; i < TaskManager.m_icNbTaskGroup; i++)
            {
                TaskManager.TaskGroupType eTaskGroupType = (TaskManager.TaskGroupType)i;

                if (TaskManager.m_sTaskManager.IsTaskGroupWork(eTaskGroupType) == true)
                {
                    //get the corresponding skill item
                    if (m_oSkillItemList[iSkillItemIndex] != null)
                    {
                        m_oSkillItemList[iSkillItemIndex].SetActive(true);

                        UnityEngine.UI.Image oTaskGroupSprite = m_oSkillItemList[iSkillItemIndex].transform.GetChild(0).GetComponentInChildren<UnityEngine.UI.Image>();
                        oTaskGroupSprite.sprite = TaskManager.m_sTaskManager.GetTaskGroupImage(eTaskGroupType);

                        // A stopped character's icons are drawn at half alpha, keeping their RGB.
                        if (bIsStopped == true)
                        {
                            oTaskGroupSprite.color = new Color(oTaskGroupSprite.color.r, oTaskGroupSprite.color.g, oTaskGroupSprite.color.b, 0.5f);
                        }
                        else
                        {
                            oTaskGroupSprite.color = new Color(oTaskGroupSprite.color.r, oTaskGroupSprite.color.g, oTaskGroupSprite.color.b, 1.0f);
                        }


                        TextMeshProUGUI oBonusText = m_oSkillItemList[iSkillItemIndex].GetComponentInChildren<TextMeshProUGUI>();
                        oBonusText.text = string.Format("{0}", TaskManager.GetTaskLevelBonusToString(m_oCharacter.GetTaskLevelBonus(eTaskGroupType)));

                        string sDescription = ScriptLocalization.GeTerm(TaskManager.m_sTaskManager.GetTakDescription(eTaskGroupType));
                        // XP values are scaled by HourPerDays × MinutePerHour and truncated. With
                        // factors of 24 and 60, an XP of 0.5 would read 720.
                        sDescription += string.Format("\n{0} {1} / {2}", ScriptLocalization.TASK_EXPERIENCE_TO_NEXT_LEVEL, (int)(m_oCharacter.GetXPCurrentLevel(eTaskGroupType) * TimeManager.HourPerDays * TimeManager.MinutePerHour), (int)(m_oCharacter.GetXPForNextLevel(eTaskGroupType) * TimeManager.HourPerDays * TimeManager.MinutePerHour));

                        m_oSkillItemList[iSkillItemIndex].GetComponentInChildren<OverlayTargetInfo>().SetDynamicText(sDescription);

                        iSkillItemIndex++;
                    }
                }
            }
        }
    }

    public override void SetCharacter(Character oCharacter)
    {
        // Unsubscribe from the old character before base.SetCharacter swaps it, then subscribe to
        // the new one.
        RemoveCallback();
        base.SetCharacter(oCharacter);
        AddCallback();

        UpdateTaskSkil();
        RefreshButtonTask();
    }

    public void StopAllTask()
    {
        // The UI is refreshed directly after the AI call rather than waiting for an event.
        m_oCharacter.m_oCharaterAI.StopAllTask();

        UpdateTaskSkil();
        RefreshButtonTask();
    }

    public void RestartAllTask()
    {
        m_oCharacter.m_oCharaterAI.RestartAllTask();

        UpdateTaskSkil();
        RefreshButtonTask();
    }

    /// <summary>
    /// Refresh stop unstop task button
    /// </summary>
    private void RefreshButtonTask()
    {
        // When both buttons are assigned, exactly one is active: stop while tasks run, resume
        // while they are stopped.
        if (m_oStopTask != null)
        {
            m_oStopTask.SetActive(!m_oCharacter.m_oCharacterVital.m_bAllTaskStopped);
        }

        if (m_oResumeTask != null)
        {
            m_oResumeTask.SetActive(m_oCharacter.m_oCharacterVital.m_bAllTaskStopped);
        }
    }
}
