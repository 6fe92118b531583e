/*
 * Sends a monster to the ordered position, hides it there for four in-game hours while a progress
 * bar counts down, and then ends the order. Arrival moves the task from GET_TO_POSITION to
 * HIDDING, which spends the task's stamina cost, hides the monster and starts a countdown
 * coroutine tied to the current process id. If stamina is short, a feedback text is shown and the
 * task stops instead. When the countdown finishes, DONE stops the task. An interrupt unhides the
 * monster if it had started hiding, clears the progress bar, stops the path and sets STOP. The
 * state and time left are saved, so a load resumes the hide where it was.
 */
using UnityEngine;
using System.Collections;
using Newtonsoft.Json.Linq;

public class TaskOrderGoToHide : TaskOrder
{
    private enum HideState
    {
        STOP,
        GET_TO_POSITION,
        HIDDING,
        DONE
    }

    /// <summary>
    /// Computed once from in-game hours. The same value is converted back to hours for the
    /// extra-info text, so the [TIME_HOUR] placeholder shows this hide length.
    /// </summary>
    static private float F_HIDE_DURATION = DayNight.HourToInGameSecond(4f);
    private Monster m_oMonster;
    private HideState m_eHideState;
    private FollowPathMove m_oFollowPathMove;

    //duration left of the hiding
    private float m_fHidingDuraionLeft;

    public TaskOrderGoToHide(Character oCharacter)
        : base(oCharacter)
    {
        // The as cast gives null when the character is not a Monster. Hide, UnHide and the
        // progress display all go through this field.
        m_oMonster = oCharacter as Monster;
        m_oFollowPathMove = oCharacter.m_oCharacterMove;
    }

    public override string GetTaskTitle()
    {
        return ScriptLocalization.MONSTER_GOTO_HIDE;
    }

    public override string GetTaskExtraInfo()
    {
        return base.GetTaskExtraInfo() + ScriptLocalization.MONSTER_GOTO_HIDE_EXTRA_INFO.Replace("[TIME_HOUR]", DayNight.IngameSecondToHour(F_HIDE_DURATION).ToString());
    }

    public override void StartTask()
    {
        base.StartTask();
        initPath(m_oFollowPathMove, CallbackArrived, DefaultCantReach);
        m_fHidingDuraionLeft = F_HIDE_DURATION;
        SetState(HideState.GET_TO_POSITION);
    }

    public void CallbackArrived(int iGoToId)
    {
        if (m_eHideState == HideState.GET_TO_POSITION)
        {
            //arrived, start hiding
            SetState(HideState.HIDDING);
        }
    }

    private void SetState(HideState eHideState)
    {
        m_eHideState = eHideState;
        switch (m_eHideState)
        {
            case HideState.GET_TO_POSITION:
                GoTo(m_oActionInfo.m_oActionTarget.m_vTargetPosition, (int)m_eHideState);
                break;
            case HideState.HIDDING:
                // Stamina is checked and spent only on arrival, not at start. Equal stamina is
                // enough: with 10 needed and 10 left, 0 remains.
                if (m_fStaminaNeeded <= m_oCharacter.m_oCharacterVital.m_fStamina)
                {
                    m_oCharacter.m_oCharacterVital.m_fStamina -= m_fStaminaNeeded;
                    m_oMonster.Hide();
                    // The process id is captured so the coroutine stops counting once m_iProcessID
                    // no longer matches it.
                    m_oCharacter.StartCoroutine(WaitHide(m_iProcessID));
                    m_oMonster.m_oCharacterDisplay.ShowProgression();
                    m_oMonster.m_oCharacterDisplay.SetProgression(0f);
                }
                else
                {
                    TextFeedBack.m_sTextFeedBack.DisplayText(ScriptLocalization.GUI_FEED_BACK_NOT_ENOUGH_STAMINA, m_oCharacter.m_oCharacterDisplay.m_oHead.transform.position + TextFeedBack.F_DECAL_ABOVE_HEAD, true, new Color(1, 206 / 255f, 0, 1));
                    StopTask();
                }

                break;
            case HideState.DONE:
                StopTask();
                break;
        }
    }

    private IEnumerator WaitHide(int iProcessID)
    {
        int iProcessIDRunning = iProcessID;
        while (m_fHidingDuraionLeft > 0f && iProcessIDRunning == m_iProcessID)
        {
            m_fHidingDuraionLeft -= Time.deltaTime;
            // Progress is the fraction of time left, so it runs from 1 down to 0. For example, 3
            // of 4 hours left shows 0.75.
            m_oMonster.m_oCharacterDisplay.SetProgression(m_fHidingDuraionLeft / F_HIDE_DURATION);

            yield return null;
        }

        // Only the run whose id still matches, and only while still hiding, may finish. An
        // interrupt sets STOP, so its coroutine ends without reaching DONE.
        if (iProcessIDRunning == m_iProcessID && m_eHideState == HideState.HIDDING)
        {
            SetState(HideState.DONE);
        }
    }

    public override bool IsTaskStoped()
    {
        return m_eHideState == HideState.STOP || m_eHideState == HideState.DONE;
    }

    #region save

    public override void AddData(JObject oData)
    {
        base.AddData(oData);
        oData["m_eHideState"] = JToken.FromObject(m_eHideState);
        oData["m_fHidingDuraionLeft"] = JToken.FromObject(m_fHidingDuraionLeft);
    }

    public override void GetData(JObject oData)
    {
        base.GetData(oData);
        oData.GetDataVerif("m_eHideState", ref m_eHideState);
        // Set to the full duration before reading, which gives the value used when the read does
        // not overwrite it.
        m_fHidingDuraionLeft = F_HIDE_DURATION;
        oData.GetDataVerif("m_fHidingDuraionLeft", ref m_fHidingDuraionLeft);
    }

    public override void ResumeEndLoad()
    {
        base.ResumeEndLoad();
        initPath(m_oFollowPathMove, CallbackArrived, DefaultCantReach);
        // The time left is saved, and a HIDDING state resumed from a save continues hiding without
        // taking stamina again.
        if (m_eHideState == HideState.HIDDING)
        {
            m_oMonster.Hide();
            m_oCharacter.StartCoroutine(WaitHide(m_iProcessID));
            m_oMonster.m_oCharacterDisplay.ShowProgression();
            m_oMonster.m_oCharacterDisplay.SetProgression(m_fHidingDuraionLeft / F_HIDE_DURATION);
        }
        else
        {
            SetState(m_eHideState);
        }
    }
    #endregion

    public override void OnTaskInterrupt()
    {
        base.OnTaskInterrupt();

        // A monster in DONE has hidden and has not been unhidden by this class, so it is unhidden
        // here as well.
        if (m_eHideState == HideState.HIDDING || m_eHideState == HideState.DONE)
        {
            //if start hide or was hide when stop this task
            m_oMonster.UnHide();
        }

        m_oMonster.m_oCharacterDisplay.HideProgression();
        StopPath(m_oFollowPathMove, CallbackArrived, DefaultCantReach);

        m_eHideState = HideState.STOP;
    }
}
