/*
 * Runs a character's sleep: walk to its own bed if one is built, otherwise lie on the ground, then
 * sleep until fully rested. SetState drives the transitions, and arrivals from the path mover are
 * matched to the current state through CallbackArrived. A coroutine handles the sleep itself:
 * sound, mood events, and the bed's effect at the end. Interrupting wakes the character and stops
 * the snoring; state and the target bed position are saved and re-entered on load.
 */
using System.Collections;
using Newtonsoft.Json.Linq;
using UnityEngine;

public class TaskWatchSleep : TaskWatchNeeds
{
    private enum State
    {
        STOP,
        GO_TO_BED,
        SLEEPING,
        LYING_ON_GROUND,
        SLEEP_IN_BED,
        DONE
    }

    private FollowPathMove m_oFollowPathMove;
    private State m_eState;
    /// <summary>
    /// Whether the character was sleepy on reaching the bed; the bed's effect applies only in that
    /// case.
    /// </summary>
    private bool m_bIsSleepyGoBed;

    private SoundInfo m_SoundInfo;

    /// <summary>
    /// Grid position of the bed when the walk began, used on arrival to detect that the bed was
    /// moved.
    /// </summary>
    private IntVector2 m_oBedPosToGo;

    public TaskWatchSleep(Character oCharacter) : base(oCharacter)
    {
        m_oFollowPathMove = oCharacter.m_oCharacterMove;
        SetOrderTargetType(ActionTargetType.ON_BED);
    }

    public override void StartTask()
    {
        base.StartTask();

        initPath(m_oFollowPathMove, new FollowPathMove.CallbackArrived(CallbackArrived), new PathfindingMove.CantReachEndPointCallBack(DefaultCantReach));

        // An unfinished or missing bed means sleeping on the ground.
        if (m_oCharacter.m_oBed != null && m_oCharacter.m_oBed.IsBuildFinish())
        {
            SetState(State.GO_TO_BED);
        }
        else
        {
            SetState(State.LYING_ON_GROUND);
        }
    }

    public void CallbackArrived(int iGoToId)
    {
        State eState = (State)iGoToId;

        // An arrival for a state that has since changed is ignored.
        if(eState == m_eState)
        {
            switch (m_eState)
            {
                case State.GO_TO_BED:
                    SetState(State.SLEEP_IN_BED);
                    break;
            }
        }
    }

    private void SetState(State eState)
    {
        m_eState = eState;

        switch(m_eState)
        {
            case State.GO_TO_BED:
                m_oBedPosToGo = m_oCharacter.m_oBed.m_oGridPosition;
                GoTo(m_oCharacter.m_oBed.GetCenterWorldPos(), (int)m_eState);
                break;
            case State.SLEEP_IN_BED:
                if(m_oCharacter.m_oBed != null)
                {
                    // If the bed moved while the character walked, the walk starts again toward
                    // its new position.
                    if(m_oCharacter.m_oBed.m_oGridPosition.Equals(m_oBedPosToGo))
                    {
                        m_bIsSleepyGoBed = m_oCharacter.IsSleepy();
                        SetState(State.SLEEPING);
                    }
                    else
                    {
                        SetState(State.GO_TO_BED);
                    }
                }
                else
                {
                    // The bed was removed during the walk, so the task ends instead of sleeping.
                    StopTask();
                }
                break;
            case State.LYING_ON_GROUND:
                // No walk is needed, so sleeping starts at once where the character stands.
                SetState(State.SLEEPING);
                break;
            case State.SLEEPING:
                m_oCharacter.StartCoroutine(Sleeping());
                break;
            case State.DONE:
                StopTask();
                break;
        }
    }

    private IEnumerator Sleeping()
    {
        // Floor or bed is chosen by whether a bed is assigned now, and each choice raises its own
        // mood event.
        if (m_oCharacter.m_oBed == null)
        {
            m_oCharacter.SleepOnFloor();
            m_oCharacter.m_oCharacterMoodManager.OnEvent(MoodEventType.MOOD_SLEEP_ON_FLOOR);
        }
        else
        {
            m_oCharacter.SleepOnBed(m_oCharacter.m_oBed);
            m_oCharacter.m_oCharacterMoodManager.OnEvent(MoodEventType.MOOD_SLEEP_ON_BED);
        }

        m_SoundInfo = SoundManager.m_sSoundManager.PlayGameSound(SoundName.SLEEPING_SNORRING, m_oCharacter.m_oCharacterDisplay.m_oHead.transform.position);

        // Runs every frame until sleep is full or the state changes, for example to STOP on
        // interrupt.
        while (m_eState == State.SLEEPING && m_oCharacter.HasFullSleep() == false)
        {
            // The crowded-room mood event fires on every frame in which a sleeper with a bed
            // shares its room with another character.
            if(m_oCharacter.m_oCharacterMove.m_oCurrentRoom != null && m_oCharacter.m_oBed != null && m_oCharacter.m_oCharacterMove.m_oCurrentRoom.m_oCharacterInRoom.Count > 1)
            {
                m_oCharacter.m_oCharacterMoodManager.OnEvent(MoodEventType.MOOD_SLEEP_ROOM_CROWDED);
            }
            yield return null;
        }

        // The bed's effect needs a bed, sleepiness on arrival and a completed sleep; an
        // interrupted sleep gets nothing.
        if(m_oCharacter.m_oBed != null && m_bIsSleepyGoBed && m_oCharacter.HasFullSleep() )
        {
            m_oCharacter.m_oBed.ApplyEffectOfBed(m_oCharacter);
        }

        if (m_eState == State.SLEEPING)
        {
            SetState(State.DONE);
        }
    }

    public override bool IsTaskStoped()
    {
        return m_eState == State.DONE || m_eState == State.STOP;
    }

    public override void AddData(JObject oData)
    {
        base.AddData(oData);

        oData["eState"] = JToken.FromObject(m_eState);
        oData["m_bIsSleepyGoBed"] = JToken.FromObject(m_bIsSleepyGoBed);
        oData["m_oBedPosToGo"] = JToken.FromObject(m_oBedPosToGo);
    }

    public override void GetData(JObject oData)
    {
        base.GetData(oData);

        oData.GetDataVerif("eState", ref m_eState);
        oData.GetDataVerif("m_bIsSleepyGoBed", ref m_bIsSleepyGoBed);
        oData.GetDataVerif("m_oBedPosToGo", ref m_oBedPosToGo);
    }

    public override void ResumeEndLoad()
    {
        base.ResumeEndLoad();

        initPath(m_oFollowPathMove, new FollowPathMove.CallbackArrived(CallbackArrived), new PathfindingMove.CantReachEndPointCallBack(DefaultCantReach));
        // Re-entering the saved state restarts its work: a new walk for GO_TO_BED, or a new sleep
        // coroutine with sound and mood event for SLEEPING.
        SetState(m_eState);
    }

    public override void OnTaskInterrupt()
    {
        base.OnTaskInterrupt();

        StopPath(m_oFollowPathMove, new FollowPathMove.CallbackArrived(CallbackArrived), new PathfindingMove.CantReachEndPointCallBack(DefaultCantReach));

        if(m_oCharacter.m_oCharacterVital.m_bSleeping)
        {
            m_oCharacter.StopSleeping();
        }
        // Checked before the state becomes STOP below, so the forced-wake mood event still fires.
        if(m_eState == State.SLEEPING)
        {
            m_oCharacter.m_oCharacterMoodManager.OnEvent(MoodEventType.MOOD_SLEEP_WAKE_UP_FORCED);
        }
        if (m_SoundInfo != null && SoundManager.m_sSoundManager != null)
        {
            SoundManager.m_sSoundManager.StopSound(m_SoundInfo);
            m_SoundInfo = null;
        }
        m_eState = State.STOP;
    }

    public override bool IsTaskActive()
    {
        // Sleep is wanted during the day when sleepy and not fighting, or whenever the task came
        // from a player order.
        return base.IsTaskActive() && (DayNight.m_sDayNight != null && (m_oCharacter.IsSleepy() == true && DayNight.m_sDayNight.m_bIsDay == true && m_oCharacter.m_oCharaterAI.HasAttackTarget() == false || m_eTaskCurrentPriorityType == TaskCurrentPriorityType.WATCH_ORDER));
    }
}
