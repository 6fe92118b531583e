/*
 * Runs a craft job as a state machine: take a to-do task, reserve the priced resources in the
 * inventory, walk to and grab each reserved object, then walk to the task position and craft.
 * StartTask and ResumeEndLoad set up the path callbacks and the task, then SetState drives each
 * step, and CallbackArrived moves GET_STOCK to GRAB_STOCK and GO_CRAFT_POSITION to CRAFTING when
 * the matching arrival comes in. The reserved-object list, m_oCostToGet and
 * m_oReservedObjectToGrab are shared across these steps, and disable/blocked callbacks on every
 * reserved object stop the task if one goes away. Subclasses supply the task manager, position,
 * price and craft action.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

using Newtonsoft.Json.Linq;


public abstract class TaskWatchCraft : TaskWatchJob
{

    FollowPathMove m_oFollowPathMove;
    protected Monster m_oMonster;
    /// <summary>
    /// Set whenever a reservation has been made; OnTaskInterrupt calls ReleaseRessource only when
    /// it is true.
    /// </summary>
    bool m_bResourceResserved;
   
    /// <summary>
    /// The numeric value of a state is passed as the GoTo id, so CallbackArrived can ignore
    /// arrivals that belong to an earlier state.
    /// </summary>
    protected enum State
    {
        STOP,
        GET_STOCK,
        GRAB_STOCK,
        GO_CRAFT_POSITION,
        CRAFTING,
        CRAFT_DONE,
    }


    protected State m_eState;
    protected ToDoTask m_oToDoTask;




    /// <summary>
    /// Holds the loaded quantity between GetData and ResolveRef, because the object it belongs to
    /// is only resolved later.
    /// </summary>
    int m_iTempLoadReservQuantity;

    /// <summary>
    /// One reserved stack and the quantity held from it for this task; m_bGrabbed marks stacks the
    /// monster already carries.
    /// </summary>
    [Serializable]
    class ReservedObject
    {
        public ObjectOnMapMoving m_oReservedObject;
        public int m_iQuantity;
        public bool m_bGrabbed;

        public ReservedObject()
        {
            m_oReservedObject = null;
            m_iQuantity = 0;
            m_bGrabbed = false;
        }

        public ReservedObject( ObjectOnMapMoving oReserved, int iQuantity, bool bGrabbed)
        {
            m_oReservedObject = oReserved;
            m_iQuantity = iQuantity;
            m_bGrabbed = bGrabbed;
        }
    }

    /// <summary>
    /// Current fetch target, one of the entries in m_oReservedObjectList; set in GET_STOCK and set
    /// to null after grabbing.
    /// </summary>
    ReservedObject m_oReservedObjectToGrab = new ReservedObject();
    /// <summary>
    /// Price still not covered by reservations; ReserveRessource drains it until empty.
    /// </summary>
    CraftList m_oCostToGet = new CraftList();

    /// <summary>
    /// Recent targets picked by OnGridPosChange, kept at two entries at most so the reroute check
    /// does not pick them again; cleared after each grab.
    /// </summary>
    List<ObjectOnMapMoving> m_oBlockFromReservingList = new List<ObjectOnMapMoving>();
    List<ReservedObject> m_oReservedObjectList = new List<ReservedObject>();

    /// <summary>
    /// StartTask calls BeforeTaskStart before base.StartTask and AfterTaskStart only once a first
    /// state has been set.
    /// </summary>
    public abstract void BeforeTaskStart();
    public abstract void AfterTaskStart();

    public abstract bool TaskCanceled();
    public abstract bool TaskPossible();

    public abstract ToDoTaskManager GetToDoTaskManager();
    public abstract Vector3 GetToDoTaskPosition();

    public abstract void BeforeGoCraftPosition();
    public abstract void DoCraft();

    public abstract CraftList GetCraftPrice();

    public abstract bool IsCraftAlreadyStarted();
    public TaskWatchCraft(Character oCharacter) : base(oCharacter)
    {

        m_oFollowPathMove = oCharacter.m_oCharacterMove;
        m_oMonster = oCharacter as Monster;
    }

    public override void StartTask()
    {
        BeforeTaskStart();
        base.StartTask();

        initPath(m_oFollowPathMove, CallbackArrived, DefaultCantReach);
        InitTaskTodo();
        
        // A craft already under way skips reserving and goes straight to the craft position.
        if(IsCraftAlreadyStarted() && TaskCanceled() == false)
        {
            SetState(State.GO_CRAFT_POSITION);
            AfterTaskStart();
            return;
        }

        if (TaskPossible() && TaskCanceled() == false)
        {
            // Resets the cost to the full price and covers part of it with objects the monster
            // already carries.
            RefreshCostToGetFromAlreadGrabbed();

            m_oReservedObjectList.Clear();
            m_oBlockFromReservingList.Clear();

            ReserveRessource();
            // Part of the price could not be reserved: the task was already stopped.
            if (m_oCostToGet.IsEmpty() == false)
            {
                return;
            }
            // Subscribed only after every reservation succeeded; OnTaskInterrupt unsubscribes.
            m_oCharacter.m_oCharacterMove.m_oOnGridPosChangeCallback += OnGridPosChange;

            if(StillHaveResourceToGrab() == false)
            {
                SetState(State.GO_CRAFT_POSITION);
            }
            else
            {
                SetState(State.GET_STOCK);
            }
            AfterTaskStart();
        }
        else
        {
            StopTask();
        }
    }

    /// <summary>
    /// A stored task id forces that specific task; otherwise the manager picks one for this
    /// character. No task stops the job at once, and a found task is registered as handled by this
    /// watcher.
    /// </summary>
    void InitTaskTodo()
    {

        if (m_oActionInfo != null && m_oActionInfo.m_iTaskToDoID != -1)
        {
            m_oToDoTask = GetToDoTaskManager().ForceTakeTask(m_oActionInfo.m_iTaskToDoID);
        }
        else
        {
            m_oToDoTask = GetToDoTaskManager().TaskToDo(m_oCharacter);
        }
        if (m_oToDoTask == null)
        {
            StopTask();
            return;
        }
        GetToDoTaskManager().TakeCareOf(m_oToDoTask, this);
    }

    /// <summary>
    /// Unhooks the callbacks of every reserved object and gives back its reserved quantity,
    /// skipping objects no longer active, then asks the inventory to recount.
    /// </summary>
    public void ReleaseRessource()
    {
        foreach (ReservedObject oReserved in m_oReservedObjectList)
        {
            oReserved.m_oReservedObject.m_oCallbackOnDisable -= OnObjectDisableOrBlocked;
            oReserved.m_oReservedObject.m_oCallbackOnBlocked -= OnObjectDisableOrBlocked;
            if (oReserved.m_oReservedObject.isActiveAndEnabled)
            {   
                oReserved.m_oReservedObject.ReleaseForTask(oReserved.m_iQuantity);
            }
        }
        m_oReservedObjectList.Clear();
        m_bResourceResserved = false;
        if(Inventory.m_sInventory != null)
        {
            Inventory.m_sInventory.CheckResource();
        }
    }

    /// <summary>
    /// Repeatedly takes the closest object with unreserved stock that matches the remaining cost,
    /// reserves the returned quantity and subtracts it, until the cost is empty. E.g. a cost of 5
    /// met by stacks of 3 then 2 makes two entries in two loop turns. If nothing matches, the
    /// inventory recalculates, m_bResourceResserved is set so OnTaskInterrupt releases the partial
    /// reservations, and the task stops with the cost left non-empty.
    /// </summary>
    public void ReserveRessource()
    {
        Inventory.m_sInventory.CheckResource();
        while (!m_oCostToGet.IsEmpty())
        {
            int iQuantityMaxReserved;
            ObjectOnMapMoving oFoodValid = Inventory.m_sInventory.GetClosestRandomObjectQuantityInInventoryWithNotReservedRessources( GridMap.m_sGridMap.GetGridPositionFromWorldPos( GetToDoTaskPosition()) , m_oCostToGet, out iQuantityMaxReserved, true) as ObjectOnMapMoving;

            if (oFoodValid == null)
            {
                Inventory.m_sInventory.RecalculateResourceAvailableAndReserved();
                m_bResourceResserved = true;
                StopTask();
                return;
            }
            m_oReservedObjectList.Add(new ReservedObject(oFoodValid, iQuantityMaxReserved, false));
            oFoodValid.m_oCallbackOnDisable += OnObjectDisableOrBlocked;
            oFoodValid.m_oCallbackOnBlocked += OnObjectDisableOrBlocked;


            m_oCostToGet.Remove(new CraftList(oFoodValid.GetObjectOnMapType(), iQuantityMaxReserved));
        }
        m_bResourceResserved = true;
        Inventory.m_sInventory.CheckResource();
    }

    public void CallbackArrived(int iGoToId)
    {
        // We arrived to destination
        State eState = (State)iGoToId;
        // Only an arrival whose id matches the current state is acted on.
        if (eState == m_eState)
        {
            switch (eState)
            {
                case State.GET_STOCK:
                    {
                        SetState(State.GRAB_STOCK);
                        break;
                    }
                case State.GO_CRAFT_POSITION:
                    {
                        SetState(State.CRAFTING);
                        break;
                    }
            }
        }
    }

    protected void SetState(State eState)
    {
        m_eState = eState;
        switch (m_eState)
        {
            case State.GET_STOCK:
                // Walks to the first entry not yet grabbed; if all are grabbed, no move is
                // started.
                foreach (ReservedObject oReserved in m_oReservedObjectList)
                {
                    if (oReserved.m_bGrabbed == false)
                    {
                        m_oReservedObjectToGrab = oReserved;
                        GoTo(oReserved.m_oReservedObject.transform.position, (int)m_eState);
                        break;
                    }
                }
                break;
            case State.GRAB_STOCK:
                {
                    // Moves the reservation from the source stack to the split-off part: release
                    // on the source and unhook it, take the quantity, then hook and reserve on the
                    // taken object.
                    CraftList oTakeData = new CraftList(m_oReservedObjectToGrab.m_oReservedObject.GetObjectOnMapType(), m_oReservedObjectToGrab.m_iQuantity);
                    m_oReservedObjectToGrab.m_oReservedObject.ReleaseForTask(m_oReservedObjectToGrab.m_iQuantity);

                    m_oReservedObjectToGrab.m_oReservedObject.m_oCallbackOnDisable -= OnObjectDisableOrBlocked;
                    m_oReservedObjectToGrab.m_oReservedObject.m_oCallbackOnBlocked -= OnObjectDisableOrBlocked;
                    ObjectOnMapMoving oTookFood = oTakeData.TakeFrom(m_oReservedObjectToGrab.m_oReservedObject, m_oReservedObjectToGrab.m_iQuantity);

                    m_oReservedObjectToGrab.m_oReservedObject = oTookFood;
                    m_oReservedObjectToGrab.m_oReservedObject.m_oCallbackOnDisable += OnObjectDisableOrBlocked;
                    m_oReservedObjectToGrab.m_oReservedObject.m_oCallbackOnBlocked += OnObjectDisableOrBlocked;
                    m_oReservedObjectToGrab.m_oReservedObject.ReserveForTask(m_oReservedObjectToGrab.m_iQuantity);

                    m_oReservedObjectToGrab.m_oReservedObject = oTookFood;


                    // After grabbing, the block list resets and either the next ungrabbed entry is
                    // fetched or the craft position comes next.
                    m_oMonster.GrabObject(oTookFood);
                    m_oReservedObjectToGrab.m_bGrabbed = true;
                    m_oReservedObjectToGrab = null;

                    m_oBlockFromReservingList.Clear();

                    if (StillHaveResourceToGrab() == false)
                    {
                        SetState(State.GO_CRAFT_POSITION);
                    }
                    else
                    {
                        SetState(State.GET_STOCK);
                    }
                }
                break;
            case State.GO_CRAFT_POSITION:
                {
                    BeforeGoCraftPosition();
                    GoTo(GetToDoTaskPosition(), (int)m_eState);
                }
                break;
            case State.CRAFTING:
                // Carried items are used up only when the craft has not started: reservations are
                // released and grabbed objects deactivated before DoCraft.
                if (IsCraftAlreadyStarted() == false)
                {
                    ReleaseRessource();
                    List<ObjectOnMapMoving> aGrabedObject = m_oMonster.GetObjectGrabbedCopyList();
                    foreach (ObjectOnMapMoving oGrab in aGrabedObject)
                    {
                        oGrab.gameObject.SetActive(false);
                    }
                }
                DoCraft();
                break;
            case State.CRAFT_DONE:
                // Reports completion to the manager before stopping.
                if (GetToDoTaskManager() != null)
                {
                    GetToDoTaskManager().TaskDone(m_oToDoTask);
                }
                StopTask();
                break;
        }
    }

    /// <summary>
    /// Any reserved object being disabled or blocked stops the whole task; an object not in the
    /// list only logs a warning.
    /// </summary>
    public void OnObjectDisableOrBlocked(ObjectOnMap oObjectOnMap)
    {
        if (RemoveObjectFromReservedList(oObjectOnMap))
        {
            StopTask();
        }
        else
        {
            Debug.LogWarning("Disable craft object unknown");
        }
    }

    /// <summary>
    /// Removes the first entry holding this object and unhooks its callbacks; returning right after
    /// Remove keeps the foreach from going on over the changed list.
    /// </summary>
    public bool RemoveObjectFromReservedList(ObjectOnMap oObjectOnMap)
    {   
        foreach (ReservedObject oReserved in m_oReservedObjectList)
        {
            if (oReserved.m_oReservedObject == oObjectOnMap)
            {
                m_oReservedObjectList.Remove(oReserved);
                oReserved.m_oReservedObject.m_oCallbackOnDisable -= OnObjectDisableOrBlocked;
                oReserved.m_oReservedObject.m_oCallbackOnBlocked -= OnObjectDisableOrBlocked;
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Runs on each grid step during GET_STOCK, searching from the monster's cell for a stack of
    /// the same type. The target switches only if the found stack offers at least the needed
    /// quantity, is a different object, is strictly closer by city-block distance, and is not in
    /// the block list.
    /// </summary>
    private void OnGridPosChange()
    {
        // We will search around to see if another ressource is better positionned
        if (m_eState == State.GET_STOCK)
        {
            int iQuantity = m_oReservedObjectToGrab.m_iQuantity;
            CraftList oCost = new CraftList(m_oReservedObjectToGrab.m_oReservedObject.GetObjectOnMapType(), iQuantity);
            ObjectOnMapMoving oFoodValid = Inventory.m_sInventory.GetClosestRandomObjectQuantityInInventoryWithNotReservedRessources(m_oCharacter.m_oCharacterMove.m_oGridPos, oCost, out iQuantity, false) as ObjectOnMapMoving;

            if (iQuantity >= m_oReservedObjectToGrab.m_iQuantity
                  && oFoodValid != m_oReservedObjectToGrab.m_oReservedObject
                  && m_oCharacter.m_oCharacterMove.m_oGridPos.CityBlockDistance(oFoodValid.m_oGridPosition) < m_oCharacter.m_oCharacterMove.m_oGridPos.CityBlockDistance(m_oReservedObjectToGrab.m_oReservedObject.m_oGridPosition)
                  && m_oBlockFromReservingList.Contains(oFoodValid) == false
                  )
            {
                
                // Restoring old current resource
                m_oReservedObjectList.Remove(m_oReservedObjectToGrab);
                m_oReservedObjectToGrab.m_oReservedObject.m_oCallbackOnDisable -= OnObjectDisableOrBlocked;
                m_oReservedObjectToGrab.m_oReservedObject.m_oCallbackOnBlocked -= OnObjectDisableOrBlocked;
                m_oReservedObjectToGrab.m_oReservedObject.ReleaseForTask(m_oReservedObjectToGrab.m_iQuantity);
                // Inserted at index 0 so the GET_STOCK restart, which takes the first ungrabbed
                // entry, goes to it.
                m_oReservedObjectList.Insert(0, new ReservedObject(oFoodValid, iQuantity, false));
                oFoodValid.m_oCallbackOnDisable += OnObjectDisableOrBlocked;
                oFoodValid.m_oCallbackOnBlocked += OnObjectDisableOrBlocked;

                // The block list keeps two entries at most: when full, the newest is dropped
                // before adding, e.g. [A, B] then C gives [A, C].
                if(m_oBlockFromReservingList.Count >= 2)
                {
                    m_oBlockFromReservingList.RemoveAt(m_oBlockFromReservingList.Count - 1);
                }
                m_oBlockFromReservingList.Add(oFoodValid);

                SetState(State.GET_STOCK);
            }
            else if(oFoodValid != null)
            {
                // A candidate that is not taken has ReleaseForTask called with the quantity the
                // search returned.
                oFoodValid.ReleaseForTask(iQuantity);
            }
        }
    }

    /// <summary>
    /// True while any reserved entry has not yet been grabbed.
    /// </summary>
    public bool StillHaveResourceToGrab()
    {
        foreach(ReservedObject oReserved in m_oReservedObjectList)
        {
            if(oReserved.m_bGrabbed == false)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Resets m_oCostToGet to the full price, lets go of everything carried and grabs back only
    /// what the cost can use: TakeMaxFrom lowers the cost and returns the taken object, which is
    /// reserved and recorded as already grabbed with its callbacks hooked.
    /// </summary>
    public void RefreshCostToGetFromAlreadGrabbed()
    {
        GetCraftPrice().CopyCostTo(m_oCostToGet);
        List<ObjectOnMapMoving> aMemoObjectGrabbed = m_oMonster.GetObjectGrabbedCopyList();
        if (aMemoObjectGrabbed.Count > 0)
        {
            m_oMonster.ReleaseAllGrabbedObject();
            foreach (ObjectOnMapMoving oFood in aMemoObjectGrabbed)
            {
                ObjectOnMapMoving oFoodTransfered = m_oCostToGet.TakeMaxFrom(oFood);
                if (oFoodTransfered != null)
                {
                    m_oMonster.GrabObject(oFoodTransfered);
                    oFoodTransfered.ReserveForTask(oFood.MaxReserveForTask());
                    m_oReservedObjectList.Add(new ReservedObject(oFoodTransfered, oFoodTransfered.m_iQuantityReserved, true));

                    oFoodTransfered.m_oCallbackOnDisable += OnObjectDisableOrBlocked;
                    oFoodTransfered.m_oCallbackOnBlocked += OnObjectDisableOrBlocked;
                }
                m_bResourceResserved = true;
            }
        }

        Inventory.m_sInventory.CheckResource();
    }

    public override bool IsTaskStoped()
    {
        return m_eState == State.CRAFT_DONE || m_eState == State.STOP;
    }

    /// <summary>
    /// Saves the task as its manager id, or -1 with none, in the action info before base saving,
    /// then the state and the fetch target's quantity and unique id, or 0 and "_null_".
    /// </summary>
    public override void AddData(JObject oData)
    {
        if (m_oActionInfo == null)
        {
            m_oActionInfo = new ActionInfo();
        }

        if (m_oToDoTask != null)
        {
            m_oActionInfo.m_iTaskToDoID = GetToDoTaskManager().GetTaskID(m_oToDoTask);
        }
        else
        {
            m_oActionInfo.m_iTaskToDoID = -1;
        }

        base.AddData(oData);

        oData["eState"] = JToken.FromObject(m_eState);

        if (m_oReservedObjectToGrab != null && m_oReservedObjectToGrab.m_oReservedObject != null)
        {
            oData["m_oReservedObjectToGrab.m_iQuantity"] = JToken.FromObject(m_oReservedObjectToGrab.m_iQuantity);
            oData["m_oReservedObjectToGrab.m_oReservedObject"] = m_oReservedObjectToGrab.m_oReservedObject.m_sUniqueID;
        }
        else
        {
            oData["m_oReservedObjectToGrab.m_iQuantity"] = 0;
            oData["m_oReservedObjectToGrab.m_oReservedObject"] = "_null_";
        }
    }

    /// <summary>
    /// The fetch target is only read as a reference token here and resolved later in ResolveRef.
    /// </summary>
    public override void GetData(JObject oData)
    {
        base.GetData(oData);
        oData.GetDataVerif("eState", ref m_eState);
        oData.GetDataVerif("m_oReservedObjectToGrab.m_iQuantity", ref m_iTempLoadReservQuantity);

        ObjectOnMap.m_sObjectOnMapResolve.ReadRefTokenTemp(this, oData, "m_oReservedObjectToGrab.m_oReservedObject");
    }

    /// <summary>
    /// A resolved object gets the saved quantity; a quantity of 0 discards it, leaving no fetch
    /// target.
    /// </summary>
    public override void ResolveRef()
    {
        base.ResolveRef();
        ObjectOnMap.m_sObjectOnMapResolve.ResolveOnObject<ObjectOnMapMoving>(this, "m_oReservedObjectToGrab.m_oReservedObject", ref m_oReservedObjectToGrab.m_oReservedObject);
        if (m_oReservedObjectToGrab.m_oReservedObject != null)
        {
            m_oReservedObjectToGrab.m_iQuantity = m_iTempLoadReservQuantity;
            if (m_iTempLoadReservQuantity == 0)
            {
                m_oReservedObjectToGrab.m_oReservedObject = null;
            }
        }
     }

    /// <summary>
    /// Rebuilds runtime state after loading: path callbacks and the to-do task first, then for any
    /// state other than STOP the hooks and reservations that the saved state needs.
    /// </summary>
    public override void ResumeEndLoad()
    {
        base.ResumeEndLoad();
      
        initPath(m_oFollowPathMove, CallbackArrived, DefaultCantReach);
        InitTaskTodo();

        if (m_eState != State.STOP)
        {
            BeforeTaskStart();
            AfterTaskStart();

            if(m_oToDoTask.CanBeDone(m_oCharacter))
            {
                // For GET_STOCK, carried objects are counted again, the saved target is
                // re-reserved and subtracted from the cost, and ReserveRessource covers the rest.
                if(m_eState == State.GET_STOCK)
                {
                    m_oReservedObjectList.Clear();
                    RefreshCostToGetFromAlreadGrabbed();
                    if(m_oReservedObjectToGrab.m_oReservedObject != null)
                    {
                        m_oReservedObjectToGrab.m_bGrabbed = false;
                        m_oReservedObjectList.Add(m_oReservedObjectToGrab);

                        CraftList oCost = new CraftList(m_oReservedObjectToGrab.m_oReservedObject.GetObjectOnMapType(), m_oReservedObjectToGrab.m_iQuantity);
                        m_oCostToGet.Remove(oCost);

                        m_oReservedObjectToGrab.m_oReservedObject.m_oCallbackOnDisable += OnObjectDisableOrBlocked;
                        m_oReservedObjectToGrab.m_oReservedObject.m_oCallbackOnBlocked += OnObjectDisableOrBlocked;
                        m_oReservedObjectToGrab.m_oReservedObject.ReserveForTask(m_oReservedObjectToGrab.m_iQuantity);
                        m_bResourceResserved = true;
                    }
                    ReserveRessource();
                    
                    Inventory.m_sInventory.CheckResource();
                }
                switch (m_eState)
                {

                    case State.GET_STOCK:
                        if (m_oReservedObjectToGrab.m_oReservedObject != null)
                        {

                            GoTo(m_oReservedObjectToGrab.m_oReservedObject.transform.position, (int)m_eState);
                        }
                        else
                        {
                            // Without a saved target, re-entering GET_STOCK picks the first
                            // ungrabbed entry.
                            SetState(m_eState);
                        }
                        break;
                    case State.GO_CRAFT_POSITION:
                        {
                            // Only carried objects are reserved for the walk to the craft
                            // position.
                            m_oReservedObjectList.Clear();
                            RefreshCostToGetFromAlreadGrabbed();

                            BeforeGoCraftPosition();
                            GoTo(GetToDoTaskPosition(), (int)m_eState);
                            break;
                        }
                    case State.CRAFTING:
                        {
                            // CRAFTING resumes through DoCraft alone, without releasing resources
                            // again.
                            DoCraft();
                        }
                        break;
                }
               
            }
            else
            {
                Debug.LogError("task stopped during resume load");
                StopTask();
            }

        }
      
        
    }

    /// <summary>
    /// An unreachable fetch target is dropped from the list and marked blocked; removing it first
    /// unhooks its callbacks, so SetBlocked does not reach OnObjectDisableOrBlocked through them.
    /// The to-do task is released as blocked for this character unless the job has already stopped.
    /// </summary>
    public override void DefaultCantReach(Vector3 oTargetPosition)
    {
        if(m_eState == State.GET_STOCK && m_oReservedObjectToGrab.m_oReservedObject != null)
        {
            RemoveObjectFromReservedList(m_oReservedObjectToGrab.m_oReservedObject);
            m_oReservedObjectToGrab.m_oReservedObject.SetBlocked();
        }

        if(IsTaskStoped() == false && GetToDoTaskManager() != null)
        {
            GetToDoTaskManager().ReleaseTaskBlocked(m_oToDoTask, m_oCharacter);
        }
        base.DefaultCantReach(oTargetPosition);
    }

    /// <summary>
    /// Drops carried objects and the path, returns an unfinished task to its manager, sets STOP,
    /// releases reservations if any, then unhooks the grid-step callback and clears the task and
    /// block list.
    /// </summary>
    public override void OnTaskInterrupt()
    {
        base.OnTaskInterrupt();
        m_oMonster.ReleaseAllGrabbedObject();
        StopPath(m_oFollowPathMove, CallbackArrived, DefaultCantReach);
        if (m_eState != State.CRAFT_DONE && GetToDoTaskManager() != null && m_oToDoTask != null)
        {
            GetToDoTaskManager().ReleaseTaskNotFinished(m_oToDoTask);
        }
        m_eState = State.STOP;
        if (m_bResourceResserved)
        {
            ReleaseRessource();
        }
        m_oCharacter.m_oCharacterMove.m_oOnGridPosChangeCallback -= OnGridPosChange;
        m_oToDoTask = null;

        m_oBlockFromReservingList.Clear();

    }

    /// <summary>
    /// Active only if the base allows it and there is a task available for this character or a
    /// stored task id.
    /// </summary>
    public override bool IsTaskActive()
    {
        return base.IsTaskActive() && (GetToDoTaskManager().TaskToDo(m_oCharacter) != null || (m_oActionInfo != null && m_oActionInfo.m_iTaskToDoID != -1));
    }
}
