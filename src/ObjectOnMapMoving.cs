/*
 * Tracks where a movable map object is (on the ground, grabbed by a character, in a storage, on a
 * table, on a move plate or equipped) through one state field that SetState changes by first
 * undoing the old state's side effects and then applying the new state's. Ground objects join a
 * shared static auto-store queue while unreserved, and reservations are capped by
 * MaxReserveForTask and mirrored into the global inventory's reserved resources. While enabled, a
 * coroutine polls the transform about every 0.3 s to refresh the grid cell and quadtree entry, and
 * pushes ground objects out of wall cells. Physics runs for a countdown after landing and is then
 * frozen; the remaining time is saved and resumed on load. SetBlocked marks the object unreachable
 * and drops its reservations until the next pathfinding topology change.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections;
using System.Text;
using UnityEngine;
using static PathFindManager;

/// <summary>
/// Objet you can move on the map
/// </summary>
public class ObjectOnMapMoving : ObjectOnMap {

    /// <summary>
    /// NONE is the state while the object is disabled, because OnDisable ends in SetState(NONE).
    /// ON_PLAVE_MOVE is the state entered through SetOnMovePlate.
    /// </summary>
    protected enum ObjectMovingState
    {
        NONE,
        ON_GROUND,
        GRABBED,
        IN_STORAGE,
        ON_TABLE,
        ON_PLAVE_MOVE,
        EQUIPED
    }

    /// <summary>
    /// Ground objects waiting to be stored. They are added on entering ON_GROUND, or when
    /// reservations fall back to zero on the ground, but only if m_bAutoStore is set and the
    /// component is active. They are removed on leaving ON_GROUND, on any reservation, and in
    /// OnDisable.
    /// </summary>
    public static UniqueQueue<ObjectOnMapMoving> m_sObjectOnMapNeedToBeStore = new UniqueQueue<ObjectOnMapMoving>();

    /// <summary>
    /// CharacterGrabbed assigns this before calling SetState(GRABBED). If it is still null when
    /// GRABBED is entered, SetState drops the object to ON_GROUND instead.
    /// </summary>
    protected Character m_oCharacterGrabbing;   //Always not null if GRABBED
    /// <summary>
    /// Assigned by AddStorage and set back to null when IN_STORAGE is left, so
    /// IsInStorage(oStorage) can compare it directly.
    /// </summary>
    protected ObjectOnMapFuncStorage m_oStorage;   //Always not null if IN_STORAGE
    /// <summary>
    /// Cleared when EQUIPED is left.
    /// </summary>
    protected Character m_oCharacterEquiped;   //Always not null if Equiped.

    protected ObjectMovingState m_eObjectMovingState = ObjectMovingState.NONE;

    /// <summary>
    /// Guard against re-entry. While a transition runs, calls into the character, the storage or
    /// the callbacks may call SetState again, and those nested calls are ignored. OnEnable clears
    /// it, and so does the GRABBED fallback before it recurses.
    /// </summary>
    [HideInInspector]
    public bool m_bInFunctionSetState = false;

    /// <summary>
    /// Quantity that the character reserved for take
    /// </summary>
    public int m_iQuantityReserved = 0;

    /// <summary>
    /// Cached in Awake. Either may be missing on a given prefab, so every use checks it for null.
    /// </summary>
    private Collider2D m_oCollider2D;
    private Rigidbody2D m_oRigidbody2D;
    public bool m_bPosInit = false;

    /// <summary>
    /// Seconds that physics stays on after the object enters ON_GROUND, before DeactivatePhysic
    /// freezes it.
    /// </summary>
    public float m_fDeactivatePhysicsDuration = 2.0f;
    /// <summary>
    /// Remaining physics countdown. AddData saves it so that AfterAllObjectOnMapLoad can resume the
    /// countdown with what was left.
    /// </summary>
    public float m_fDeactivatePhysic = 0.0f;
    public bool m_bAutoStore = true;

    /// <summary>
    /// Set by SetBlocked and cleared by OnMapChanged or OnDisable. While it is true,
    /// IsFullyReserveForTask returns true, so CanBeReserved is false.
    /// </summary>
    bool m_bBlocked = false;     //blocked is an additional extra state to any state where there is no more available path around the object

    //set in unity each object on map can add delegate to this
    [HideInInspector]
    public ObjectOnMap.OnObjectOnMapCallback m_oCallbackOnReserved;
    [HideInInspector]
    public ObjectOnMap.OnObjectOnMapCallback m_oCallbackOnBlocked;

    /// <summary>
    /// Invoked at the end of every SetState call that completes, after the new state and sprite are
    /// applied.
    /// </summary>
    public ToolExt.SimpleCallBack m_oOnStateChange;

    public override void Awake()
    {
        base.Awake();
        m_oCollider2D = GetComponent<Collider2D>();
        m_oRigidbody2D = GetComponent<Rigidbody2D>();
    }

    /// <summary>
    /// Does nothing when called while another transition is running. The first switch reverses the
    /// old state and the second sets up the new one.
    /// </summary>
    protected virtual void SetState(ObjectMovingState eObjectMovingState)
    {
        if (!m_bInFunctionSetState)
        {
            m_bInFunctionSetState = true;

            switch (m_eObjectMovingState)
            {
                case ObjectMovingState.ON_GROUND:
                    m_sObjectOnMapNeedToBeStore.Remove(this);
                    break;
                case ObjectMovingState.GRABBED:
                    {
                        // Leaving GRABBED asks the grabbing character to let go, then tells each
                        // func that the object was released.
                        m_oCharacterGrabbing.ReleaseGrabbedObject(this);
                        m_oCharacterGrabbing = null;
                        foreach (ObjectOnMapFunc oObjectOnMapFunc in m_oObjectOnMapFuncList)
                        {
                            oObjectOnMapFunc.CharacterRelease();
                        }
                    }
                    break;
                case ObjectMovingState.IN_STORAGE:
                    // Leaving IN_STORAGE takes the object out of its storage's contents before the
                    // reference is dropped.
                    m_oStorage.RemoveObject(this);
                    m_oStorage = null;
                    break;
                case ObjectMovingState.ON_TABLE:
                    break;
                case ObjectMovingState.ON_PLAVE_MOVE:
                    break;
                case ObjectMovingState.EQUIPED:
                    m_oCharacterEquiped = null;
                    // Leaving EQUIPED releases the one unit reserved on entry. This is skipped
                    // when going to NONE, because OnDisable has already released all of
                    // m_iQuantityReserved before calling SetState(NONE), and releasing again would
                    // double the release.
                    if(eObjectMovingState != ObjectMovingState.NONE)
                    {
                        ReleaseForTask(1);
                    }
                    break;

            }

            // The new state is committed between the two switches, so the entry switch and
            // UpdateSprite see it.
            m_eObjectMovingState = eObjectMovingState;

            switch (m_eObjectMovingState)
            {
                case ObjectMovingState.ON_GROUND:
                    if (m_bAutoStore && isActiveAndEnabled)
                    {
                        m_sObjectOnMapNeedToBeStore.Enqueue(this);
                    }
                    // StartCoroutine needs an active GameObject. During a map load,
                    // AfterAllObjectOnMapLoad handles the physics countdown instead.
                    if (gameObject.activeInHierarchy && MapManager.m_bIsMapLoaded)
                    {
                        StartCoroutine(DeactivatePhysic(m_fDeactivatePhysicsDuration));
                    }
                    break;
                case ObjectMovingState.GRABBED:
                    // Reset to NONE and clear the guard so that the recursive SetState(ON_GROUND)
                    // runs in full without trying to undo a GRABBED state that has no character.
                    // Returning early means UpdateSprite and m_oOnStateChange run only once,
                    // inside the recursive call.
                    if(m_oCharacterGrabbing == null)
                    {
                        Debug.Log("SAFETY! " + this + " was loaded as Grabbed, but m_oCharacterGrabbing = null. Dropping it");
                        m_eObjectMovingState = ObjectMovingState.NONE;
                        m_bInFunctionSetState = false;
                        SetState(ObjectMovingState.ON_GROUND);
                        return;
                    }

                    // Physics is frozen so that the held object follows the character rather than
                    // the rigidbody.
                    m_oCharacterGrabbing.GrabObject(this);
                    DeactivatePhysic();
                    foreach (ObjectOnMapFunc oObjectOnMapFunc in m_oObjectOnMapFuncList)
                    {
                        oObjectOnMapFunc.CharacterGrabbed(m_oCharacterGrabbing);
                    }
                    break;

                case ObjectMovingState.IN_STORAGE:
                    DeactivatePhysic();
                    // Physics is turned off before the storage registers the object.
                    m_oStorage.AddObject(this);
                    break;
                case ObjectMovingState.ON_TABLE:
                    DeactivatePhysic();
                    break;
                case ObjectMovingState.ON_PLAVE_MOVE:
                    break;
                case ObjectMovingState.EQUIPED:
                    // Equipping holds one reservation unit. CanBeEquiped checks that at least one
                    // unit is free before this happens.
                    ReserveForTask(1);
                    break;
            }

            UpdateSprite();

            if (m_oOnStateChange != null)
            {
                m_oOnStateChange();
            }

            m_bInFunctionSetState = false;
        }
    }

    public override void AddData(JObject oData)
    {
        base.AddData(oData);
        // The rotation is saved next to the base data, and so is the unfinished physics countdown,
        // in seconds.
        oData["Rotation"] = JToken.FromObject(transform.rotation);
        oData["fDeactivatePhysic"] = JToken.FromObject(m_fDeactivatePhysic);
    }

    public override void GetData(JObject oData)
    {
        base.GetData(oData);

        // Rotation is restored only when the key exists, so data saved without it keeps the
        // current rotation.
        if (oData.TryGetValue("Rotation", out _))
        {
            transform.rotation = oData["Rotation"].ToObject<Quaternion>();
        }
        oData.GetDataVerif("fDeactivatePhysic", ref m_fDeactivatePhysic);
    }

    /// <summary>
    /// A positive saved countdown restarts physics for the time that was left; zero or less freezes
    /// physics at once.
    /// </summary>
    public override void AfterAllObjectOnMapLoad()
    {
        base.AfterAllObjectOnMapLoad();
        if (m_fDeactivatePhysic > 0)
        {
            StartCoroutine(DeactivatePhysic(m_fDeactivatePhysic));
        }
        else
        {
            DeactivatePhysic();
        }
    }

    //The object is on Ground when added
    public override void OnEnable()
    {
        base.OnEnable();
        m_bOnMap = true;
        // The guard and the reservation count are reset so that an object enabled again starts
        // with no stale state before entering ON_GROUND.
        m_bInFunctionSetState = false;
        m_iQuantityReserved = 0;
        SetState(ObjectMovingState.ON_GROUND);
        // The coroutine first yields a frame, so m_bPosInit is already false when its first
        // UpdatePos runs. That forces a GridMap.ObjectOnMapMove notification even if the cell did
        // not change.
        StartCoroutine(UpdateObjectOnMapPosition());
        m_bPosInit = false;
        ObjectOnMapFuncInsideInventory oObjectOnMapFuncInside = GetComponent<ObjectOnMapFuncInsideInventory>();
        // Turns the inventory func back on if SetBlocked had disabled it.
        if (oObjectOnMapFuncInside != null && !oObjectOnMapFuncInside.isActiveAndEnabled)
        {
            oObjectOnMapFuncInside.enabled = true;  //If Inventory object when on map, get the FuncInside
        }
    }

    IEnumerator UpdateObjectOnMapPosition()
    {
        yield return null; //need to wait for awake

        UpdatePos();

        // A random start delay of 0 to 0.3 s spreads the polling of many objects across different
        // frames.
        yield return new WaitForSeconds(0.3f * UnityEngine.Random.value);

        // Offsetting the old position by (1,1,1) makes the first loop pass always see a change, so
        // the position update and wall check run right away.
        Vector3 vOldPosition = transform.position + Vector3.one;

        while (true)
        {
            if (vOldPosition != transform.position)   //Position check
            {
                UpdatePos();

                DontGoThrowWall(vOldPosition);
            }

            vOldPosition = transform.position;
            // Position changes are picked up at most every 0.3 s, not every frame.
            yield return new WaitForSeconds(0.3f);
        }
    }

    void DontGoThrowWall(Vector3 vOldPosition)
    {
        // Only for ground objects: if the object's cell holds a wall, it is moved to the centre of
        // the nearest free cell and its map position is updated again.
        if (IsOnGround())    //Boost when in wall
        {
            if (GridMap.m_sGridMap.GetObjectOnMapGrid<ObjectOnMapWall>(m_oGridPosition) != null)
            {
                Vector3 vCenter = GridMap.m_sGridMap.GetCenterCell(GridMap.m_sGridMap.GetNearestFreeBlock(m_oGridPosition));
                transform.position = vCenter;
                UpdatePos();
            }
        }
    }

    private void UpdatePos()
    {
        SetPosition(transform.position);
    }

    /// <summary>
    /// Order matters here. All reservations are released first, which also frees them in the
    /// inventory, and only then is the state set to NONE, so the EQUIPED exit does not release a
    /// second time.
    /// </summary>
    public override void OnDisable()
    {
        base.OnDisable();
        m_oOnPathfindTopologieChange -= OnMapChanged;
        ReleaseForTask(m_iQuantityReserved);
        SetState(ObjectMovingState.NONE);
        m_sObjectOnMapNeedToBeStore.Remove(this);
        m_bBlocked = false;
    }

    /// <summary>
    /// Turns the collider and a dynamic body on, counts the shared field down by frame time, then
    /// freezes physics and calls StopMoving. For example, with 2.0 at 60 fps the physics stays live
    /// for about 120 frames. Because the field holds the remaining time, a save in the middle keeps
    /// the rest.
    /// </summary>
    public IEnumerator DeactivatePhysic(float fDelay)
    {
        m_fDeactivatePhysic = fDelay;

        if (m_oCollider2D != null)
        {
            m_oCollider2D.enabled = true;
        }

        if (m_oRigidbody2D != null)
        {
            m_oRigidbody2D.isKinematic = false;
        }

        while (m_fDeactivatePhysic > 0.0f)
        {
            m_fDeactivatePhysic -= Time.deltaTime;
            yield return null;
        }

        DeactivatePhysic();
        StopMoving();
    }

    /// <summary>
    /// Switching to kinematic and zeroing both velocities leaves the body at rest, so it does not
    /// carry old motion when physics is turned on again.
    /// </summary>
    public void DeactivatePhysic()
    {
        if (m_oCollider2D != null)
        {
            m_oCollider2D.enabled = false;
        }

        if (m_oRigidbody2D != null)
        {
            m_oRigidbody2D.isKinematic = true;
            m_oRigidbody2D.velocity = Vector3.zero;
            m_oRigidbody2D.angularVelocity = 0.0f;
        }
    }

    /// <summary>
    /// Hook for subclasses, called when the physics countdown ends. Here it does nothing.
    /// </summary>
    public virtual void StopMoving()
    {
    }

    public void SetOnTable()
    {
        SetState(ObjectMovingState.ON_TABLE);
    }

    public virtual void SpriteMoving()
    {
        foreach (ObjectOnMapFunc oObjectOnMapFunc in m_oObjectOnMapFuncList)
        {
            oObjectOnMapFunc.SpriteMoving();
        }
    }

    /// <summary>
    /// Get Grabbed state
    /// </summary>
    /// <param name="oCharacterGrabbing"></param>
    public virtual void CharacterGrabbed(Character oCharacterGrabbing)
    {
        // Must be assigned before SetState, because entering GRABBED calls GrabObject on this
        // character.
        m_oCharacterGrabbing = oCharacterGrabbing;
        SetState(ObjectMovingState.GRABBED);
    }

    public virtual void CharacterRelease()
    {
        SetState(ObjectMovingState.ON_GROUND);
    }

    public bool IsGrabbed()
    {
        return m_eObjectMovingState == ObjectMovingState.GRABBED;
    }

    public bool IsGrabbedBy(Character oCharacterGrabbing)
    {
        return IsGrabbed() && m_oCharacterGrabbing == oCharacterGrabbing;
    }

    public bool CanBeGrabbed()
    {
        // Only objects lying on the ground or kept in a storage can be picked up.
        return m_eObjectMovingState == ObjectMovingState.IN_STORAGE || m_eObjectMovingState == ObjectMovingState.ON_GROUND;
    }

    /// <summary>
    ///Reserve item to be taken
    /// </summary>
    /// <param name="iQuantity"></param>
    /// <returns>Return the number of object you actualy reserve</returns>
    public virtual int ReserveForTask(int iQuantity = 1)
    {
        Error.Assert(iQuantity > 0);
        // The request is clamped to the units still free. With the default maximum of 1, a request
        // for 3 on an unreserved object reserves 1; if the object is already reserved, it reserves
        // 0, but the inventory call and the callback still run.
        int iNumObjectReserve = Mathf.Min(iQuantity, MaxReserveForTask() - m_iQuantityReserved);

        m_iQuantityReserved += iNumObjectReserve;
        if (Inventory.m_sInventory != null)
        {
            Inventory.m_sInventory.ReserveResources(new CraftList(GetObjectOnMapType(), iNumObjectReserve));
        }

        if (m_oCallbackOnReserved != null)
        {
            m_oCallbackOnReserved(this);
        }

        // A reserved ground object leaves the auto-store queue so that it is not stored while a
        // task is claiming it.
        if( m_eObjectMovingState == ObjectMovingState.ON_GROUND)
        {
            m_sObjectOnMapNeedToBeStore.Remove(this);
        }

        Error.Assert(m_iQuantityReserved <= MaxReserveForTask());

        return iNumObjectReserve;
    }

    public virtual void ReleaseForTask(int iQuantity = 1)
    {
        // Not clamped: callers must release at most what they reserved. The inventory is released
        // by the amount requested.
        m_iQuantityReserved -= iQuantity;
        Error.Assert(m_iQuantityReserved >= 0);
        // Only a ground object that is fully released goes back to auto-store.
        if (m_iQuantityReserved == 0 && m_eObjectMovingState == ObjectMovingState.ON_GROUND)
        {
            if( m_bAutoStore && isActiveAndEnabled)
            {
                m_sObjectOnMapNeedToBeStore.Enqueue(this);  //We get back to auto store mode
            }
        }

        if (Inventory.m_sInventory != null)
        {
            Inventory.m_sInventory.ReleaseReserveResources(new CraftList(GetObjectOnMapType(), iQuantity));
        }
    }

    public virtual bool IsReserveForTask()
    {
        return m_iQuantityReserved > 0;
    }

    public virtual bool IsFullyReserveForTask()
    {
        Error.Assert(m_iQuantityReserved <= MaxReserveForTask());

        // A blocked object counts as fully reserved, whatever its count, so no task picks it.
        return m_iQuantityReserved == MaxReserveForTask() || m_bBlocked;
    }

    public bool CanBeReserved()
    {
        return !IsFullyReserveForTask();
    }

    /// <summary>
    /// How many objet could be Reserved
    /// </summary>
    /// <returns></returns>
    public int QuantityAvailableToBeReserved()
    {
        return MaxReserveForTask() - m_iQuantityReserved;
    }

    public int QuantityReserved()
    {
        return m_iQuantityReserved;
    }

    public bool CanBeStore()
    {
        // Storable only when the object is on the ground and no task has claimed any unit of it.
        return !IsReserveForTask() && m_eObjectMovingState == ObjectMovingState.ON_GROUND;
    }

    public bool CanBeMergeOnGround()
    {
        // Grabbed, on-table and move-plate objects can pass too; the only things checked are
        // reservations, storage and being equipped.
        return !IsReserveForTask() && !IsInStorage() && !IsEquiped();
    }

    public virtual int MaxReserveForTask()
    {
        // One unit per object by default. Subclasses can return more so that several tasks can
        // share one object.
        return 1;
    }

    public virtual bool IsEquiped()
    {
        return m_eObjectMovingState == ObjectMovingState.EQUIPED;
    }

    public void SetEquiped(Character oCharacter)
    {
        m_oCharacterEquiped = oCharacter;
        SetState(ObjectMovingState.EQUIPED);
    }

    public bool CanBeEquiped()
    {
        // At least one unit must be free, because entering EQUIPED reserves one.
        return QuantityAvailableToBeReserved() >= 1.0f && (m_eObjectMovingState == ObjectMovingState.ON_GROUND || m_eObjectMovingState == ObjectMovingState.IN_STORAGE);
    }

    public virtual void CharacterReleaseEquipe()
    {
        SetState(ObjectMovingState.ON_GROUND);
    }

    /// <summary>
    /// Set Object in Storage state
    /// </summary>
    /// <param name="oStorage"></param>
    public virtual void AddStorage(ObjectOnMapFuncStorage oStorage)
    {
        m_oStorage = oStorage;
        SetState(ObjectMovingState.IN_STORAGE);
    }

    public virtual void RemoveFromStorage()
    {
        SetState(ObjectMovingState.ON_GROUND);
    }

    public bool IsInStorage()
    {
        return m_eObjectMovingState == ObjectMovingState.IN_STORAGE;
    }

    public bool IsInClosedStorage()
    {
        // m_oStorage is always set while in IN_STORAGE, so it is only read after IsInStorage()
        // passes.
        return IsInStorage() && m_oStorage.m_bClosedStorage;
    }

    public bool IsInStorage(ObjectOnMapFuncStorage oStorage)
    {
        // Compares the reference only. Since m_oStorage is null outside storage, passing null
        // returns true for an object that is not stored.
        return m_oStorage == oStorage;
    }

    public bool IsOntheTable()
    {
        return m_eObjectMovingState == ObjectMovingState.ON_TABLE;
    }

    public void RemoveFromTable()
    {
        SetState(ObjectMovingState.ON_GROUND);
    }

    public bool IsOnMovePlate()
    {
        return m_eObjectMovingState == ObjectMovingState.ON_PLAVE_MOVE;
    }

    public void RemoveOnMovePlate()
    {
        SetState(ObjectMovingState.ON_GROUND);
    }

    public void SetOnMovePlate()
    {
        SetState(ObjectMovingState.ON_PLAVE_MOVE);
    }

    public bool IsOnGround()
    {
        return m_eObjectMovingState == ObjectMovingState.ON_GROUND;
    }

    public override void AddOnMap()
    {
        base.AddOnMap();
        GridMap.m_sGridMap.AddObjectOnMapMovingQuadtree(this);
    }

    public override void RemoveOnMap()
    {
        base.RemoveOnMap();
        // The grid map may already be gone, so removal from the quadtree is skipped in that case.
        if(GridMap.m_sGridMap != null)
        {
            GridMap.m_sGridMap.RemoveObjectOnMapMovingQuadtree(this);
        }
    }

    /// <summary>
    /// Init position and update it in Quadtree
    /// </summary>
    /// <param name="vPosition"></param>
    public override void SetPosition(Vector3 vPosition)
    {
        // The object is taken out of the moving-object quadtree before its position changes and
        // put back afterwards, so the quadtree entry follows the new position.
        RemoveOnMap();
        IntVector2 oOldGridPosition = m_oGridPosition;
        base.SetPosition(vPosition);
        AddOnMap();

        // The grid is told about the move only when the cell changed, or on the first update since
        // OnEnable cleared m_bPosInit.
        if (!oOldGridPosition.Equals(m_oGridPosition) || !m_bPosInit)
        {
            m_bPosInit = true;
            GridMap.m_sGridMap.ObjectOnMapMove(this, oOldGridPosition, m_oGridPosition);
        }

        UpdateSprite();
    }

    public virtual void UpdateSprite()
    {
        foreach (ObjectOnMapFunc oObjectOnMapFunc in m_oObjectOnMapFuncList)
        {
            oObjectOnMapFunc.UpdateSprite();
        }
    }

    public override string GetExtraInfoDesc()
    {
        StringBuilder sbExtraInfo = new StringBuilder();
        sbExtraInfo.Append(base.GetExtraInfoDesc());

        if (m_bBlocked)
        {
            // Blocked objects add a red "inaccessible" line to their info text.
            sbExtraInfo.Append(MonoExt.GetRichTextColor(Color.red, ScriptLocalization.OBJECT_INACCESSIBLE));
        }
        return sbExtraInfo.ToString();
    }

    public void SetBlocked()
    {
        // Runs once per blocking. Unsubscribing before subscribing keeps OnMapChanged from being
        // registered twice on the topology-change event.
        if (!m_bBlocked)
        {
            m_bBlocked = true;

            m_oOnPathfindTopologieChange -= OnMapChanged;
            m_oOnPathfindTopologieChange += OnMapChanged;

            if (m_oCallbackOnBlocked != null)
            {
                m_oCallbackOnBlocked(this);
            }

            ObjectOnMapFuncInsideInventory oObjectOnMapFuncInside = GetComponent<ObjectOnMapFuncInsideInventory>();
            if (oObjectOnMapFuncInside != null)
            {
                oObjectOnMapFuncInside.enabled = false;
            }

            // All reservations are dropped, because tasks cannot reach the object.
            ReleaseForTask(m_iQuantityReserved);


            if (m_oExtraInfoChange != null)
            {
                m_oExtraInfoChange();
            }
        }
    }

    public void OnMapChanged()
    {
        // The first topology change after blocking clears the flag, turns the inventory func back
        // on and unsubscribes. The object can be blocked again later through SetBlocked.
        if (m_bBlocked)
        {
            m_bBlocked = false;

            ObjectOnMapFuncInsideInventory oObjectOnMapFuncInside = GetComponent<ObjectOnMapFuncInsideInventory>();
            if (oObjectOnMapFuncInside != null)
            {
                oObjectOnMapFuncInside.enabled = true;  //If Inventory object when on map, get the FuncInside
            }

            if (m_oExtraInfoChange != null)
            {
                m_oExtraInfoChange();
            }
            m_oOnPathfindTopologieChange -= OnMapChanged;
        }
    }
}
