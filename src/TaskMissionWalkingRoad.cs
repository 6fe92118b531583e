/*
 * Sends a character to the road entry point farthest from where it stands and, on arrival, hides
 * it and marks the walk finished. StartMission picks that point and stores it in m_oActionInfo;
 * StartTask registers the arrival callback and enters GOT_TO_POSITION, which starts the path.
 * CallbackArrived then switches to ON_POSITION, which deactivates the game object and stops the
 * task. m_eGoToState is saved and copied, while m_bWalkingDone is reset on load.
 */
using UnityEngine;
using Newtonsoft;
using Newtonsoft.Json.Linq;

public class TaskMissionWalkingRoad : TaskMission
{
    /// <summary>
    /// The values double as the integer ids passed to GoTo and handed back to CallbackArrived.
    /// </summary>
    protected enum GoToState
    {
        STOP,
        GOT_TO_POSITION,
        ON_POSITION

    }

    /// <summary>
    /// Set only on reaching ON_POSITION and reported by IsTaskFinished; it is not saved, so a load
    /// resets it to false.
    /// </summary>
    private bool m_bWalkingDone;
    protected GoToState m_eGoToState;
    protected FollowPathMove m_oFollowPathMove;

    public TaskMissionWalkingRoad(Character oCharacter) : base(oCharacter)
    {
        m_oFollowPathMove = oCharacter.m_oCharacterMove;
    }

    public override void StartTask()
    {
        base.StartTask();
        initPath(m_oFollowPathMove, new FollowPathMove.CallbackArrived(CallbackArrived), DefaultCantReach);
        
        SetState(GoToState.GOT_TO_POSITION);
    }

    /// <summary>
    /// Receives the id given to GoTo; any id other than GOT_TO_POSITION is ignored.
    /// </summary>
    public void CallbackArrived(int iGoToId)
    {
        GoToState eGotToId = (GoToState)iGoToId;
        if (eGotToId == GoToState.GOT_TO_POSITION)
        {
            SetState(GoToState.ON_POSITION);
        }
    }

    /// <summary>
    /// Entering a state also runs its action: GOT_TO_POSITION starts the path to the stored target,
    /// ON_POSITION hides the character and ends the task, and STOP has no action.
    /// </summary>
    private void SetState(GoToState eGoToState)
    {
        m_eGoToState = eGoToState;
        switch (m_eGoToState)
        {
            case GoToState.GOT_TO_POSITION:
                GoTo(m_oActionInfo.m_oActionTarget.m_vTargetPosition, (int)GoToState.GOT_TO_POSITION);
                break;
            case GoToState.ON_POSITION:
                m_oCharacter.gameObject.SetActive(false);
                m_bWalkingDone = true;
                StopTask();
                break;
        }
    }

    public override bool IsTaskStoped()
    {
        return m_eGoToState == GoToState.STOP;
    }

    public override bool IsTaskFinished()
    {
        bool bTaskfinish = true;
        return m_bWalkingDone == bTaskfinish;
    }

    public override void OnTaskInterrupt()
    {
        base.OnTaskInterrupt();
        StopPath(m_oFollowPathMove, new FollowPathMove.CallbackArrived(CallbackArrived), DefaultCantReach);
        m_eGoToState = GoToState.STOP;
    }

    public override void EndMission()
    {
        base.EndMission();
    }

    public override void StartMission()
    {
        //  get candidates to be the road point the farthest
        int iIndex = 0;

        // Needs at least one road entry, since index 0 is read before the loop; with a single
        // entry that entry is chosen. Example: squared distances 4, 9, 1 give index 1, because the
        // running value keeps the largest seen.
        float fSqrMinDist = Vector3.SqrMagnitude(GridMap.m_sGridMap.m_oRoadEnterPosition[0] - m_oCharacter.transform.position);

        for (int i = 1; i < GridMap.m_sGridMap.m_oRoadEnterPosition.Count; ++i)
        {
            float fSqrDist = Vector3.SqrMagnitude(GridMap.m_sGridMap.m_oRoadEnterPosition[i] - m_oCharacter.transform.position);
            if (fSqrDist > fSqrMinDist)
            {
                fSqrMinDist = fSqrDist;
                iIndex = i;
            }
        }

        // SetState later reads this position when it calls GoTo.
        m_oActionInfo.m_oActionTarget.m_bTargetPosition = true;
        m_oActionInfo.m_oActionTarget.m_vTargetPosition = GridMap.m_sGridMap.m_oRoadEnterPosition[iIndex];
        m_bWalkingDone = false;
        base.StartMission();
    }

    public override void AddData(JObject oData)
    {
        base.AddData(oData);
        oData["m_eGoToState"] = JToken.FromObject(m_eGoToState);
    }

    public override void GetData(JObject oData)
    {
        base.GetData(oData);
        oData.GetDataVerif("m_eGoToState", ref m_eGoToState);
    }

    public override void CopyMissionState(TaskMission oTaskMissionDestination)
    {
        base.CopyMissionState(oTaskMissionDestination);

        // The destination must be a TaskMissionWalkingRoad, or the cast gives null and the next
        // assignment throws.
        TaskMissionWalkingRoad oTaskMissionWalkingDestination = oTaskMissionDestination as TaskMissionWalkingRoad;
        oTaskMissionWalkingDestination.m_eGoToState = m_eGoToState;

       
    }

    public override void ResumeEndLoad()
    {
        base.ResumeEndLoad();
        // Path callbacks are registered again after a load, then the walk restarts toward the
        // stored target whatever state was saved.
        initPath(m_oFollowPathMove, new FollowPathMove.CallbackArrived(CallbackArrived), new PathfindingMove.CantReachEndPointCallBack(DefaultCantReach));
        m_bWalkingDone = false;
        GoTo(m_oActionInfo.m_oActionTarget.m_vTargetPosition, (int)GoToState.GOT_TO_POSITION);
    }
}
