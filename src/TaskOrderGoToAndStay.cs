/*
 * Moves the character to the ordered position, keeps it there for a short fixed pause, and then
 * ends the order. StartTask resets the stay timer and enters GET_TO_POSITION, which asks the path
 * follower to go to the target. When CallbackArrived reports arrival, the state becomes STAYING,
 * which stops the path and starts a coroutine that counts down the stay. The state and the time
 * left are saved, and ResumeEndLoad re-registers the path callbacks and re-enters the saved state.
 * An interrupt stops the path and sets STOP, so the coroutine then finishes without ending the
 * task.
 */
using UnityEngine;
using System.Collections;
using Newtonsoft.Json.Linq;

/// <summary>
/// Monster will go to ON_POSITION target and stayed there waiting for something happen
/// </summary>
public class TaskOrderGoToAndStay : TaskOrder
{
    /// <summary>
    /// State of the task
    /// </summary>
    private enum GoToState
    {
        STOP,
        GET_TO_POSITION,
        STAYING
    }

    /// <summary>
    /// Stay length in seconds, counted down with Time.deltaTime each frame.
    /// </summary>
    private const float F_STAY_DURATION = 2f;
    private GoToState m_eGoToState;
    private FollowPathMove m_oFollowPathMove;

    //duration left before the stay ends
    private float m_fStayTimeLeft;

    public TaskOrderGoToAndStay(Character oCharacter)
        : base(oCharacter)
    {
        m_oFollowPathMove = oCharacter.m_oCharacterMove;
        SetOrderTargetType(ActionTargetType.ON_POSITION);
    }

    public override string GetTaskTitle()
    {
        return ScriptLocalization.MONSTER_GOTO_AND_STAY;
    }

    public override void StartTask()
    {
        base.StartTask();
        initPath(m_oFollowPathMove, CallbackArrived, DefaultCantReach);
        m_fStayTimeLeft = F_STAY_DURATION;
        SetState(GoToState.GET_TO_POSITION);
    }

    public void CallbackArrived(int iGoToId)
    {
        // Arrival only counts while travelling, so a callback that comes after STAYING or STOP is
        // ignored.
        if (m_eGoToState == GoToState.GET_TO_POSITION)
        {
            SetState(GoToState.STAYING);
        }
    }

    private void SetState(GoToState eGoToState)
    {
        m_eGoToState = eGoToState;
        switch (m_eGoToState)
        {
            case GoToState.GET_TO_POSITION:
                GoTo(m_oActionInfo.m_oActionTarget.m_vTargetPosition, (int)m_eGoToState);
                break;
            case GoToState.STAYING:
                StopPath(m_oFollowPathMove, CallbackArrived, DefaultCantReach);
                m_oCharacter.StartCoroutine(WaitStay());
                break;
        }
    }

    private IEnumerator WaitStay()
    {
        // The time left is a field rather than a local, so a save taken mid-stay keeps the
        // remainder. For example, 0.5 s after arriving, 1.5 is saved, and the resumed coroutine
        // waits only that long.
        while (m_fStayTimeLeft > 0f)
        {
            m_fStayTimeLeft -= Time.deltaTime;
            yield return null;
        }

        // Only ends the task if nothing moved the state away from STAYING during the wait, such as
        // an interrupt setting STOP.
        if (m_eGoToState == GoToState.STAYING)
        {
            StopTask();
        }
    }


    public override bool IsTaskStoped()
    {
        return m_eGoToState == GoToState.STOP;
    }

    #region save

    public override void AddData(JObject oData)
    {
        base.AddData(oData);
        oData["m_eGoToState"] = JToken.FromObject(m_eGoToState);
        oData["m_fStayTimeLeft"] = JToken.FromObject(m_fStayTimeLeft);
    }

    public override void GetData(JObject oData)
    {
        base.GetData(oData);
        oData.GetDataVerif("m_eGoToState", ref m_eGoToState);
        oData.GetDataVerif("m_fStayTimeLeft", ref m_fStayTimeLeft);
    }

    public override void ResumeEndLoad()
    {
        base.ResumeEndLoad();
        initPath(m_oFollowPathMove, CallbackArrived, DefaultCantReach);
        // Re-entering GET_TO_POSITION issues the move again, and re-entering STAYING restarts the
        // countdown from the loaded time. A saved STOP matches no case and does nothing.
        SetState(m_eGoToState);
    }
    #endregion

    public override void OnTaskInterrupt()
    {
        base.OnTaskInterrupt();

        StopPath(m_oFollowPathMove, CallbackArrived, DefaultCantReach);

        m_eGoToState = GoToState.STOP;
    }

    public bool IsWaiting()
    {
        return m_eGoToState == GoToState.STAYING;
    }
}
