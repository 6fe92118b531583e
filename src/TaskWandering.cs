/*
 * Makes a character wait, walk to a random reachable spot near an anchor position, then wait
 * again, until it is interrupted. StartTask sets the anchor from GetPositionMovingAround,
 * registers CallbackArrived for path arrival and starts the WaitBeforeGoNextPosition coroutine on
 * the CharacterMove. The coroutine turns WANDERING into WAIT_WANDERING, counts m_fDurationWait
 * down, then picks a target with GetNextPosition and calls GoTo; each arrival starts the next
 * wait. OnTaskInterrupt sets STOP, the only state IsTaskStoped reports, and AddData, GetData and
 * ResumeEndLoad carry the state and the remaining wait across a save.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

public class TaskWandering : Task {

    /// <summary>
    /// WANDERING means moving or about to start a wait, WAIT_WANDERING a countdown in progress, and
    /// STOP interrupted.
    /// </summary>
    private enum WanderingState
    {
        WANDERING,
        WAIT_WANDERING,
        STOP
    }
    /// <summary>
    /// Base seconds for the first wait only.
    /// </summary>
    public float F_DURATION_BEFORE_GOING_SOMEWHERE_ELSE = 10f;
    /// <summary>
    /// Random spread for the first wait, and the whole scale of every later wait.
    /// </summary>
    public float F_DURATION_BEFORE_GOING_SOMEWHERE_ELSE_RANDOM = 10f;
    public int I_RADOM_SIZE = 3;
    public float m_fTimeLeftBeforeGoinfSomewhereElse;

    private CharacterMove m_oCharacterMove;
    private Vector3 m_vOriginPosition;
    /// <summary>
    /// Target of the latest move, saved so ResumeEndLoad can issue it again.
    /// </summary>
    private Vector3 m_vRandomNextPosition;
    private float m_fDurationWait;

    private WanderingState m_eWanderingState = WanderingState.WANDERING;

    /// <summary>
    /// Multiplier on grid cell width that bounds how far from the origin a target may lie.
    /// </summary>
    private float m_fWideWandering;

    /// <summary>
    /// True until the first arrival; selects the longer first wait.
    /// </summary>
    private bool m_bFirstWait = true;
    
    public TaskWandering(Character oCharacter, float fWideWandering = 3f)
        : base(oCharacter)
    {
        m_oCharacterMove = oCharacter.m_oCharacterMove;

        m_fWideWandering = fWideWandering;
    }

    /// <summary>
    /// Restarting sets the state back to WANDERING, so a task that was stopped wanders again.
    /// </summary>
    public override void StartTask()
    {
        base.StartTask();

        initPath(m_oCharacterMove, CallbackArrived, DefaultCantReach);

        m_fDurationWait = 0f;

        // Taken once per start; all later targets are picked around this point, not around where
        // the character stands.
        m_vOriginPosition = GetPositionMovingAround();

        m_eWanderingState = WanderingState.WANDERING;

        m_bFirstWait = true;
        InitWaitingTime();
        m_oCharacterMove.StartCoroutine(WaitBeforeGoNextPosition());
    }

    public virtual Vector3 GetPositionMovingAround()
    {
        return m_oCharacterMove.transform.position;
    }

    public virtual void CallbackArrived(int iGoToId)
    {
        m_bFirstWait = false;
        InitWaitingTime();
        m_oCharacterMove.StartCoroutine(WaitBeforeGoNextPosition());
    }

    /// <summary>
    /// With the defaults of 10 and 10, the first wait is 10 + 10 × value, so 10 to 20 seconds;
    /// later waits are 10 × 0.5 + 10 × 0.5 × value, so 5 to 10 seconds.
    /// </summary>
    public void InitWaitingTime()
    {
        if (m_bFirstWait)
            m_fDurationWait = F_DURATION_BEFORE_GOING_SOMEWHERE_ELSE + F_DURATION_BEFORE_GOING_SOMEWHERE_ELSE_RANDOM * UnityEngine.Random.value;
        else
            m_fDurationWait = F_DURATION_BEFORE_GOING_SOMEWHERE_ELSE_RANDOM * 0.5f + F_DURATION_BEFORE_GOING_SOMEWHERE_ELSE_RANDOM * 0.5f * UnityEngine.Random.value;
    }


    /// <summary>
    /// Waits one frame, then proceeds only from WANDERING, so a second coroutine started during a
    /// wait exits without effect.
    /// </summary>
    IEnumerator WaitBeforeGoNextPosition()
    {
        yield return null;
        if (m_eWanderingState == WanderingState.WANDERING)
        {
            m_eWanderingState = WanderingState.WAIT_WANDERING;
            // The loop also ends when the state leaves WAIT_WANDERING, as it does when
            // OnTaskInterrupt sets STOP.
            while (m_fDurationWait > 0 && m_eWanderingState == WanderingState.WAIT_WANDERING)
            {
                m_fDurationWait -= Time.deltaTime;
                yield return null;
            }

            // Only a wait that ran out, not one cut short, leads to a move.
            if (m_eWanderingState == WanderingState.WAIT_WANDERING)
            {
                m_eWanderingState = WanderingState.WANDERING;
                GetNextPosition(ref m_vRandomNextPosition, m_oCharacterMove, m_vOriginPosition, m_fWideWandering);
                // The target is the origin itself when GetNextPosition rejected the random spot.
                GoTo(m_vRandomNextPosition, 0);
            }
        }
    }

	public override bool IsTaskStoped()
	{
		return m_eWanderingState == WanderingState.STOP;
	}

	/// <summary>
	/// Always true, so the pool always counts this task as a candidate when it chooses by priority.
	/// </summary>
	public override bool IsTaskActive()
	{
		return true;
	}

	public override void AddData(JObject oData)
	{
		base.AddData(oData);

		oData["eWanderingState"] = JToken.FromObject(m_eWanderingState);
		oData["vOriginPosition"] = JToken.FromObject(m_vOriginPosition);
		oData["vRandomNextPosition"] = JToken.FromObject(m_vRandomNextPosition);
		oData["fDurationWait"] = JToken.FromObject(m_fDurationWait);
	}

	public override void GetData(JObject oData)
	{
		base.GetData(oData);

		oData.GetDataVerif("eWanderingState",   ref m_eWanderingState);
		oData.GetDataVerif("vOriginPosition",   ref m_vOriginPosition);
		oData.GetDataVerif("vRandomNextPosition",   ref m_vRandomNextPosition);
		oData.GetDataVerif("fDurationWait",   ref m_fDurationWait);
	}

	/// <summary>
	/// Registers the path callbacks again, then continues from the saved state; a STOP state is
	/// left as it is.
	/// </summary>
	public override void ResumeEndLoad()
	{
		base.ResumeEndLoad();

		initPath(m_oCharacterMove, CallbackArrived, DefaultCantReach);

		switch (m_eWanderingState)
		{
			case WanderingState.WANDERING:
				GoTo(m_vRandomNextPosition, 0);
				break;
			case WanderingState.WAIT_WANDERING:
				// The wait coroutine only starts from WANDERING; the loaded remaining wait is kept.
				m_eWanderingState = WanderingState.WANDERING;
				m_oCharacterMove.StartCoroutine(WaitBeforeGoNextPosition());
				break;
		}
	}

    /// <summary>
    /// Stops any path and sets STOP, which also ends a pending wait on its next frame.
    /// </summary>
    public override void OnTaskInterrupt()
    {
        base.OnTaskInterrupt();
        StopPath(m_oCharacterMove, CallbackArrived, DefaultCantReach);
        m_eWanderingState = WanderingState.STOP;
    }


    /// <summary>
    /// Offsets the origin along a random direction scaled by cell width × fWideWandering ×
    /// Random.value; with cell width 1, width 3 and a draw of 0.5, the direction is scaled by 1.5.
    /// On rejection it returns false and sets the position back to the origin.
    /// </summary>
    public static bool GetNextPosition(ref Vector3 vRandomPosition,CharacterMove oCharacterMove, Vector3 vOriginPosition, float fWideWandering )
    {
        //GET RANDOM POSITION
        vRandomPosition = vOriginPosition + (Vector3)(ToolExt.GetApproxim2DRandomDirection() * GridMap.m_sGridMap.m_fCellWidth * fWideWandering * UnityEngine.Random.value);

        IntVector2 oFinalGridPos = GridMap.m_sGridMap.GetGridPositionFromWorldPos(vRandomPosition);

        RoomManager.Room oCharacterRoom = null;

        //HANDLE STREET
        if (GridMap.m_sGridMap.m_oFloorTypeGrid[oCharacterMove.m_oGridPos.x, oCharacterMove.m_oGridPos.y] > FloorType.NO_FLOOR)
        {
            ObjectOnMapFloor oObjectFloor = GridMap.m_sGridMap.GetObjectOnMapGrid<ObjectOnMapFloor>(oCharacterMove.m_oGridPos);
            oCharacterRoom = oObjectFloor.m_oRoom;

            ObjectOnMapFloor oObjectFloorNewDest = GridMap.m_sGridMap.GetObjectOnMapGrid<ObjectOnMapFloor>(oFinalGridPos);

            // On a floor, the target must lie on a floor of the same room as the character and be
            // walkable; a missing room or floor rejects it.
            if (oCharacterRoom == null || oObjectFloorNewDest == null || oObjectFloorNewDest.m_oRoom != oCharacterRoom || !GridMap.m_sGridMap.IsFreePositionToWalkToOrWalkableFurniture(oObjectFloorNewDest.m_oGridPosition.x, oObjectFloorNewDest.m_oGridPosition.y, true))
            {
                vRandomPosition = vOriginPosition;
                return false;
            }
        }

        // Every target, on a floor or not, must be free to walk to.
        if (!GridMap.m_sGridMap.IsFreePositionToWalkToOrWalkableFurniture(oFinalGridPos.x, oFinalGridPos.y, true))
        {
            vRandomPosition = vOriginPosition;
            return false;
        }

        return true;
    }
}
