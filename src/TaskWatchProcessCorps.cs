using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TaskWatchProcessCorps : TaskWatchJob
{
    /// <summary>
    /// The int values of GRAB_BODY and GO_BUTCHER_TABLE double as GoTo ids matched in
    /// CallbackArrived, so reordering the members changes which arrivals are accepted; STOP and
    /// DONE both count as stopped in IsTaskStoped.
    /// </summary>
    public enum ProcessingState
    {
        STOP,
        GRAB_BODY,
        GO_BUTCHER_TABLE,
        CUTTING_BODY,
        DONE,
    }

    private ToDoTaskProcessingCorps m_oToDoTaskProcessingCorps;
    private FollowPathMove m_oFollowPathMove;
    private Monster m_oMonster;
    private ObjectOnMapBucherTable m_oTable;
    /// <summary>
    /// Fraction of the cut recipe's FOOD_BLOOD count that is spread on the floor, rounded up: 12
    /// blood gives CeilToInt(1.2) = 2.
    /// </summary>
    private const float F_ADDITIONAL_BLOOD_PRODUCE = 0.1f;
	/// <summary>
	/// Spread power passed to Inventory.Drop when the produced food is scattered.
	/// </summary>
	private const float F_POWER_SPREAD_DROP = 40f;

    /// <summary>
    /// Current step, written to and read from save data under "eState".
    /// </summary>
    public ProcessingState m_eProcessingState;
    /// <summary>
    /// Looping sound played at the table while cutting; NO_SOUND turns it off.
    /// </summary>
    public SoundName	m_oSoundNameLooping = SoundName.KITCHEN_TABLE;

	/// <summary>
	/// Handle of the looping cutting sound, kept so DONE or an interrupt can stop it.
	/// </summary>
	private SoundInfo	m_oSoundInfo = null;

    public TaskWatchProcessCorps(Character oCharacter)
        : base(oCharacter)
    {
        m_oFollowPathMove = oCharacter.m_oCharacterMove;
        m_oMonster = oCharacter as Monster;

        SetOrderTargetType(ActionTargetType.ON_BODY_PART);
    }

    public override void StartTask()
    {
        base.StartTask();

        // Init calls StopTask when no task can be taken, so the first step only starts when a task
        // was found.
        Init();

        if (m_oToDoTaskProcessingCorps != null)
        {
            SetState(ProcessingState.GRAB_BODY);
        }
    }

    public void Init()
    {
        // A stored task ID other than -1, from an order or a loaded save, forces that exact task;
        // otherwise the queue picks one for this character.
        if(m_oActionInfo  != null && m_oActionInfo.m_iTaskToDoID != -1)
        {
            m_oToDoTaskProcessingCorps = (ToDoProcessCorps.m_sToDoProcessCorps.ForceTakeTask(m_oActionInfo.m_iTaskToDoID) as ToDoTaskProcessingCorps);
        }
        else
        {
            m_oToDoTaskProcessingCorps = (ToDoProcessCorps.m_sToDoProcessCorps.TaskToDo(m_oCharacter) as ToDoTaskProcessingCorps);
        }
        if (m_oToDoTaskProcessingCorps == null)
        {
            StopTask();
        }
        else
        {
            // Removed again in DONE and in OnTaskInterrupt, so losing the body to disabling or
            // blocking stops the task at any step.
            m_oToDoTaskProcessingCorps.m_oBodyPartToProcess.m_oCallbackOnDisable += OnBodyDisableOrBlocked;
            m_oToDoTaskProcessingCorps.m_oBodyPartToProcess.m_oCallbackOnBlocked += OnBodyDisableOrBlocked;

            // Paired with ReleaseForTask in OnTaskInterrupt when the task ends unfinished.
            m_oToDoTaskProcessingCorps.m_oBodyPartToProcess.ReserveForTask();

            ToDoProcessCorps.m_sToDoProcessCorps.TakeCareOf(m_oToDoTaskProcessingCorps, this);

            initPath(m_oFollowPathMove,
                CallbackArrived,
                DefaultCantReach);

            // Only the jacket is worn while walking; CUTTING_BODY switches to the full butcher
            // costume.
            CostumeManager.m_sCostumeManager.SetCostume(m_oMonster, CostumeManager.CostumeType.BUTCHER, CostumePart.COSTUME_JACKET);
        }
    }
      
    /// <summary>
    /// Picks by squared distance, which keeps the order without a square root: tables 3 and 5 units
    /// away score 9 and 25, so the first wins, and on a tie the earlier table in the list stays.
    /// Returns null when no table is active, unoccupied and empty.
    /// </summary>
    private ObjectOnMapBucherTable GetclosestFreeButcherTable()
    {
        ObjectOnMapBucherTable oResult = null;
        float fClosestDist = 0.0f;

        foreach (ObjectOnMapBucherTable oTmpTable in ObjectOnMapBucherTable.m_sObjectOnMapBucherTableList)
        {
            if (oTmpTable.m_bIsFunctionActive && !oTmpTable.m_bBucherTableOccupied && oTmpTable.GetBodyPart() == null)
            {
                if (oResult == null)
                {
                    oResult = oTmpTable;
                    fClosestDist = Vector3.SqrMagnitude(oTmpTable.transform.position - m_oMonster.transform.position);
                }
                else
                {
                    float fTmpDist = Vector3.SqrMagnitude(oTmpTable.transform.position - m_oMonster.transform.position);
                    if (fTmpDist < fClosestDist && oTmpTable.GetBodyPart() == null)
                    {
                        fClosestDist = fTmpDist;
                        oResult = oTmpTable;
                    }
                }
            }
        }

        return oResult;
    }

    public void CallbackArrived(int iGoToId)
    {
        // A late arrival from an earlier step carries that step's id, does not match the current
        // state, and is ignored.
        ProcessingState eProcessingState = (ProcessingState)iGoToId;

        if (eProcessingState == m_eProcessingState)
        {
            switch (m_eProcessingState)
            {
                case ProcessingState.GRAB_BODY:
                    {
                        SetState(ProcessingState.GO_BUTCHER_TABLE);
                    }
                    break;
                case ProcessingState.GO_BUTCHER_TABLE:
                    {
                        SetState(ProcessingState.CUTTING_BODY);
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Entering a state runs its actions every time, which ResumeEndLoad relies on to restart a
    /// loaded task.
    /// </summary>
    private void SetState(ProcessingState eProcessingState)
    {
        m_eProcessingState = eProcessingState;

        switch (m_eProcessingState)
        {
            case ProcessingState.GRAB_BODY:
                {
                    GoTo(m_oToDoTaskProcessingCorps.m_oBodyPartToProcess.transform.position, (int)m_eProcessingState);
                }
                break;
            case ProcessingState.GO_BUTCHER_TABLE:
                {
                    // A table that is already set, such as one resolved on load, is kept; its
                    // callbacks are removed here and added again by LinkTable, so they are never
                    // doubled.
                    if (m_oTable != null)
                        UnLinkTable();

                    if(m_oTable == null)
                        m_oTable = GetclosestFreeButcherTable();

                    if (m_oTable == null || !m_oTable.gameObject.activeInHierarchy)
                    {
                        StopTask();
                    }
                    else
                    {                        
                        LinkTable();

                        // Marks the table as taken so other workers' table searches skip it;
                        // OnTaskInterrupt clears the flag.
                        m_oTable.m_bBucherTableOccupied = true;
                        // After a load the body may already be held, so it is only grabbed when it
                        // is not.
                        if (!m_oToDoTaskProcessingCorps.m_oBodyPartToProcess.IsGrabbedBy(m_oMonster))
                        {
                            m_oMonster.GrabObject(m_oToDoTaskProcessingCorps.m_oBodyPartToProcess);
                        }
                        
                        // The monster walks to the table's WorkingPosition child, not to the
                        // table's own position.
                        WorkingPosition components = m_oTable.GetComponentInChildren<WorkingPosition>();
                        GoTo(components.transform.position, (int)m_eProcessingState);
                    }                   
                }
                break;
            case ProcessingState.CUTTING_BODY:
                {
                    CostumeManager.m_sCostumeManager.SetCostume(m_oMonster, CostumeManager.CostumeType.BUTCHER, CostumePart.COSTUME_ALL);

                    // The coroutine captures the current process ID and stops updating once the
                    // process or the state changes.
                    m_oMonster.StartCoroutine(Cutting(m_iProcessID));

                    if (m_oSoundNameLooping != SoundName.NO_SOUND)
                    {
                        m_oSoundInfo = SoundManager.m_sSoundManager.PlayGameSound(m_oSoundNameLooping, m_oTable.GetCenterWorldPos());
                    }
                }
                break;
            case ProcessingState.DONE:
                {
                    // Finishing takes the body off the table, resets its cut progress, drops the
                    // food at the working position's cell, reports the task done, unhooks the body
                    // callbacks and deactivates the body.
                    m_oTable.ReleaseBodyPartOnTable();
                    m_oToDoTaskProcessingCorps.m_oBodyPartToProcess.m_fCuttingPercentage = 0f;

                    WorkingPosition components = m_oTable.GetComponentInChildren<WorkingPosition>();
                    ProducingFood(m_oToDoTaskProcessingCorps.m_oBodyPartToProcess, GridMap.m_sGridMap.GetGridPositionFromWorldPos(components.transform.position));

                    ToDoProcessCorps.m_sToDoProcessCorps.TaskDone(m_oToDoTaskProcessingCorps);

                    m_oToDoTaskProcessingCorps.m_oBodyPartToProcess.m_oCallbackOnDisable -= OnBodyDisableOrBlocked;
                    m_oToDoTaskProcessingCorps.m_oBodyPartToProcess.m_oCallbackOnBlocked -= OnBodyDisableOrBlocked;

                    m_oToDoTaskProcessingCorps.m_oBodyPartToProcess.gameObject.SetActive(false);
                    // The recipe's blood count is read before the spread; the body has already
                    // been deactivated, but its recipe is still used here.
                    int iNbBlood = m_oToDoTaskProcessingCorps.m_oBodyPartToProcess.GetCraftAfterCut().GetNbOnjectOnMap(ObjectOnMapType.FOOD_BLOOD);

                    GridMap.m_sGridMap.AddBloodSpread(m_oMonster.m_oCharacterMove.m_oGridPos.x, m_oMonster.m_oCharacterMove.m_oGridPos.y, 10, Mathf.CeilToInt(iNbBlood * F_ADDITIONAL_BLOOD_PRODUCE));

                    if(m_oToDoTaskProcessingCorps.m_oBodyPartToProcess.m_bIsMonster)
                    {
                        m_oCharacter.m_oCharacterMoodManager.OnEvent(MoodEventType.MOOD_CUT_MONSTER_FOR_FOOD);
                    }
                    
					if(m_oSoundInfo != null && SoundManager.m_sSoundManager != null)
					{
						SoundManager.m_sSoundManager.StopSound(m_oSoundInfo);
						m_oSoundInfo = null;
					}
                    SoundManager.m_sSoundManager.PlayGameSound(SoundName.BUTCHER, m_oMonster.transform.position);

                    // The state is DONE at this point, so the unfinished-task branch in
                    // OnTaskInterrupt, which checks for DONE, does not hand the task back.
                    StopTask();
                }            
                break;
        }
    }

    private void OnBodyDisableOrBlocked(ObjectOnMap oObjectOnMap)
    {
        // The guard stops a second StopTask when the task has already stopped.
        if(!IsTaskStoped())
        {
            StopTask();
        }
    }

    /// <summary>
    /// Puts the body on the table, then lowers m_fCuttingPercentage each frame by deltaTime divided
    /// by 0.3 in-game hours, scaled by the COOKING bonus. At bonus 1, one unit of progress takes
    /// that whole duration; a bonus of 2 halves it.
    /// </summary>
    private IEnumerator Cutting(int iProcessID)
    {
        m_oMonster.ReleaseAllGrabbedObject();

        m_oTable.SetBodyPartOnTable(m_oToDoTaskProcessingCorps.m_oBodyPartToProcess);

        float fCuttingDuraionInGameSecond = DayNight.HourToInGameSecond(0.3f);

        while (m_eProcessingState == ProcessingState.CUTTING_BODY 
               && m_iProcessID == iProcessID 
               && m_oToDoTaskProcessingCorps.m_oBodyPartToProcess.m_fCuttingPercentage > 0f)
        {
            m_oToDoTaskProcessingCorps.m_oBodyPartToProcess.m_fCuttingPercentage -= (Time.deltaTime / fCuttingDuraionInGameSecond) * m_oCharacter.GetTaskFactorBonus(TaskManager.TaskGroupType.COOKING); 
            yield return null;
        }

        // An interrupted or replaced run leaves without finishing, so DONE is reached only by the
        // run that is still current.
        if (m_eProcessingState == ProcessingState.CUTTING_BODY && m_iProcessID == iProcessID)
        {
            SetState(ProcessingState.DONE);
        }
    }

    /// <summary>
    /// Copies the body's cut recipe, drops zero entries and scales the rest by 1 plus the
    /// difficulty's _CorpsFoodModif, so a modifier of 0.25 gives 1.25 times as much. The result is
    /// scattered around the given cell.
    /// </summary>
    private void ProducingFood(ObjectOnMapBodyPart oBodyPart, IntVector2 vGridPosition)
    {
        CraftList oDropList = new CraftList();
        oBodyPart.GetCraftAfterCut().CopyCostTo(oDropList);
        oDropList.ClearOfZeroQuantity();
        oDropList.MultObjectOnMapType(1f + Singleton<DifficultyManager>.m_sInstance.CurrentDifficultyRow()._CorpsFoodModif);
		Inventory.m_sInventory.Drop(oDropList, vGridPosition, F_POWER_SPREAD_DROP);
    }

    public override bool IsTaskStoped()
    {
        return m_eProcessingState == ProcessingState.DONE || m_eProcessingState == ProcessingState.STOP;
    }

    public override void AddData(Newtonsoft.Json.Linq.JObject oData)
    {
        // The task ID is set before base.AddData so it is in place when the base data is written;
        // -1 means no task.
        if (m_oActionInfo == null)
            m_oActionInfo = new ActionInfo();

        if (m_oToDoTaskProcessingCorps != null)
        {
            m_oActionInfo.m_iTaskToDoID = ToDoProcessCorps.m_sToDoProcessCorps.GetTaskID(m_oToDoTaskProcessingCorps);
        }
        else
        {
            Debug.Log("AddData, m_oToDoTaskProcessingCorps == null");
            m_oActionInfo.m_iTaskToDoID = -1;
        }

        base.AddData(oData);
        oData["eState"] = Newtonsoft.Json.Linq.JToken.FromObject(m_eProcessingState);
        if (m_oTable != null)
        {
            oData["oTable"] = m_oTable.m_sUniqueID;
        }
        else
        {
            // "_null_" marks that no table was assigned.
            oData["oTable"] = "_null_";
        }
    }

    public override void GetData(Newtonsoft.Json.Linq.JObject oData)
    {
        base.GetData(oData);
        oData.GetDataVerif<ProcessingState>("eState", ref m_eProcessingState);
        // The table is kept as a pending reference token and turned into an object later in
        // ResolveRef.
        ObjectOnMap.m_sObjectOnMapResolve.ReadRefTokenTemp(this, oData, "oTable");
    }

    public override void ResolveRef()
    {
        base.ResolveRef();
        ObjectOnMap.m_sObjectOnMapResolve.ResolveOnObject<ObjectOnMapBucherTable>(this, "oTable", ref m_oTable);
    }

    /// <summary>
    /// Init takes the saved task again by its ID, then the saved state is entered again.
    /// CUTTING_BODY needs LinkTable first because SetState does not link the table for that state.
    /// STOP and DONE are not resumed.
    /// </summary>
    public override void ResumeEndLoad()
    {
        base.ResumeEndLoad();

        Init();

        switch (m_eProcessingState)
        {
            case ProcessingState.GRAB_BODY:
                {
                    SetState(m_eProcessingState);
                }
                break;
            case ProcessingState.GO_BUTCHER_TABLE:
                {
                    SetState(m_eProcessingState);
                }
                break;
            case ProcessingState.CUTTING_BODY:
                {                    
                    LinkTable();
                    SetState(m_eProcessingState);
                }
                break;
        }
    }

    public override void DefaultCantReach(Vector3 oTargetPosition)
    {
        // release task
        if(!IsTaskStoped() && ToDoProcessCorps.m_sToDoProcessCorps != null)
        {      
            // Hands the task back to the queue as blocked for this character before the base
            // handling runs.
            ToDoProcessCorps.m_sToDoProcessCorps.ReleaseTaskBlocked(m_oToDoTaskProcessingCorps, m_oCharacter);
        }

        base.DefaultCantReach(oTargetPosition);
    }

    public void TableActiveChange()
    {
        // Stops the task when the table's function turns inactive.
        if(!m_oTable.m_bIsFunctionActive)
        {
            StopTask();
        }
    }

    public void OnTableDisable(ObjectOnMap oTable)
    {
        StopTask();
    }

    public void LinkTable()
    {
        // Removing before adding leaves exactly one subscription, however often LinkTable is
        // called.
        m_oTable.m_oCallbackOnDisable -= OnTableDisable;
        m_oTable.m_oCallbackOnDisable += OnTableDisable;

        ObjectOnMapFuncActiveCondition oTableActive = m_oTable.GetComponent<ObjectOnMapFuncActiveCondition>();
        if (oTableActive != null)
        {
            oTableActive.m_oOnActiveRefreshWhenChanged -= TableActiveChange;
            oTableActive.m_oOnActiveRefreshWhenChanged += TableActiveChange;
        }
    }

    public void UnLinkTable()
    {
        m_oTable.m_oCallbackOnDisable -= OnTableDisable;

        ObjectOnMapFuncActiveCondition oTableActive = m_oTable.GetComponent<ObjectOnMapFuncActiveCondition>();
        if (oTableActive != null)
        {
            oTableActive.m_oOnActiveRefreshWhenChanged -= TableActiveChange;
        }
    }

    /// <summary>
    /// Undoes the task in a fixed order: costume, path, sound, then the unfinished-work cleanup,
    /// then the table's occupied flag and callbacks, then the body callbacks. It ends in STOP with
    /// no task held.
    /// </summary>
    public override void OnTaskInterrupt()
    {
        base.OnTaskInterrupt();

        if (CostumeManager.m_sCostumeManager != null)
        {
            CostumeManager.m_sCostumeManager.RemoveCostume(m_oMonster);
        }

        StopPath(m_oFollowPathMove, CallbackArrived, DefaultCantReach);

        if (m_oSoundInfo != null && SoundManager.m_sSoundManager != null)
        {
            SoundManager.m_sSoundManager.StopSound(m_oSoundInfo);
            m_oSoundInfo = null;
        }

        if (m_eProcessingState != ProcessingState.DONE && m_oToDoTaskProcessingCorps != null)
        {
            if (m_oTable != null && m_oTable.GetBodyPart() == m_oToDoTaskProcessingCorps.m_oBodyPartToProcess)
            {
                m_oTable.ReleaseBodyPartOnTable();
            }

            // The body is carried only in GO_BUTCHER_TABLE; during cutting it lies on the table
            // instead.
            if ( m_eProcessingState == ProcessingState.GO_BUTCHER_TABLE)
            {
                m_oMonster.ReleaseAllGrabbedObject();
            }

            if (m_oToDoTaskProcessingCorps.m_oBodyPartToProcess.isActiveAndEnabled)
            {
                m_oToDoTaskProcessingCorps.m_oBodyPartToProcess.ReleaseForTask();
            }

            if (ToDoProcessCorps.m_sToDoProcessCorps != null)
            {
                ToDoProcessCorps.m_sToDoProcessCorps.ReleaseTaskNotFinished(m_oToDoTaskProcessingCorps);
            }
        }

        if(m_oTable != null)
        {
            m_oTable.m_bBucherTableOccupied = false;
            UnLinkTable();

            m_oTable = null;
        }
        
        if(m_oToDoTaskProcessingCorps != null)
        {
            m_oToDoTaskProcessingCorps.m_oBodyPartToProcess.m_oCallbackOnDisable -= OnBodyDisableOrBlocked;
            m_oToDoTaskProcessingCorps.m_oBodyPartToProcess.m_oCallbackOnBlocked -= OnBodyDisableOrBlocked;
        }

        m_eProcessingState = ProcessingState.STOP;
        m_oToDoTaskProcessingCorps = null;
    }

    public override bool IsTaskActive()
    {
        // Active only when the base agrees and either the queue has a task for this character or a
        // specific task ID is waiting.
        return base.IsTaskActive() 
            && (ToDoProcessCorps.m_sToDoProcessCorps.TaskToDo(m_oCharacter) != null || (m_oActionInfo != null && m_oActionInfo.m_iTaskToDoID != -1));
    }
}
