/*
 * Runs a character's job of hauling loose moving objects into storage as a state machine driven by
 * SetState and path-arrival callbacks. StartTask picks a target, either the ordered object or one
 * found by a cell, quadtree and spiral search, then links it and walks to it. After each grab,
 * GRAB_NEXT keeps collecting while fewer than five objects are held; GO_TO_STORAGE and
 * PUT_IN_STORAGE then deliver held objects one per trip. A static table maps each linked object to
 * its task, and linked objects leave the shared need-to-store queue until unlinked. Object and
 * storage callbacks re-plan the route, and AddData, GetData, ResolveRef and ResumeEndLoad save and
 * restore the job.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Newtonsoft.Json.Linq;

public class TaskWatchCarryToStorage : TaskWatchJob
{
    /// <summary>
    /// Each value is also cast to int and passed to GoTo as the move id, so CallbackArrived can
    /// tell which move has finished.
    /// </summary>
    private enum State
    {
        STOP,
        GO_GRAB_OBJECT,
        GRABING_OBJECT,
        GRAB_NEXT,
        GO_TO_STORAGE,
        PUT_IN_STORAGE,
        DONE,
    };

    /*------------------------------------------------------------------------------------------------------------*/
    private ToDoTaskCarryToStorage m_oToDoTaskCarryToStorage = null;

    //-----------------------------------------
    private FollowPathMove m_oFollowPathMove = null;

    //-----------------------------------------
    private Monster m_oMonster;

    /// <summary>
    /// Slot chosen in m_oStorage for the object being carried; reset to the zero vector when a
    /// storage lookup finds nothing.
    /// </summary>
    private Vector3 m_vNewEmptyPosition = new Vector3();
    /// <summary>
    /// Object currently being walked to for pickup; null once it is grabbed or when no pickup is
    /// pending.
    /// </summary>
    private ObjectOnMapMoving m_oObjectOnMapGoGrab = null;
    /// <summary>
    /// Held object being delivered on the current trip; only one object is stored per arrival.
    /// </summary>
    private ObjectOnMapMoving m_oObjectOnMapBringStorage = null;

    private ObjectOnMapFuncStorage m_oStorage = null;

    /// <summary>
    /// When true (copied from a forced user order in StartTask), GRAB_NEXT skips gathering more
    /// objects and goes straight to storage.
    /// </summary>
    public bool m_bStoreOnlyOneObject = false;

    //-----------------------------------------

    private static Dictionary<ObjectOnMapMoving,TaskWatchCarryToStorage> m_oTaskLinked = new Dictionary<ObjectOnMapMoving, TaskWatchCarryToStorage>();

    /// <summary>
    /// Compared against the held count in GRAB_NEXT: more objects are gathered only while fewer
    /// than five are held.
    /// </summary>
    private const float F_NB_OBJECT_TO_STORE = 5;

    //-----------------------------------------

    State m_eState = State.STOP;

    /*------------------------------------------------------------------------------------------------------------*/
    public TaskWatchCarryToStorage(Character oCharacter) : base(oCharacter)
    {
        m_oFollowPathMove = oCharacter.m_oCharacterMove;
        m_oMonster = oCharacter as Monster;

        SetOrderTargetType(ActionTargetType.ON_OBJECT_MOVING);
    }
    /*------------------------------------------------------------------------------------------------------------*/
    public override void StartTask()
    {
        base.StartTask();
        
        // With an explicit target the ordered object is used; otherwise the task searches for one
        // itself.
        if(m_oActionInfo != null && m_oActionInfo.m_oActionTarget.m_oObjectOnMap != null )
        {
            m_oObjectOnMapGoGrab = m_oActionInfo.m_oActionTarget.m_oObjectOnMap as ObjectOnMapMoving;
            // An object can appear in m_oTaskLinked only once, since LinkObject uses
            // Dictionary.Add, which throws on a duplicate key; the owning task is stopped before
            // this task links the object.
            if (m_oTaskLinked.ContainsKey(m_oObjectOnMapGoGrab))
            {
                // The object is already in the shared link table, so the linked task is stopped
                // first.
                m_oTaskLinked[m_oObjectOnMapGoGrab].StopTask();
            }
            else if( (!ObjectOnMapMoving.m_sObjectOnMapNeedToBeStore.Contains(m_oObjectOnMapGoGrab) ) 
                    && !m_oObjectOnMapGoGrab.IsGrabbedBy(m_oCharacter))
            {
                // A target no longer waiting in the need-to-store queue is dropped, unless this
                // character already holds it, so held objects can still be delivered.
                m_oObjectOnMapGoGrab = null;
            }
        }
        else
        {
            // The search also fills m_vNewEmptyPosition and m_oStorage with the slot found for the
            // chosen object.
            m_oObjectOnMapGoGrab = ObjectWithPlaceToStore(ref m_vNewEmptyPosition, ref m_oStorage);
        }

        if (m_oObjectOnMapGoGrab == null)
            StopTask();
        else
        {
            m_bStoreOnlyOneObject = m_bIsUserForceOrder;
            // Path callbacks are registered before the first GoTo so CallbackArrived receives the
            // arrival.
            initPath(m_oFollowPathMove, CallbackArrived, DefaultCantReach);
            LinkObject(m_oObjectOnMapGoGrab);

            m_eState = State.STOP;
            SetState(State.GO_GRAB_OBJECT);
        }
        
    }
    /*------------------------------------------------------------------------------------------------------------*/
    public void LinkObject(ObjectOnMapMoving oObjectOnMapMoving)
    {
        // Linking takes the object out of the shared queue, so searches that require queue
        // membership skip it; UnLinkObject puts it back.
        ObjectOnMapMoving.m_sObjectOnMapNeedToBeStore.Remove(oObjectOnMapMoving);

        m_oTaskLinked.Add(oObjectOnMapMoving, this);

        // One handler reacts to the object being reserved, disabled or blocked.
        oObjectOnMapMoving.m_oCallbackOnReserved += OnObjectGrabOrStorageDisableOrReserved;
        oObjectOnMapMoving.m_oCallbackOnDisable += OnObjectGrabOrStorageDisableOrReserved;
        oObjectOnMapMoving.m_oCallbackOnBlocked += OnObjectGrabOrStorageDisableOrReserved;
    }
    /*------------------------------------------------------------------------------------------------------------*/
    public void UnLinkObject(ObjectOnMapMoving oObjectOnMapMoving)
    {
        m_oTaskLinked.Remove(oObjectOnMapMoving);

        oObjectOnMapMoving.m_oCallbackOnReserved -= OnObjectGrabOrStorageDisableOrReserved;
        oObjectOnMapMoving.m_oCallbackOnDisable -= OnObjectGrabOrStorageDisableOrReserved;
        oObjectOnMapMoving.m_oCallbackOnBlocked -= OnObjectGrabOrStorageDisableOrReserved;

        // The object returns to the need-to-store queue only if it is still active, not reserved
        // for a task and not already in storage.
        if (oObjectOnMapMoving.isActiveAndEnabled && !oObjectOnMapMoving.IsReserveForTask() && !oObjectOnMapMoving.IsInStorage())
        {
            ObjectOnMapMoving.m_sObjectOnMapNeedToBeStore.Enqueue(oObjectOnMapMoving);
        }

        // A held object is released, so unlinking also ends carrying it.
        if (oObjectOnMapMoving.IsGrabbed())
        {
            m_oCharacter.ReleaseGrabbedObject(oObjectOnMapMoving);        
        }
    }
    /*------------------------------------------------------------------------------------------------------------*/
    public ObjectOnMapMoving ObjectWithPlaceToStore(ref Vector3 vNewEmptyPosition,ref ObjectOnMapFuncStorage oStorage)
    {
        // Nearby objects are preferred; the queue scan below is the fallback when nothing is found
        // within the spiral's reach.
        ObjectOnMapMoving oObjectReturn = GetClosestObjectInInventoryWithNotReservedRessourcesSnail(m_oCharacter.m_oCharacterMove.m_oGridPos, ref vNewEmptyPosition, ref oStorage);
        if (oObjectReturn != null)
            return oObjectReturn;
        else
        {
            // Scans the queue in its own order and returns the first object for which a storage
            // slot exists, with no distance check.
            foreach (ObjectOnMapMoving oObjectOnMapMoving in ObjectOnMapMoving.m_sObjectOnMapNeedToBeStore)
            {
                if (IsEmptyStorageAndUpdateIfExist(oObjectOnMapMoving, ref vNewEmptyPosition, ref oStorage))
                {
                    return oObjectOnMapMoving;
                }
            }

            return null;
        }
    }
    /*------------------------------------------------------------------------------------------------------------*/
    public ObjectOnMapMoving GetClosestObjectInInventoryWithNotReservedRessourcesSnail(IntVector2 pGridPos, ref Vector3 vNewEmptyPosition, ref ObjectOnMapFuncStorage oStorage)
    {
        // Number of spiral layers bound: layers 1 to 9 are checked around the character's quad.
        int iMaxQuadtreeBoundSize = 10;

        if (GridMap.m_sGridMap == null)
            return null;
        
        // The character's own cell is checked first, then its quadtree cell, then rings of quads
        // around it.
        ObjectOnMapMoving oObjectOnMapMoving = ObjectNeedBringToStorageGrid(pGridPos.x, pGridPos.y, ref vNewEmptyPosition, ref oStorage);
        if (oObjectOnMapMoving != null)
            return oObjectOnMapMoving;
        
        IntVector2 pQuadPos = GridMap.m_sGridMap.GetQuadtreePos(pGridPos);
        oObjectOnMapMoving = ObjectNeedBringToStorageQuad(pQuadPos.x,pQuadPos.y,ref vNewEmptyPosition,ref oStorage);
        if (oObjectOnMapMoving != null)
            return oObjectOnMapMoving;

        // Walks a square spiral: each layer steps layer times along y, then layer times along x,
        // and the step sign flips each layer. From quad (0,0): (0,-1),(-1,-1), then
        // (-1,0),(-1,1),(0,1),(1,1), then (1,0),(1,-1),(1,-2),(0,-2),(-1,-2),(-2,-2), and so on,
        // 90 quads in all.
        int iMultiplicateur = 1;
        int iQuadx = pQuadPos.x;
        int iQuady = pQuadPos.y;

        for (int coucheAtteinte = 1; coucheAtteinte < iMaxQuadtreeBoundSize; coucheAtteinte++)
        {
            for (int i = 0; i < coucheAtteinte; i++)
            {
                iQuady -= iMultiplicateur;

                oObjectOnMapMoving = ObjectNeedBringToStorageQuad(iQuadx, iQuady, ref vNewEmptyPosition, ref oStorage);
                if (oObjectOnMapMoving != null)
                    return oObjectOnMapMoving;
            }

            for (int i = 0; i < coucheAtteinte; i++)
            {
                iQuadx -= iMultiplicateur;

                oObjectOnMapMoving = ObjectNeedBringToStorageQuad(iQuadx, iQuady, ref vNewEmptyPosition, ref oStorage);
                if (oObjectOnMapMoving != null)
                    return oObjectOnMapMoving;
            }

            iMultiplicateur = -iMultiplicateur;
        }
        return null;
    }
    /*------------------------------------------------------------------------------------------------------------*/
    private ObjectOnMapMoving ObjectNeedBringToStorageQuad(int iQuadX, int iQuadY, ref Vector3 vNewEmptyPosition, ref ObjectOnMapFuncStorage oStorage)
    {
        // Quads off the map are skipped, which lets the spiral run past the map edge.
        if (GridMap.m_sGridMap.IsQuadtreeCoordValid(iQuadX, iQuadY))
        {
            // Returns the first matching object across all type buckets of the quad, not the
            // nearest one within it.
            foreach (KeyValuePair<ObjectOnMapType, HashSet<ObjectOnMapMoving>> oKeyValuePair in GridMap.m_sGridMap.m_oObjectOnMapMovingQuadtre[iQuadX, iQuadY])
            {
                foreach (ObjectOnMapMoving oObjectOnMapMoving in oKeyValuePair.Value)
                {
                    if (NeedToBringToStorage(oObjectOnMapMoving, ref vNewEmptyPosition, ref oStorage))
                        return oObjectOnMapMoving;
                }
            }
        }
        return null;
    }
    /*------------------------------------------------------------------------------------------------------------*/
    private ObjectOnMapMoving ObjectNeedBringToStorageGrid(int igridX, int iGridY, ref Vector3 vNewEmptyPosition,ref ObjectOnMapFuncStorage oStorage )
    {
        if (GridMap.m_sGridMap.IsValidGridCoordinate(igridX,iGridY))
        {
            List<ObjectOnMapMoving> oListObjectOnMapMoving = GridMap.m_sGridMap.GetObjectOnMapList<ObjectOnMapMoving>(new IntVector2(igridX, iGridY));
            // Only the moving objects in the cell are tested.
            foreach(ObjectOnMap oObjectOnMap in GridMap.m_sGridMap.m_oObjectOnMap[igridX, iGridY])
            {
                if (oObjectOnMap is ObjectOnMapMoving && NeedToBringToStorage(oObjectOnMap as ObjectOnMapMoving, ref vNewEmptyPosition, ref oStorage))
                        return oObjectOnMap as ObjectOnMapMoving;
            }
        }
        return null;
    }
    /*------------------------------------------------------------------------------------------------------------*/
    private bool NeedToBringToStorage(ObjectOnMapMoving oObjectOnMapMoving,ref Vector3 vNewEmptyPosition, ref ObjectOnMapFuncStorage oStorage)
    {
        // Checks stop at the first false, so the storage lookup, which writes the ref outputs,
        // only runs for unreserved ground objects still in the queue.
        return !oObjectOnMapMoving.IsReserveForTask() && oObjectOnMapMoving.IsOnGround() && ObjectOnMapMoving.m_sObjectOnMapNeedToBeStore.Contains(oObjectOnMapMoving) && IsEmptyStorageAndUpdateIfExist(oObjectOnMapMoving, ref vNewEmptyPosition, ref oStorage);
    }
    /*------------------------------------------------------------------------------------------------------------*/
   
    public bool IsEmptyStorageAndUpdateIfExist(ObjectOnMapMoving oObjectToCarry, ref Vector3 vNewEmptyPosition,ref ObjectOnMapFuncStorage oStorage)
    {
        // Without a storage manager the ref outputs are left untouched and false is returned.
        if (StorageManager.m_sStorageManager != null)
        {
            // Finds the closest storage with room for this object and writes the chosen slot into
            // vNewEmptyPosition.
            ObjectOnMapFuncStorage oStorageObject = StorageManager.m_sStorageManager.FindClosestEmptyStorage(oObjectToCarry, ref vNewEmptyPosition);
            if (oStorageObject != null)
            {
                oStorage = oStorageObject;
                return true;
            }
            else
            {
                // On failure both outputs are cleared so an earlier storage and slot are not
                // reused.
                oStorage = null;
                vNewEmptyPosition = new Vector3();
            }
        }
        return false;
    }
    /*------------------------------------------------------------------------------------------------------------*/
    public void CallbackArrived(int iGoToId)
    {
        // iGoToId is the state passed to GoTo; an arrival from a move issued for an earlier state
        // no longer matches m_eState and is ignored.
        State eState = (State)iGoToId;
        if (eState == m_eState)
        {
            switch (m_eState)
            {
                case State.GO_GRAB_OBJECT: SetState(State.GRABING_OBJECT); break;
                case State.GO_TO_STORAGE: SetState(State.PUT_IN_STORAGE); break;
            }
        }
    }
    /*------------------------------------------------------------------------------------------------------------*/
    private void SetState(State eState)
    {
        // State changes chain synchronously: GRABING_OBJECT leads straight into GRAB_NEXT, which
        // enters GO_GRAB_OBJECT or GO_TO_STORAGE within the same call.
        m_eState = eState;

        switch (m_eState)
        {
            case State.GO_GRAB_OBJECT:
                {
                    GoTo(m_oObjectOnMapGoGrab.transform.position,(int)m_eState);
                    break;
                }

            case State.GRABING_OBJECT:
                {
                    // Skips the grab when StartTask accepted an object this character already
                    // held.
                    if(!m_oObjectOnMapGoGrab.IsGrabbedBy(m_oCharacter))
                    {
                        m_oCharacter.GrabObject(m_oObjectOnMapGoGrab);
                    }
                    SetState(State.GRAB_NEXT);
                    break;
                }

            case State.GRAB_NEXT:
                {
                    // Cleared so later object callbacks no longer treat the grabbed object as the
                    // pickup target.
                    m_oObjectOnMapGoGrab = null;
                    // Gathering continues only while fewer than five objects are held, the queue
                    // is not empty and the order was not a forced single-object one. Example:
                    // holding 2 with a non-empty queue searches again; holding 5 goes to storage.
                    if (m_oCharacter.m_oObjectGrabbedList.Count < F_NB_OBJECT_TO_STORE && ObjectOnMapMoving.m_sObjectOnMapNeedToBeStore.Length > 0 && !m_bStoreOnlyOneObject)
                    {
                        m_oObjectOnMapGoGrab = ObjectWithPlaceToStore(ref m_vNewEmptyPosition, ref m_oStorage);
                        if (m_oObjectOnMapGoGrab != null)
                        {
                            LinkObject(m_oObjectOnMapGoGrab);
                            SetState(State.GO_GRAB_OBJECT);
                        }
                        else
                        {
                            SetState(State.GO_TO_STORAGE);
                        }
                    }
                    else
                    {
                        SetState(State.GO_TO_STORAGE);
                    }
                    break;
                }

            case State.GO_TO_STORAGE:
                {
                    m_oObjectOnMapBringStorage = null;

                    //on prend le premier objet tenu
                    List<ObjectOnMapMoving> l = new List<ObjectOnMapMoving>(m_oCharacter.m_oObjectGrabbedList);
                    // Iterates over a copy because UnLinkObject can release objects and change the
                    // grabbed list. Held objects with no free slot anywhere are released and
                    // requeued, and the first with a slot becomes the delivery.
                    foreach (ObjectOnMapMoving oObject in l)
                    {
                        // The previous storage's callbacks are removed before each lookup may
                        // replace m_oStorage.
                        UnLinkStorage();

                        if (!IsEmptyStorageAndUpdateIfExist(oObject, ref m_vNewEmptyPosition, ref m_oStorage))
                        {
                            //aucun objet pour lequel il y a de la place
                            UnLinkObject(oObject);
                        }
                        else
                        {
                            //on va à cette position, en tenant cet object
                            m_oObjectOnMapBringStorage = oObject;
                            linkStorage();
                            break;
                        }
                    }

                    if (m_oObjectOnMapBringStorage != null)
                    {
                        // The storing speed bonus applies while delivering; OnTaskInterrupt resets
                        // it to 1.
                        m_oCharacter.m_oCharacterMove.m_fTaskBonusModifSpeed = m_oCharacter.GetTaskFactorBonus(TaskManager.TaskGroupType.STORE_RESSOURCES);
                        // A storage with a WorkingPosition child is approached there; otherwise
                        // the character walks to the empty slot itself.
                        WorkingPosition oWorkingPosition = m_oStorage.GetComponentInChildren<WorkingPosition>();
                        if (oWorkingPosition != null)
                        {
                            GoTo(oWorkingPosition.transform.position, (int)m_eState);
                        }
                        else
                        {
                            GoTo(m_vNewEmptyPosition, (int)m_eState);
                        }
                    }
                    else
                    {
                        //rien á stocker
                        StopTask();
                    }
                    break;
                }

            case State.PUT_IN_STORAGE:
                {
                    // The slot is looked up again on arrival because storage contents may have
                    // changed during the walk.
                    Vector3 vOldStoragePosition = m_vNewEmptyPosition;

                    UnLinkStorage();                  
                    if (IsEmptyStorageAndUpdateIfExist(m_oObjectOnMapBringStorage, ref m_vNewEmptyPosition, ref m_oStorage))
                    {
                        //le storage peut avoir été remplacé, la place aussi => on va pas directement dedans si c'est pas le bon
                        //dans le doute, on re-vérifie si l'objet est rangeable (on sait jamais)
                        if (vOldStoragePosition != m_vNewEmptyPosition)
                        {
                            // A different slot means the target moved, e.g. an old slot at (4,2,0)
                            // now taken and a new one found at (6,2,0): the character walks again
                            // instead of storing at the wrong place.
                            linkStorage();
                            SetState(State.GO_TO_STORAGE);
                        }
                        else
                        {
                            //on range l'objet
                            UnLinkObject(m_oObjectOnMapBringStorage);

                            // The object leaves the character's hands before AddObject places it
                            // in the storage.
                            m_oMonster.ReleaseGrabbedObject(m_oObjectOnMapBringStorage);
                            m_oStorage.AddObject(m_oObjectOnMapBringStorage);

                            SoundManager.m_sSoundManager.PlayGameSound(SoundName.PUT_IN_STORAGE, m_oCharacter.transform.position);

                            // Each arrival stores one object; while others are held the cycle
                            // repeats through GO_TO_STORAGE.
                            if (m_oCharacter.m_oObjectGrabbedList.Count == 0)
                            {
                                //plus rien á faire
                                SetState(State.DONE);
                            }
                            else
                            {
                                SetState(State.GO_TO_STORAGE);
                            }
                        }
                    }
                    else
                    {
                        // No storage has room for the carried object any more, so the task ends.
                        StopTask();
                    }



                    break;
                }

             case State.DONE: StopTask(); break;
        }
    }

    /// <summary>
    /// Handles a linked object being reserved, disabled or blocked: the object is unlinked, and if
    /// it was the current delivery or pickup, the plan moves on to another held object or another
    /// pickup. Events arriving after DONE are ignored.
    /// </summary>
    private void OnObjectGrabOrStorageDisableOrReserved(ObjectOnMap oObjectOnMap)
    {
        if (m_eState != State.DONE)
        {
            UnLinkObject(oObjectOnMap as ObjectOnMapMoving);

            //si il y avait encore de la place dans le stoarge,
            if (m_oObjectOnMapBringStorage == oObjectOnMap && m_eState == State.GO_TO_STORAGE)
            {
                //on va voir si il y a une autre place dispo
                SetState(State.GO_TO_STORAGE);
            }
            else if(m_oObjectOnMapGoGrab == oObjectOnMap && m_eState == State.GO_GRAB_OBJECT)
            {
                SetState(State.GRAB_NEXT);
            }
        }
    }
    /*------------------------------------------------------------------------------------------------------------*/
    public override string GetDebugInfo()
    {
        return m_eState.ToString();
    }
    /*------------------------------------------------------------------------------------------------------------*/
    public override bool IsTaskStoped()
    {
        // STOP is also the state set by OnTaskInterrupt, so both count as stopped.
        return m_eState == State.DONE || m_eState == State.STOP;
    }

    //------------------------------------------------
    override public void AddData(JObject oData)
    {
        // An ActionInfo is created before base.AddData runs, for tasks started without one.
        if (m_oActionInfo == null)
        {
            m_oActionInfo = new ActionInfo();
        }

        base.AddData(oData);
        oData["State"] = JToken.FromObject(m_eState);

        // References are saved by unique ID, with "_null_" marking an empty one; the storage is
        // saved through the map object it is attached to.
        if (m_oObjectOnMapGoGrab != null)
            oData["m_oObjectOnMapGoGrab"] = m_oObjectOnMapGoGrab.m_sUniqueID;
        else
            oData["m_oObjectOnMapGoGrab"] = "_null_";

        if (m_oObjectOnMapBringStorage != null)
            oData["m_oObjectOnMapBringStorage"] = m_oObjectOnMapBringStorage.m_sUniqueID;
        else
            oData["m_oObjectOnMapBringStorage"] = "_null_";

        if (m_oStorage != null)
            oData["m_oStorage"] = m_oStorage.GetObjectOnMapAttach().m_sUniqueID;
        else
            oData["m_oStorage"] = "_null_";

        oData["m_vNewEmptyPosition"] = JToken.FromObject(m_vNewEmptyPosition);
        oData["m_bStoreOnlyOneObject"] = JToken.FromObject(m_bStoreOnlyOneObject);
    }
    //------------------------------------------------
    override public void GetData(JObject oData)
    {
        base.GetData(oData);

        oData.GetDataVerif("State", ref m_eState);

        // Object references are only read as tokens here; ResolveRef later turns them into
        // objects.
        ObjectOnMap.m_sObjectOnMapResolve.ReadRefTokenTemp(this, oData, "m_oObjectOnMapGoGrab");
        ObjectOnMap.m_sObjectOnMapResolve.ReadRefTokenTemp(this, oData, "m_oObjectOnMapBringStorage");
        ObjectOnMap.m_sObjectOnMapResolve.ReadRefTokenTemp(this, oData, "m_oStorage");

        oData.GetDataVerif("m_vNewEmptyPosition", ref m_vNewEmptyPosition);

        oData.GetDataVerif("m_bStoreOnlyOneObject", ref m_bStoreOnlyOneObject);
    }
    //-------------------------------------------------
    public override void ResolveRef()
    {
        base.ResolveRef();
        ObjectOnMap.m_sObjectOnMapResolve.ResolveOnObject(this, "m_oObjectOnMapGoGrab", ref m_oObjectOnMapGoGrab);
        ObjectOnMap.m_sObjectOnMapResolve.ResolveOnObject(this, "m_oObjectOnMapBringStorage", ref m_oObjectOnMapBringStorage);

        ObjectOnMap oTempOnMap = null;
        // The saved storage ID names its map object, so the storage component is fetched from that
        // object after resolving.
        ObjectOnMap.m_sObjectOnMapResolve.ResolveOnObject(this, "m_oStorage", ref oTempOnMap);
        if (oTempOnMap != null)
        {
            m_oStorage = oTempOnMap.GetComponent<ObjectOnMapFuncStorage>();
        }
    }
    //-------------------------------------------------
    override public void ResumeEndLoad()
    {
        base.ResumeEndLoad();
        // AddData does not save path callbacks or links, so they are registered again, and held
        // objects are relinked so their events reach this task.
        initPath(m_oFollowPathMove, CallbackArrived, DefaultCantReach);

        LinkGrabbedObject();
        // Only the walking states reissue their GoTo; other saved states get no move here.
        switch (m_eState)
        {
            case State.GO_GRAB_OBJECT:
                {
                    LinkObject(m_oObjectOnMapGoGrab);
                    GoTo(m_oObjectOnMapGoGrab.transform.position, (int)m_eState);
                    break;
                }
            case State.GO_TO_STORAGE:
                {
                    WorkingPosition oWorkingPosition = m_oStorage.GetComponentInChildren<WorkingPosition>();
                    if (oWorkingPosition != null)
                    {
                        GoTo(oWorkingPosition.transform.position, (int)m_eState);
                    }
                    else
                    {
                        GoTo(m_vNewEmptyPosition, (int)m_eState);
                    }
                    break;
                }
        }
    }
    /*------------------------------------------------------------------------------------------------------------*/
    public override void DefaultCantReach(Vector3 oTargetPosition)
    {
        base.DefaultCantReach(oTargetPosition);
    }

    /*------------------------------------------------------------------------------------------------------------*/
    public void LinkGrabbedObject()
    {
        if (m_oCharacter.m_oObjectGrabbedList.Count > 0)
        {
            List<ObjectOnMapMoving> l = new List<ObjectOnMapMoving>(m_oCharacter.m_oObjectGrabbedList);
            foreach (ObjectOnMapMoving oObject in l)
            {
                LinkObject(oObject);
            }
        }
    }
    /*------------------------------------------------------------------------------------------------------------*/
    public void linkStorage()
    {
        if (m_oStorage != null)
        {
            // Removing before adding keeps one subscription per handler when linkStorage runs
            // again for the same storage; removing an absent handler does nothing.
            m_oStorage.GetObjectOnMapAttach().m_oCallbackOnDisable -= OnStorageDisable;
            m_oStorage.GetObjectOnMapAttach().m_oCallbackOnDisable += OnStorageDisable;

            m_oStorage.m_oOnObjectStoreChangeCallback -= OnStorageChange;
            m_oStorage.m_oOnObjectStoreChangeCallback += OnStorageChange;
        }
    }
    /*------------------------------------------------------------------------------------------------------------*/
    public void UnLinkStorage()
    {
        if (m_oStorage != null)
        {
            m_oStorage.GetObjectOnMapAttach().m_oCallbackOnDisable -= OnStorageDisable;

            m_oStorage.m_oOnObjectStoreChangeCallback -= OnStorageChange;
        }
    }
    /*------------------------------------------------------------------------------------------------------------*/
    public void OnStorageChange(ObjectOnMapType oObjectOnMapType)
    {
        UpdateStorageForGrabbed();
    }
    /*------------------------------------------------------------------------------------------------------------*/
    public void OnStorageDisable(ObjectOnMap oObjectOnMap)
    {
        UpdateStorageForGrabbed();
    }
    /*------------------------------------------------------------------------------------------------------------*/
    private void UpdateStorageForGrabbed()
    {
        // A storage change or disable matters only while walking to storage; re-entering
        // GO_TO_STORAGE picks a slot again for the held objects.
        if (m_eState == State.GO_TO_STORAGE)
        {
            SetState(State.GO_TO_STORAGE);
        }
    }

    /*------------------------------------------------------------------------------------------------------------*/
    public override void OnTaskInterrupt()
    {
        base.OnTaskInterrupt();

        // Undoes every link: storage callbacks, the pending pickup and each held object, which
        // UnLinkObject also releases and requeues where allowed.
        UnLinkStorage();
        if (m_oObjectOnMapGoGrab != null)
        {
            UnLinkObject(m_oObjectOnMapGoGrab);
        }

        if (m_oCharacter.m_oObjectGrabbedList.Count > 0)
        {
            // Copy because UnLinkObject releases objects from the grabbed list.
            List<ObjectOnMapMoving> l = new List<ObjectOnMapMoving>(m_oCharacter.m_oObjectGrabbedList);
            foreach (ObjectOnMapMoving oObject in l)
            {
                UnLinkObject(oObject);
            }
        }
        m_oObjectOnMapGoGrab = null;
        m_oObjectOnMapBringStorage = null;

        StopPath(m_oFollowPathMove, CallbackArrived, DefaultCantReach);

        // Removes the storing speed bonus set in GO_TO_STORAGE.
        m_oCharacter.m_oCharacterMove.m_fTaskBonusModifSpeed = 1;

        m_eState = State.STOP;
        m_oToDoTaskCarryToStorage = null;
    }
    /*-------------------------------------------------------------------------------*/
    public override bool IsTaskActive()
    {
        // Throwaway outputs keep this check from overwriting the task's own storage and slot
        // fields.
        Vector3 vNewEmptyPosition = new Vector3();
        ObjectOnMapFuncStorage oStorage = null;
        // Active when the base allows it and either some object has a storage slot or the action
        // carries a to-do id other than -1.
        return base.IsTaskActive() && (ObjectWithPlaceToStore(ref vNewEmptyPosition,ref oStorage) != null || (m_oActionInfo != null && m_oActionInfo.m_iTaskToDoID != -1));
    }
    /*------------------------------------------------------------------------------------------------------------*/
}
