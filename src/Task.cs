/*
 * Defines the base of all character AI tasks and one subclass that keeps a group member in its
 * formation slot. Task turns m_eTaskCurrentPriorityType into a priority value for the task pool
 * and rewrites that type in StopTask. It saves and loads itself through AddData, GetData,
 * ResolveRef and ResumeEndLoad, in that order on load. It also runs movement coroutines that steer
 * a character toward a target or a free spot near it. Two counters cancel stale coroutines:
 * m_iCoroutineID for the GoTo coroutines and m_iProcessID, bumped on each start or resume, for
 * TaskFollowGroup's coroutines.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using UnityEngine;

/// <summary>
/// Subclasses override StartTask, IsTaskStoped and OnTaskInterrupt, and call StopTask to leave; the
/// owning TaskPool is set through SetTaskPool.
/// </summary>
public class Task : ISaveLoad {
	// Herit data from TaskPool
	protected TaskPool m_oTaskPool;
	// May be used by TaskPool to rearrange tasks for next task
	public float                        m_fPriority;
	public float                        m_fStaminaNeeded;
	// Used by taskpool to execute give priority for start/stop tasks
	public bool                         m_bIsActive;
	public Character                    m_oCharacter;
	/// <summary>
	/// Chooses which value GetTaskPriority returns and how StopTask rewrites the task's state when
	/// it stops.
	/// </summary>
	public TaskCurrentPriorityType      m_eTaskCurrentPriorityType;
	public ActionInfo                   m_oActionInfo = new ActionInfo();
    /// <summary>
    /// Captured by coroutines when they start; once it changes, they see the mismatch and exit.
    /// </summary>
    protected int                       m_iProcessID;
    /// <summary>
    /// Each GoTo coroutine increments this and keeps its own copy; StopPath also increments it, so
    /// any running movement loop ends on its next check.
    /// </summary>
    private int                         m_iCoroutineID;

	// debug
	private List<string> m_oDebugTaskStartStopList = new List<string>();
	private string       m_sCallStackLastStop      = string.Empty;
	private string       m_sCallStackLastStart     = string.Empty;

    /// <summary>
    /// Seconds between re-path requests in GoToOther, and the length of each straight-line burst
    /// when the target is visible.
    /// </summary>
    private float F_REFRESH_FOLLOW_PATH = 0.5f;
    /// <summary>the pos is update by GoToClosestFreeCellAround</summary>
    public Vector3[] m_oAroundCharacterCellList = new Vector3[]
    {
	    new Vector3(), new Vector3(), new Vector3(), new Vector3(),
	    new Vector3(), new Vector3(), new Vector3(), new Vector3() };
	
    /// <summary>return a closest free spot around the target</summary>
    public static Vector3[] m_oAroundCellList = new Vector3[]
    {
	    new Vector3(-Mathf.Sqrt(0.5f), -Mathf.Sqrt(0.5f)), new Vector3(0, -1), new Vector3(Mathf.Sqrt(0.5f), -Mathf.Sqrt(0.5f)),
	    new Vector3(1, 0), new Vector3(Mathf.Sqrt(0.5f), Mathf.Sqrt(0.5f)), new Vector3(0, 1), new Vector3(-Mathf.Sqrt(0.5f),  Mathf.Sqrt(0.5f)), new Vector3(-1, 0)
    };
	
	public Task(Character oCharacter)
	{
		m_fPriority    = 0.0f;
		m_bIsActive    = false;
		m_oCharacter   = oCharacter;
	}

	/// <summary>
	/// Puts the task back to NOT_STARTED; TaskFollowGroup overrides this to restore FOLLOW_GROUP
	/// afterwards.
	/// </summary>
	public virtual void Reset()
	{
		m_fPriority    = 0.0f;
		m_bIsActive    = false;
		// m_oActionInfo can be null after StopTask or after SetActionInfo(null).
		if (m_oActionInfo != null)
		{
			m_oActionInfo.Clear();
		}
		m_eTaskCurrentPriorityType = TaskCurrentPriorityType.NOT_STARTED;
	}

    public virtual string GetTaskTitle()
    {
        return GetType().ToString();
    }
    public virtual string GetTaskExtraInfo()
    {
        return string.Empty;
    }

	/// <summary>
	/// Calls CopyFrom on the task's own instance instead of keeping the caller's reference; a null
	/// argument drops the action info entirely.
	/// </summary>
	public void SetActionInfo(ActionInfo oActionInfo)
	{
		if (oActionInfo != null)
		{
			if (m_oActionInfo == null)
			{
				m_oActionInfo = new ActionInfo();
			}
			m_oActionInfo.CopyFrom(oActionInfo);
		}
		else
		{
			m_oActionInfo = null;
		}
	}

	public void SetTaskPool(TaskPool oTaskPool)
	{
		m_oTaskPool = oTaskPool;
	}

	public virtual void StartTask()
    {
        InitStartTask();
	}

    protected void InitStartTask()
    {
        // Wraps at one million, so 999999 becomes 0; a coroutine holding the old id then no longer
        // matches.
        m_iProcessID = (m_iProcessID + 1) % 1000000;
    }

	// Called by task pool if the task is the current target
	public virtual void UpdatePriority(float fDeltaTime)
	{
	}

	public virtual bool IsTaskActive()
	{
		return m_bIsActive;
	}

	public virtual bool IsTaskStoped()
	{
		// The base task reports itself as stopped, so IsTaskFinished is true by default.
		return true;
	}

	public virtual bool IsTaskFinished()
	{
		return IsTaskStoped();
	}

	public virtual void OnTaskInterrupt()
	{

	}

	/// <summary>
	/// The fixed values rank event 300, order 200, follow group 160, mission 150 and basic need 110
	/// above any job priority below those values.
	/// </summary>
	public virtual float GetOrderTaskPriority()
	{
		return 200;
	}

	public virtual float GetEventTaskPriority()
	{
		return 300;
	}

	public virtual float GetMissionTaskPriority()
	{
		return 150;
	}

	public virtual float GetFollowGroupTaskPriority()
	{
		return 160;
	}

	/// <summary>
	/// Example: WATCH_JOB_STARTED with m_fPriority 40 returns 100, with 130 returns 130; WATCH_JOB
	/// returns m_fPriority as is; NOT_STARTED and any unlisted type return 0.
	/// </summary>
	public virtual float GetTaskPriority()
	{
		if (m_eTaskCurrentPriorityType == TaskCurrentPriorityType.EVENT)
		{
			return GetEventTaskPriority();
		}
		if (m_eTaskCurrentPriorityType == TaskCurrentPriorityType.ORDER  ||
		    m_eTaskCurrentPriorityType == TaskCurrentPriorityType.WATCH_ORDER)
		{
			return GetOrderTaskPriority();
		}
		if (m_eTaskCurrentPriorityType == TaskCurrentPriorityType.MISSION)
		{
			return GetMissionTaskPriority();
		}
		if (m_eTaskCurrentPriorityType == TaskCurrentPriorityType.FOLLOW_GROUP)
		{
			return GetFollowGroupTaskPriority();
		}
		if (m_eTaskCurrentPriorityType == TaskCurrentPriorityType.WATCH_BASIC_NEED)
		{
			return 110;// la priorité > necessaire pour les besoins urgents, Task.m_fPriority ne doit pas necessairement etre lie a la task mais juste pour les besoins urgents
		}
		if (m_eTaskCurrentPriorityType == TaskCurrentPriorityType.WATCH_JOB_STARTED)
        {
            return Mathf.Max(m_fPriority,100);
		}
		if (m_eTaskCurrentPriorityType == TaskCurrentPriorityType.WATCH_JOB)
		{
			return m_fPriority;
		}
		return 0;
	}

	/// <summary>
	/// Watch tasks fall back to their watching type instead of ending; orders and events end and
	/// deactivate; a mission ends only when IsTaskFinished is true. After that, interrupt handling
	/// runs and the pool's order reference is released.
	/// </summary>
	public virtual void StopTask()
	{
		// Change priority si une etait en cours
		if (m_eTaskCurrentPriorityType == TaskCurrentPriorityType.WATCH_JOB_STARTED)
		{
			m_eTaskCurrentPriorityType = TaskCurrentPriorityType.WATCH_JOB;
		}
		else if (m_eTaskCurrentPriorityType == TaskCurrentPriorityType.WATCH_ORDER)
		{
			// A WATCH_ORDER on any other task type keeps its type.
			if (this is TaskWatchJob)
			{
				m_eTaskCurrentPriorityType = TaskCurrentPriorityType.WATCH_JOB;
			}
			else if (this is TaskWatchNeeds)
			{
				m_eTaskCurrentPriorityType = TaskCurrentPriorityType.WATCH_BASIC_NEED;
			}
		}
		else if (m_eTaskCurrentPriorityType == TaskCurrentPriorityType.WATCH_BASIC_NEED)
		{
			m_eTaskCurrentPriorityType = TaskCurrentPriorityType.WATCH_BASIC_NEED;
		}
		else if (m_eTaskCurrentPriorityType == TaskCurrentPriorityType.ORDER ||
		         m_eTaskCurrentPriorityType == TaskCurrentPriorityType.EVENT)
		{
			m_eTaskCurrentPriorityType = TaskCurrentPriorityType.NOT_STARTED;
			m_bIsActive                = false;
		}
		else if(m_eTaskCurrentPriorityType == TaskCurrentPriorityType.FOLLOW_GROUP )
		{ 
			m_eTaskCurrentPriorityType = TaskCurrentPriorityType.FOLLOW_GROUP;
		}
		// This check runs after the chain above, so an unfinished mission keeps its type, its
		// active flag and the pool's m_oCurrentMission.
		if (m_eTaskCurrentPriorityType == TaskCurrentPriorityType.MISSION && IsTaskFinished())
		{
			m_eTaskCurrentPriorityType = TaskCurrentPriorityType.NOT_STARTED;
			m_bIsActive                = false;
			if (m_oTaskPool != null)
			{
				m_oTaskPool.m_oCurrentMission = null;
			}
		}
		// Subclasses release their path here; TaskFollowGroup calls StopPath. This must happen
		// before the path assertion below.
		OnTaskInterrupt();
		// Only a mission keeps its ActionInfo across a stop, so it can carry on later.
		if (m_eTaskCurrentPriorityType != TaskCurrentPriorityType.MISSION)
		{
			m_oActionInfo = null;
		}
		// sauvegarde memoire
		if (m_oTaskPool != null && m_oTaskPool.m_oCurrentOrder == this)
		{
			m_oTaskPool.m_oCurrentOrder = null;
		}
		if (m_oCharacter != null)
		{
			if (m_oCharacter.m_oCharacterMove.m_oPath != null)
			{
				int iF = Time.frameCount;
				iF = iF;
			}
			// Enforces that a stopped task leaves the character with no path; the task type is the
			// message shown if it fails.
			Error.AssertText(m_oCharacter.m_oCharacterMove.m_oPath == null, GetType().ToString());
		}
	}

	/// <summary>
	/// The "ActionInfo" key is written only when action info exists; GetData uses the key's
	/// presence to decide whether to recreate it.
	/// </summary>
	public virtual void AddData(JObject oData)
	{
		if (m_oActionInfo != null)
		{
			JObject oActionData = new JObject();
			oData.Add("ActionInfo", oActionData);
			m_oActionInfo.AddData(oData);
		}
		oData["m_fPriority"] = JToken.FromObject(m_fPriority);
		oData["m_bIsActive"] = JToken.FromObject(m_bIsActive);
		oData["m_eTaskCurrentPriorityType"] = JToken.FromObject(m_eTaskCurrentPriorityType);
	}

	/// <summary>
	/// Recreates ActionInfo only when the saved key exists and links it back to this task; the
	/// other fields are then read through GetDataVerif.
	/// </summary>
	public virtual void GetData(JObject oData)
    {
		JToken oToken;
        if (oData.TryGetValue("ActionInfo", out oToken))
		{
            m_oActionInfo = new ActionInfo();
            m_oActionInfo.GetData(oData);
			m_oActionInfo.m_oTask = this;
		}
		oData.GetDataVerif("m_fPriority", ref m_fPriority);
		oData.GetDataVerif("m_bIsActive", ref m_bIsActive);
		oData.GetDataVerif("m_eTaskCurrentPriorityType", ref m_eTaskCurrentPriorityType);
	}

	/// <summary>
	/// Second load phase, run after all objects are read, so the action info can link to other
	/// loaded objects.
	/// </summary>
	public virtual void ResolveRef()
	{
		if (m_oActionInfo != null)
		{
			m_oActionInfo.ResolveRef();
		}
	}

	/// <summary>
	/// Bumps m_iProcessID so any coroutine from before the load no longer matches and exits.
	/// </summary>
	public virtual void ResumeEndLoad()
    {
        InitStartTask();
    }

	public virtual string GetDebugInfo()
	{
		return string.Empty;
	}

	public void SetOrderTargetType(ActionTargetType eActionTargetType)
	{
		// ORs the flag into the AI's possible target types; flags build up, and nothing here
		// clears them.
		m_oCharacter.m_oCharaterAI.m_oActionTargetTypeContextPossible |= eActionTargetType;
	}

	public delegate void OnReachOtherCallback();

	private const float F_MARGIN_TO_BE_CLOSE = 2.0f;

	/// <summary>
	/// Subscribed by GoToOther to the path's arrival event; clearing m_bGoToOther ends that loop on
	/// its next check.
	/// </summary>
	public void OnArrived(int iId)
	{
		m_bGoToOther = false;
	}

	public bool  m_bGoToOther ;
    /// <summary>
    /// Each pass raycasts from the character to the target against the solid layers. When the
    /// target is near, and visible if visibility is required, it stops and calls the callback. A
    /// visible target is approached in a straight line for up to 0.5 s. Otherwise the pathfinder is
    /// asked again and the loop waits 0.5 s. If it is cancelled, the callback is not called.
    /// </summary>
    public IEnumerator GoToOther(GameObject oTarget, GameObject oCharacter, FollowPathMove oFollowPathMove
	                             , int m_iCurrentState, LayerMask oLayerMaskSolid, OnReachOtherCallback oOnNearOtherCallback, float fNearDistance, bool bNeedTargetVisible)
	{
        m_iCoroutineID++;
        m_bGoToOther= true;
        bool bTargetVisible = false;
        // Local copy of the id; a later GoTo coroutine or StopPath changes the field and ends this
        // loop.
        int iCoroutineID = m_iCoroutineID;
        oFollowPathMove.m_oOnArrived += OnArrived;
        while (m_bGoToOther && iCoroutineID == m_iCoroutineID)
		{
			Vector3 TargetVector = oTarget.transform.position - oCharacter.transform.position;
			// The ray length equals the distance, so only colliders between the character and the
			// target count as blocking.
			RaycastHit2D hitInfo = Physics2D.Raycast(oCharacter.transform.position, TargetVector, Vector3.Magnitude(TargetVector),oLayerMaskSolid.value);
			if (hitInfo.collider != null){// pas de vision
                bTargetVisible      = false;
            }
            else
			{
                bTargetVisible      = true;
            }
			if(!bNeedTargetVisible ||bTargetVisible)
			{
				if (IsNearTarget(oTarget, oCharacter, fNearDistance))
				{
					m_bGoToOther= false;
					if (oOnNearOtherCallback != null)
					{
						oOnNearOtherCallback();
					}
					break;
				}
			}
			// With a clear line of sight the pathfinder is bypassed: the path is reset and the
			// character is moved directly each frame.
			if (bTargetVisible)// pas de chemin du tout
			{
                oFollowPathMove.ResetPath();
                float fTime = Time.time;
                while (m_bGoToOther && Time.time < fTime+F_REFRESH_FOLLOW_PATH && iCoroutineID == m_iCoroutineID && !IsNearTarget(oTarget, oCharacter, fNearDistance))
				{
                    SetPosition(oCharacter,  oFollowPathMove, oTarget.transform.position,  fNearDistance);
                    yield return null;
                }
            }
            else
			{
                oFollowPathMove.GoTo(oTarget.transform.position, m_iCurrentState);
                yield return new WaitForSeconds(F_REFRESH_FOLLOW_PATH);
            }
        }
        // Reached after the break or when the loop condition fails, so the arrival handler does
        // not stay subscribed.
        oFollowPathMove.m_oOnArrived -= OnArrived;
	}

    /// <summary>
    /// go to taret assuré d'etre a distance min 
    /// </summary>
    /// <param name="oTarget"></param>
    /// <param name="oCharacter"></param>
    /// <param name="oFollowPathMove"></param>
    /// <param name="m_iCurrentState"></param>
    /// <param name="oLayerMaskSolid"></param>
    /// <param name="oOnNearOtherCallback"></param>
    /// <param name="fNearDistance"></param>
    /// <param name="bNeedTargetVisible"></param>
    /// <returns></returns>

    public IEnumerator GoToTarget(Vector3 oTarget, GameObject oCharacter, FollowPathMove oFollowPathMove
    , int m_iCurrentState, LayerMask oLayerMaskSolid, OnReachOtherCallback oOnNearOtherCallback, float fNearDistance, bool bNeedTargetVisible)
    {
        // Issues a single path request, then polls every frame. The callback fires and the path is
        // reset only when the loop ended by getting near rather than by cancellation.
        m_iCoroutineID++;
        m_bGoToOther = true;
        int iCoroutineID = m_iCoroutineID;
        oFollowPathMove.GoTo(oTarget, m_iCurrentState);

        // m_bGoToOther can be cleared by StopPath or OnArrived from outside this coroutine.
        while (!IsNearTarget(oTarget, oCharacter, fNearDistance) && m_bGoToOther && iCoroutineID == m_iCoroutineID)
        {
            yield return null;
        }


        if (m_bGoToOther && iCoroutineID == m_iCoroutineID)
        {
            m_bGoToOther = false;
            if (oOnNearOtherCallback != null)
            {
                oOnNearOtherCallback();
            }
            oFollowPathMove.ResetPath();
        }
        oFollowPathMove.m_oOnArrived -= OnArrived;
    }

    /// <summary>
    /// Aims at a free point on a ring around the target instead of the target itself. Every 0.1 s
    /// it picks a new point and re-paths only if that point is taken or the target has moved to
    /// another grid cell.
    /// </summary>
    public IEnumerator GoToClosestFreeCellAround(GameObject oTarget, Character oCharacter, FollowPathMove oFollowPathMove
	                                             , int m_iCurrentState, LayerMask oLayerMaskSolid, OnReachOtherCallback oOnNearOtherCallback, float fNearDistance, bool bNeedTargetVisible)
    {
        m_iCoroutineID++;
        m_bGoToOther = true;
        int iCoroutineID = m_iCoroutineID;
        IntVector2 vTargetPosition = GridMap.m_sGridMap.GetGridPositionFromWorldPos(oTarget.transform.position);
        // The ring radius is fNearDistance minus 2, so with fNearDistance 5 the chosen point lies
        // 3 units from the target, well inside the stopping distance.
        Vector3 vTarget = GetFreeClosestPos(oCharacter, oCharacter.transform.position, oTarget.transform.position, fNearDistance - F_MARGIN_TO_BE_CLOSE);
		oFollowPathMove.GoTo(vTarget, m_iCurrentState);
        while (!IsNearTarget(oTarget, oCharacter.gameObject, fNearDistance) && m_bGoToOther && iCoroutineID == m_iCoroutineID)
		{
            // Re-pathing only on these changes avoids a new path request every tick.
            if(!IsCellFreeOrAlone(vTarget,oCharacter, 5) || !vTargetPosition.Equals(GridMap.m_sGridMap.GetGridPositionFromWorldPos(oTarget.transform.position)) )
			{
				vTargetPosition = GridMap.m_sGridMap.GetGridPositionFromWorldPos(oTarget.transform.position);
				vTarget = GetFreeClosestPos(oCharacter, oCharacter.transform.position, oTarget.transform.position, fNearDistance - F_MARGIN_TO_BE_CLOSE);
		        oFollowPathMove.ResetPath();
                oFollowPathMove.GoTo(vTarget, m_iCurrentState);
			}
            yield return new WaitForSeconds(0.1f);
        }


        if (m_bGoToOther && iCoroutineID == m_iCoroutineID)
        {
            m_bGoToOther = false;
            if (oOnNearOtherCallback != null)
            {
                oOnNearOtherCallback();
            }
        }
        oFollowPathMove.m_oOnArrived -= OnArrived;
    }

    /// <summary>
    /// Starts the ring search at level 1, the closest ring.
    /// </summary>
    private Vector3 GetFreeClosestPos(Character oCharacter, Vector3 oCharacterPos, Vector3 oTarget, float fRange)
    {
        return GetFreeClosestPos(oCharacter, oCharacterPos, oTarget, fRange, 1);
    }

	private const int I_MAX_LEVEL_SEARCH = 3;
    /// <summary>
    /// Builds 8 points on a ring of radius fRange*iLevel around the target, at 45° steps. It picks
    /// the free one with the smallest Manhattan distance to the character. If none is free, it
    /// retries at 2x and then 3x the radius. Example: fRange 3 and target (10,10) give point 1 at
    /// (10,7) on level 1 and (10,4) on level 2.
    /// </summary>
    private Vector3 GetFreeClosestPos(Character oCharacter, Vector3 oCharacterPos, Vector3 oTarget, float fRange, int iLevel)
    {
        for (int i = 0; i < m_oAroundCharacterCellList.Length; i++)
        {
            m_oAroundCharacterCellList[i].x = m_oAroundCellList[i].x * fRange * iLevel + oTarget.x;
            m_oAroundCharacterCellList[i].y = m_oAroundCellList[i].y * fRange * iLevel + oTarget.y;
        }

        int   iMinClosestPos = -1;
        float fMinDistance   = float.MaxValue;
        // Both arrays have 8 entries, so the same index pairs a direction with its world point.
        for (int i = 0; i < m_oAroundCellList.Length; i++)
        {
            // manhathan
            float fSquareDist = Mathf.Abs(m_oAroundCharacterCellList[i].x- oCharacterPos.x) + Mathf.Abs(m_oAroundCharacterCellList[i].y - oCharacterPos.y);
            // Strict less-than: on a tie, the lower index wins.
            if (fSquareDist < fMinDistance && IsCellFreeOrAlone(m_oAroundCharacterCellList[i],oCharacter,5))
            {
                iMinClosestPos = i;
                fMinDistance = fSquareDist;
            }
        }
        if (iMinClosestPos != -1)
        {
            return m_oAroundCharacterCellList[iMinClosestPos];
        }

        // After the third ring, it returns the lower-left diagonal point even though that point
        // was not free.
        if (iLevel == I_MAX_LEVEL_SEARCH )
        {
            return m_oAroundCharacterCellList[0];
        }
        // Vector3 is a struct, so the returned point is a copy, and later writes into the shared
        // array do not change it.
        return GetFreeClosestPos(oCharacter, oCharacterPos, oTarget, fRange, ++iLevel);
    }

    /// <summary>
    /// True when the cell is walkable and no other character, found in the 3x3 block of cells
    /// around the point, is within fRange of it. With fRange 5, anyone closer than a squared
    /// distance of 25 counts as blocking.
    /// </summary>
    private bool IsCellFreeOrAlone(Vector3 vPosition, Character oCharacterAlone, float fRange)
    {
        IntVector2 vCellPosition = GridMap.m_sGridMap.GetGridPositionFromWorldPos(vPosition);
        float fRange2 = fRange * fRange;
        if (!GridMap.m_sGridMap.IsFreePositionToWalkTo(vCellPosition.x, vCellPosition.y, false))
        {
            return false;
        }
        // Covers the cell and its 8 neighbours: x runs from cell-1 to cell+1 inclusive, and so
        // does y.
        for (int x = vCellPosition.x-1; x < vCellPosition.x+2; x++)
        {
            for (int y = vCellPosition.y - 1; y < vCellPosition.y + 2; y++)
            {
                // Skips neighbour cells outside the grid when the point is at a map edge.
                if (GridMap.m_sGridMap.IsValidGridCoordinate(x, y))
                {
                    // recup les personnages dans la case
                    foreach (Character oCharacter in GridMap.m_sGridMap.m_oGridCharacterList[x, y])
                    {
                        if (oCharacter != oCharacterAlone && Vector3.SqrMagnitude(vPosition-oCharacter.transform.position)< fRange2 )
                        {
                            return false;
                        }
                    }
                }
            }
        }
        return true;
    }

    public void GoTo(Vector3 vPosition)
	{
		m_oCharacter.m_oCharacterMove.GoTo(vPosition);
	}

    public void GoTo(Vector3 vPosition, int iID)
    {
        m_oCharacter.m_oCharacterMove.GoTo(vPosition, iID);
    }

    /// <summary>
    /// Steps speed*deltaTime along the direction to the target. The step is not clamped to the
    /// remaining distance, and the caller's loop stops once within range. When the character is
    /// already on the target, the normalized direction is zero and nothing moves.
    /// </summary>
    public void SetPosition(GameObject oCharacter, FollowPathMove oFollowPathMove, Vector3 vTargetPosition, float fNearDistance)
    {
        float       f             = Time.deltaTime * oFollowPathMove.GetSpeed();
        oCharacter.transform.position = oCharacter.transform.position + (vTargetPosition- oCharacter.transform.position).normalized*f;
    }

    /// <summary>
    /// Compares squared values to avoid a square root; with fNearDistance 2, near means a squared
    /// distance under 4, strictly.
    /// </summary>
    private bool IsNearTarget(GameObject oTarget, GameObject oCharacter, float fNearDistance)
    {
        float       fn           = Vector3.SqrMagnitude(oCharacter.transform.position - oTarget.transform.position);
        return      fn < fNearDistance * fNearDistance;
	}

  	private bool IsNearTarget(Vector3 oTargetPos, GameObject oCharacter, float fNearDistance)
    {
        float       fn           = Vector3.SqrMagnitude(oCharacter.transform.position - oTargetPos);
        return      fn < fNearDistance * fNearDistance;
	}

	// stop chemin
	public void StopPath(FollowPathMove oFollowPathMove, FollowPathMove.CallbackArrived oOnArrived, PathfindingMove.CantReachEndPointCallBack oCantReachEndPoint)
	{
		oFollowPathMove.ResetPath();
		oFollowPathMove.m_oOnArrived	                -= oOnArrived;
		oFollowPathMove.m_oOnPathCantReachEndPointCallBack	-= oCantReachEndPoint;
		oFollowPathMove.m_oOnArrived	          = null;
		oFollowPathMove.m_oOnPathCantReachEndPointCallBack= null;
		m_bGoToOther	                          = false;
		m_iCoroutineID                           ++;
    }

	/// <summary>
	/// Pair with StopPath; calling this twice without StopPath subscribes the handlers twice.
	/// </summary>
	public void initPath(FollowPathMove oFollowPathMove, FollowPathMove.CallbackArrived oOnArrived, PathfindingMove.CantReachEndPointCallBack oCantReachEndPoint )
	{
		oFollowPathMove.m_oOnArrived	                        += oOnArrived;
		oFollowPathMove.m_oOnPathCantReachEndPointCallBack      += oCantReachEndPoint;
	}

    /// <summary>
    /// The feedback text appears only for ORDER tasks; every priority type then goes through
    /// StopTask.
    /// </summary>
    public virtual void DefaultCantReach(Vector3 oTargetPosition)
    {
        if (m_eTaskCurrentPriorityType == TaskCurrentPriorityType.ORDER)
        {
            TextFeedBack.m_sTextFeedBack.DisplaySmallText(ScriptLocalization.GUI_FEED_BACK_CAN_GO_THERE, oTargetPosition);
        }
        StopTask();
    }

}

/// <summary>
/// Loops between FOLLOW_OR_WANDER, walking to the formation slot in GOT_FOLLOW_LEADER, and a 0.2 s
/// wait in WAIT_LEADER_MOVE. It stops when no leader is left or the leader is disabled.
/// </summary>
public class TaskFollowGroup: Task
{
	public float	m_fTimeLeftBeforeGoinfSomewhereElse;
	public float	F_DURATION_BEFORE_GOING_SOMEWHERE_ELSE = 10.0f;
	public float	F_DURATION_BEFORE_GOING_SOMEWHERE_ELSE_RANDOM = 10.0f;

	/// <summary>
	/// Compared against squared distance, so the follow threshold is about 0.707 units.
	/// RefreshFollowLeader also uses it as its interval in seconds.
	/// </summary>
	const  float F_FOLLOW_MARGIN_SQUARE = 0.5f;
	const  float F_FOLLOW_WAIT_TIME           = 0.2f;
	public int 	 I_RADOM_SIZE 		= 3;

	private Vector3 		 m_oPosInGroup;
	private float			 m_fWaitDuration;
	private bool 			 m_bFirstWait                       = true;
	/// <summary>
	/// Saved and restored, so a loaded task can re-enter the same state in ResumeEndLoad.
	/// </summary>
	private State		     m_eState;
	private CharacterMove    m_oCharacterMove;
	private Vector3		     m_vRandomNextPosition;
	private float            m_fDurationWait;
	private float			 m_fWideWandering;
	private CharacterAI		 m_oLeader;

	/// <summary>
	/// The int value of a state doubles as the move id passed to GoTo and received in
	/// CallbackArrived; GOT_FOLLOW_LEADER is 3.
	/// </summary>
	public enum State
	{
		STOP,
		FOLLOW_OR_WANDER,
		WANDERING_WAIT,
		GOT_FOLLOW_LEADER,
		BEGIN_WAIT_LEADER_MOVE,
		WAIT_LEADER_MOVE,
	}

	/// <summary>
	/// The FOLLOW_GROUP type makes GetTaskPriority return 160, and StopTask keeps that type.
	/// </summary>
	public TaskFollowGroup(Character oCharacter, float fWideWandering)
		: base(oCharacter)
	{
		m_oCharacterMove                      = oCharacter.m_oCharacterMove;
		m_fWideWandering                      = fWideWandering;
		m_eTaskCurrentPriorityType = TaskCurrentPriorityType.FOLLOW_GROUP;
	}

	public override void Reset()
	{
		base.Reset();
		m_eTaskCurrentPriorityType = TaskCurrentPriorityType.FOLLOW_GROUP;
	}

	/// <summary>
	/// Callbacks are registered before SetState can issue the first GoTo. The leader's disable
	/// event is subscribed so the task stops when that leader is disabled.
	/// </summary>
	public override void StartTask()
	{
		base.StartTask();
		initPath(m_oCharacterMove, CallbackArrived, DefaultCantReach);
		m_fDurationWait      = 0;
		m_bFirstWait         = true;
		SetState(State.FOLLOW_OR_WANDER);
		m_oLeader = m_oCharacter.m_oCharaterAI.m_oGroupAIBelonging.m_oFormationLeader;
		m_oLeader.m_oCharacter.m_oCallDisable += OnLeaderDisable;
    }

	/// <summary>
	/// Only an arrival whose id matches the current state counts; arriving after GOT_FOLLOW_LEADER
	/// re-evaluates the slot, and arrivals tagged with other states are ignored.
	/// </summary>
	public void CallbackArrived(int iGoToId)
	{
		State eStateGoTo               = (State)iGoToId;
		if (eStateGoTo == m_eState)
		{
			switch (m_eState)
			{
				case State.GOT_FOLLOW_LEADER: SetState(State.FOLLOW_OR_WANDER);
					break;
			}
		}
		else
		{
			int iD = 0;
			iD++;
		}
	}

	/// <summary>
	/// Transitions chain by recursion. Example: 1 unit from the slot gives a squared distance of 1
	/// &gt; 0.5, so GOT_FOLLOW_LEADER; 0.5 units gives 0.25, so BEGIN_WAIT_LEADER_MOVE and then
	/// WAIT_LEADER_MOVE.
	/// </summary>
	protected void SetState(State eState)
	{
		m_eState             = eState;
		ControlDebug();

		switch (m_eState)
		{
			case State.FOLLOW_OR_WANDER:
				if (HasALeader())
				{
					m_oPosInGroup	= GetPositionInGroup();
					if (FarFromPositionInGroup())
                    {
						SetState(State.GOT_FOLLOW_LEADER);
					}
					else
					{
						SetState(State.BEGIN_WAIT_LEADER_MOVE);
					}
				}
				else
				{
					// StopTask calls OnTaskInterrupt, which sets the state to STOP.
					StopTask();
				}
				break;
			case State.BEGIN_WAIT_LEADER_MOVE:
				m_fWaitDuration	= F_FOLLOW_WAIT_TIME;
				SetState(State.WAIT_LEADER_MOVE);
				break;
			case State.WAIT_LEADER_MOVE: 
				// The coroutine keeps the current process id, so a later start or load makes it
				// exit without touching the state.
				m_oCharacter.StartCoroutine(WaitLeaderMove(m_iProcessID));
				break;
			case State.GOT_FOLLOW_LEADER:
                m_oCharacter.StartCoroutine(RefreshFollowLeader(m_iProcessID));
				// 3 is State.GOT_FOLLOW_LEADER, which CallbackArrived matches. The refresh
				// coroutine started above updates m_oPosInGroup, but this move keeps the position
				// taken now.
				GoTo(m_oPosInGroup, 3);
				ControlDebug();
				break;
		}
	}

    /// <summary>
    /// Counts m_fWaitDuration down frame by frame. Afterwards it re-evaluates only if the task was
    /// not restarted and is still waiting. Losing the leader ends the wait early, and
    /// FOLLOW_OR_WANDER then stops the task.
    /// </summary>
    private IEnumerator WaitLeaderMove(int iIndexCoroutine)
    {
		while (m_fWaitDuration > 0 && iIndexCoroutine == m_iProcessID && HasALeader())
		{
			m_fWaitDuration -= Time.deltaTime;
			yield return null;
		}
		if (iIndexCoroutine == m_iProcessID && m_eState == State.WAIT_LEADER_MOVE)
        {
			SetState(State.FOLLOW_OR_WANDER);
		}
	}

    /// <summary>
    /// Recomputes the slot every 0.5 s while walking to it, and stops once the state changes or the
    /// leader is gone.
    /// </summary>
    private IEnumerator RefreshFollowLeader(int iIndexCoroutine)
    {
        while (iIndexCoroutine == m_iProcessID && m_eState == State.GOT_FOLLOW_LEADER && HasALeader())
        {
            m_oPosInGroup = GetPositionInGroup();
            yield return new WaitForSeconds(F_FOLLOW_MARGIN_SQUARE);
        }
    }

    /// <summary>
    /// Reacts only to the disable of the current leader's character.
    /// </summary>
    private void OnLeaderDisable(Character oCharacter)
    {
        if(oCharacter == m_oLeader.m_oCharacter )
        {
            StopTask();
        }
    }

    private bool FarFromPositionInGroup()
	{
		return Vector3.SqrMagnitude(m_oCharacter.transform.position - m_oPosInGroup) > F_FOLLOW_MARGIN_SQUARE;
	}

	private void ControlDebug()
	{
		if (m_oCharacter.m_oCharaterAI.m_oTaskPool.m_oCurrentTask != this)
        {
			int iA = 0;
			iA++;
		}
	}

	/// <summary>
	/// Saving the remaining wait lets a task loaded in WAIT_LEADER_MOVE finish the wait it had
	/// left.
	/// </summary>
	public override void AddData(JObject oData)
	{
		base.AddData(oData);
		oData["m_eState"]	               = JToken.FromObject(m_eState);
		oData["m_fWaitDuration"]       = JToken.FromObject(m_fWaitDuration);
	}

	public override void GetData(JObject oData)
	{
		base.GetData(oData);
		oData.GetDataVerif("m_eState", ref m_eState);
		oData.GetDataVerif("m_fWaitDuration", ref m_fWaitDuration);
	}


	/// <summary>
	/// Restores runtime links after GetData: callbacks, the leader subscription and the slot. It
	/// then re-enters the saved state under the new process id. A saved STOP matches no case in
	/// SetState and stays stopped.
	/// </summary>
	public override void ResumeEndLoad()
	{
		// init post load
		base.ResumeEndLoad();
		initPath(m_oCharacterMove, CallbackArrived, DefaultCantReach);
		if (!HasALeader())
		{
			StopTask();
			int iA = 0;
			iA++;
		}
        else
        {
            m_oLeader = m_oCharacter.m_oCharaterAI.m_oGroupAIBelonging.m_oFormationLeader;
            m_oLeader.m_oCharacter.m_oCallDisable += OnLeaderDisable;
            m_oPosInGroup = GetPositionInGroup();
            SetState(m_eState);
        }
	}

    /// <summary>
    /// get next position around origin in fWideWandering* gridsize
    /// </summary>
    /// <param name="vRandomPosition">if false return, vRandomPosition == vOriginPosition</param>
    /// <param name="oCharacterMove"></param>
    /// <param name="vOriginPosition"></param>
    /// <param name="fWideWandering"></param>
    /// <returns></returns>
    public static bool GetNextPosition(ref Vector3 vRandomPosition, CharacterMove oCharacterMove, Vector3 vOriginPosition, float fWideWandering)
    {
        // Offset = random direction × cell width × fWideWandering × a random 0–1 factor; with cell
        // width 1, fWideWandering 4 and factor 0.5, the point lies 2 units from the origin.
        vRandomPosition       = vOriginPosition + (Vector3)(ToolExt.GetApproxim2DRandomDirection() * GridMap.m_sGridMap.m_fCellWidth * fWideWandering * UnityEngine.Random.value);
        IntVector2 vCheckInDefaultMap = GridMap.m_sGridMap.GetGridPositionFromWorldPos(vRandomPosition);
        // A landing cell that is neither walkable nor walkable furniture resets the output to the
        // origin and returns false.
        if (!GridMap.m_sGridMap.IsFreePositionToWalkToOrWalkableFurniture(vCheckInDefaultMap.x, vCheckInDefaultMap.y, true))
        {
            vRandomPosition = vOriginPosition;
            return false;
        }
        return true;
    }

    /// <summary>
    /// Requires the group and its formation to exist, which HasALeader checks before each call in
    /// this class.
    /// </summary>
    public Vector3 GetPositionInGroup()
	{
		return m_oCharacter.m_oCharaterAI.m_oGroupAIBelonging.m_oGroupFormation.GetcharacterPosInGroup(m_oCharacter.m_oCharaterAI);
	}


	/// <summary>
	/// Only STOP counts as stopped, and OnTaskInterrupt is what sets it.
	/// </summary>
	public override bool IsTaskStoped()
	{
		return m_eState == State.STOP;
	}

	//Change les elements
	public override void OnTaskInterrupt()
	{
		base.OnTaskInterrupt();
		StopPath(m_oCharacterMove, CallbackArrived, DefaultCantReach);
        if (m_oLeader != null && m_oLeader.m_oCharacter != null)
        {
			m_oLeader.m_oCharacter.m_oCallDisable -= OnLeaderDisable;
		}
		m_eState = State.STOP;
	}

	/// <summary>
	/// False also when this character is itself the formation leader, so a leader never follows
	/// itself.
	/// </summary>
	private bool HasALeader()
	{
		return  m_oCharacter.m_oCharaterAI.m_oGroupAIBelonging    != null       &&
		        m_oCharacter.m_oCharaterAI.m_oGroupAIBelonging.m_oFormationLeader != null       &&
		        m_oCharacter.m_oCharaterAI.m_oGroupAIBelonging.m_oFormationLeader != m_oCharacter.m_oCharaterAI  &&
		        m_oCharacter.m_oCharaterAI.m_oGroupAIBelonging.m_oGroupFormation       != null;
	}

	/// <summary>
	/// Activity comes from leader presence, not from m_bIsActive.
	/// </summary>
	public override bool IsTaskActive()
	{
		return HasALeader();
	}
}
