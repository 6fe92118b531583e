/*
 * Runs a character's self-feeding routine as a state machine: choose food, walk to it, take a
 * portion, then eat it at a free chair or standing, one ration at a time. StartTask picks an
 * ordered food or defers to SetState, which looks up alternatives; each arrival from the path
 * mover comes back through CallbackArrived and advances the state. Portions are reserved on the
 * food object and handed back by ReleaseFood, and the object's disable and blocked callbacks stop
 * the task. State, quantities and object IDs are saved with AddData, restored with GetData then
 * ResolveRef, and resumed with ResumeEndLoad.
 */
using System.Collections;
using Newtonsoft.Json.Linq;
using UnityEngine;

public abstract class TaskWatchSelfFeed : TaskWatchNeeds
{
    /// <summary>
    /// Each value also serves as the GoTo id, so an arrival callback can be matched to the state
    /// that started the walk.
    /// </summary>
    private enum State
    {
        STOP,
        GO_GRAB_FOOD,
        GRAB_FOOD,
        GO_CHAIR_FRONT_TABLE,
        EAT_TABLE,
        EAT_STANDING,
        FEED_SELF_END,
        EAT_SPECIAL_FOOD,
        DONE
    }

    private FollowPathMove m_oFollowPathMove;
    private ObjectOnMapFood m_oNextFoodToGrab;
    /// <summary>
    /// Units reserved on the current food that are still to be eaten; the eating loop takes one
    /// away per ration.
    /// </summary>
    protected int m_iQuantityNextFoodToGrab;
    private State m_eState;
    protected int m_iQuantityWantToEat;
    protected ObjectOnMapType m_oQuantityTypeToEat;
    private ObjectOnMapChair m_oFreeObjectOnMapChair;

    /// <summary>
    /// Game hours per ration; converted to in-game seconds for the eating timer and also used as
    /// the squash pulse argument.
    /// </summary>
    private const float F_NB_HOURTO_EAT_RATION = 0.1f;
    /// <summary>
    /// While true, OnFoodGrabDisableOrBlocked ignores callbacks, so a disable or block raised while
    /// the food's quantity is being cut does not stop the task.
    /// </summary>
    private bool m_bFoodInEat = false;
    /// <summary>
    /// Time left in the current ration; an overshoot carries into the next ration.
    /// </summary>
    private float m_fRationEatTimeLeft;

    public TaskWatchSelfFeed(Character oCharacter) : base(oCharacter)
    {
        m_oFollowPathMove = oCharacter.m_oCharacterMove;
        SetOrderTargetType(ActionTargetType.ON_FOOD);
    }

    public override void StartTask()
    {
        base.StartTask();
        m_oFreeObjectOnMapChair = null;
        m_fRationEatTimeLeft = DayNight.HourToInGameSecond(F_NB_HOURTO_EAT_RATION);
        m_iQuantityWantToEat = m_oCharacter.GetQuantityToEat();

        // With no hunger and no player order there is nothing to do, so the task ends at once.
        if(m_oCharacter.NeedToEat() == false && m_oActionInfo == null)
        {
            SetState(State.DONE);
        }
        else
        {
            initPath(m_oFollowPathMove, new FollowPathMove.CallbackArrived(CallbackArrived), new PathfindingMove.CantReachEndPointCallBack(DefaultCantReach));

            // An ordered food target is used directly when this character can eat it and it is not
            // fully reserved; otherwise SetState searches for food.
            if(m_oActionInfo != null && m_oActionInfo.m_oActionTarget.m_oObjectOnMap != null)
            {
                ObjectOnMapFood oActionInfoFood = m_oActionInfo.m_oActionTarget.m_oObjectOnMap as ObjectOnMapFood;

                if(m_oCharacter.IsSpecialFood(oActionInfoFood))
                {
                    // Special food is eaten as a single unit whatever the character's appetite.
                    m_iQuantityWantToEat = 1;
                }

                if(oActionInfoFood != null && m_oCharacter.CanEat(oActionInfoFood) == true && oActionInfoFood.IsFullyReserveForTask() == false)
                {
                    PrepareFoodToGrab(oActionInfoFood);
                }
            }

            SetState(State.GO_GRAB_FOOD);
        }
    }

    protected void PrepareFoodToGrab(ObjectOnMapFood oObjectOnMapFood)
    {
        // Reserves as much as is wanted, capped by what is free: wanting 3 with 2 reservable
        // reserves 2. With nothing wanted, nothing is reserved and the target stays unchanged.
        if(m_iQuantityWantToEat > 0f)
        {
            m_iQuantityNextFoodToGrab = Mathf.Min(m_iQuantityWantToEat, oObjectOnMapFood.QuantityAvailableToBeReserved());
            m_oQuantityTypeToEat = oObjectOnMapFood.m_eObjectType;
            oObjectOnMapFood.ReserveForTask(m_iQuantityNextFoodToGrab);
            m_oNextFoodToGrab = oObjectOnMapFood;
        }
    }

    public void CallbackArrived(int iGoToId)
    {
        // The id passed to GoTo is the state cast to int; an arrival for a state that has since
        // changed is ignored.
        State eState = (State)iGoToId;

        if(eState == m_eState)
        {
            switch(m_eState)
            {
                case State.GO_GRAB_FOOD:
                    SetState(State.GRAB_FOOD);
                    break;
                case State.GO_CHAIR_FRONT_TABLE:
                    SetState(State.EAT_TABLE);
                    break;
            }
        }
    }

    private void SetState(State eState)
    {
        m_eState = eState;
        switch(m_eState)
        {
            case State.GO_GRAB_FOOD:
                // With no food prepared, food types are tried in decreasing priority and the first
                // type that yields food wins.
                if(m_oNextFoodToGrab == null)
                {
                    foreach(ObjectOnMapType eQuantityTypeAlternate in m_oCharacter.GetFoodAlternativeType_PriorityDecreaseOrder())
                    {
                        m_oNextFoodToGrab = GetFoodToGrab(eQuantityTypeAlternate);

                        if(m_oNextFoodToGrab != null)
                        {
                            m_oQuantityTypeToEat = eQuantityTypeAlternate;
                            break;
                        }
                    }
                }

                if(m_oNextFoodToGrab == null)
                {
                    // No food of any acceptable type could be found, so the task ends.
                    StopTask();
                }
                else
                {
                    // Hooks the food so the task stops if it disappears or is blocked on the way.
                    m_oNextFoodToGrab.m_oCallbackOnDisable += OnFoodGrabDisableOrBlocked;
                    m_oNextFoodToGrab.m_oCallbackOnBlocked += OnFoodGrabDisableOrBlocked;
                    GoTo(m_oNextFoodToGrab.transform.position, (int)m_eState);
                }
                break;

            case State.GRAB_FOOD:
                CraftList oCraftList = new CraftList();
                oCraftList.Add(m_oQuantityTypeToEat, m_iQuantityNextFoodToGrab);
                // Splits the reserved portion off the source food into a separate moving object,
                // which then becomes the target.
                ObjectOnMapMoving oMoving = oCraftList.TakeFrom(m_oNextFoodToGrab, m_iQuantityNextFoodToGrab);
                // Unhooks the source food, hands back its reservation and clears the target,
                // before the new portion takes its place.
                ReleaseFood();
                m_oNextFoodToGrab = oMoving as ObjectOnMapFood;
                m_oNextFoodToGrab.m_oCallbackOnDisable += OnFoodGrabDisableOrBlocked;
                m_oNextFoodToGrab.m_oCallbackOnBlocked += OnFoodGrabDisableOrBlocked;
                // The portion is reserved again so the eating loop can release it one unit at a
                // time.
                m_oNextFoodToGrab.ReserveForTask(m_iQuantityNextFoodToGrab);
                m_oCharacter.GrabObject(m_oNextFoodToGrab);
                if(m_oCharacter.IsSpecialFood(m_oNextFoodToGrab))
                {
                    SetState(State.EAT_SPECIAL_FOOD);
                }
                else
                {
                    // Normal food is eaten at the nearest free chair by a table; with no chair the
                    // character eats standing.
                    m_oFreeObjectOnMapChair = FindNearestAvailableChairNearTable();
                    if(m_oFreeObjectOnMapChair != null)
                    {
                        SetState(State.GO_CHAIR_FRONT_TABLE);
                    }
                    else
                    {
                        SetState(State.EAT_STANDING);
                    }
                }
                break;
            case State.GO_CHAIR_FRONT_TABLE:
                GoTo(m_oFreeObjectOnMapChair.transform.position, (int)m_eState);
                break;
            case State.EAT_SPECIAL_FOOD:
                // Special food is eaten whole in one step, and its quantity is brought to zero
                // under the m_bFoodInEat guard.
                m_oCharacter.EatFood(m_oNextFoodToGrab.m_iQuantity, m_oNextFoodToGrab);
                FeedbackEatFood();
                m_bFoodInEat = true;
                m_oNextFoodToGrab.m_iQuantity -= m_oNextFoodToGrab.m_iQuantity;
                m_bFoodInEat = false;
                SetState(State.DONE);
                break;
            case State.EAT_TABLE:
                // The chair was chosen before the walk and may have been taken or turned since, so
                // it is checked again on arrival.
                m_oFreeObjectOnMapChair.UpdateIsFacingTable();
                if (!m_oFreeObjectOnMapChair.IsAvailabeToSit())
                {
                    // Falls back the same way as GRAB_FOOD: another chair if one exists, otherwise
                    // eating standing.
                    m_oFreeObjectOnMapChair = FindNearestAvailableChairNearTable();
                    if (m_oFreeObjectOnMapChair != null)
                    {
                        SetState(State.GO_CHAIR_FRONT_TABLE);
                    }
                    else
                    {
                        SetState(State.EAT_STANDING);
                    }
                }
                else
                {
                    EatAtTable();
                }
                break;
            case State.EAT_STANDING:
                m_oCharacter.m_oCharacterMoodManager.OnEvent(MoodEventType.MOOD_EAT_WITHOUT_TABLE);
                // The coroutine is given the current state and exits as soon as m_eState moves
                // away from it.
                m_oCharacter.StartCoroutine(Eating(m_eState));
                break;
            case State.FEED_SELF_END:
                SetState(State.DONE);
                break;
            case State.DONE:
                StopTask();
                break;
        }
    }

    private void EatAtTable()
    {
        // Seats the character and watches the chair, so the task stops if the chair is disabled
        // during the meal.
        m_oFreeObjectOnMapChair.CharacterToSitOnChair(m_oCharacter);
        m_oFreeObjectOnMapChair.m_oCallbackOnDisable += OnChairOrTableDisable;
        // The portion is moved from the character onto the plate spot of the chair's table.
        m_oNextFoodToGrab.transform.position = m_oFreeObjectOnMapChair.PlatePosition();
        m_oNextFoodToGrab.SetOnTable();
        m_oCharacter.StartCoroutine(Eating(m_eState));
    }

    /// <summary>
    /// Eats one unit per ration period until the reserved portion or the food runs out, or the
    /// state changes. With a 6-second ration and a timer ending at -0.2, the next ration gets 5.8
    /// seconds, so frame overshoot does not add up.
    /// </summary>
    private IEnumerator Eating(State eState)
    {
        while(m_iQuantityNextFoodToGrab > 0 && m_eState == eState && m_oNextFoodToGrab.m_iQuantity > 0)
        {
            while(m_fRationEatTimeLeft > 0 && m_eState == eState)
            {
                yield return true;
                m_fRationEatTimeLeft -= Time.deltaTime;
            }

            if(m_eState == eState)
            {
                int iStep = 1;
                // One unit is taken from the reservation, from the food object and from the
                // character's hunger together, so the three counts stay in step.
                m_iQuantityNextFoodToGrab -= iStep;
                m_oNextFoodToGrab.ReleaseForTask(iStep);

                m_bFoodInEat = true;
                m_oNextFoodToGrab.m_iQuantity -= iStep;
                m_bFoodInEat = false;

                m_oCharacter.EatFood(iStep, m_oNextFoodToGrab);

                FeedbackEatFood();
                // The food object may already be inactive, for example after its last unit is
                // eaten, so the squash pulse is only played on an active object.
                if (m_oNextFoodToGrab.gameObject.activeInHierarchy)
                {
                    m_oNextFoodToGrab.SqueeshPulse(F_NB_HOURTO_EAT_RATION);
                }
            }

            m_fRationEatTimeLeft += DayNight.HourToInGameSecond(F_NB_HOURTO_EAT_RATION);

            yield return null;

            m_fRationEatTimeLeft -= Time.deltaTime;
        }

        // Ends the task only if nothing else changed the state, such as an interrupt that set
        // STOP.
        if(m_eState == eState)
        {
            SetState(State.DONE);
        }
    }

    private void FeedbackEatFood()
    {
        SoundManager.m_sSoundManager.PlayGameSound(SoundName.EAT_FOOD, m_oCharacter.transform.position);

        // The quantity placeholder is removed and the food type is filled with the food's title,
        // shown above the head with the food's sprite.
        TextFeedBack.m_sTextFeedBack.DisplayTextWithIcon(

          ScriptLocalization.GUI_FEED_BACK_FEED.Replace("[QUANTITY]", string.Empty).Replace("[FOODTYPE]", InfoManager.m_sInfoManager.GetTitle(m_oNextFoodToGrab)), 
          m_oCharacter.m_oCharacterDisplay.m_oHead.transform.position + TextFeedBack.F_DECAL_ABOVE_HEAD_2, 
          true,
          m_oNextFoodToGrab.GetComponentInChildren<tk2dSprite>(), 
          0.5f);
    }

    private void OnChairOrTableDisable(ObjectOnMap oObjectOnMap)
    {
        // Stopping only when still running keeps a task that already ended from stopping a second
        // time.
        if(IsTaskStoped() == false)
        {
            StopTask();
        }
    }
    private void OnFoodGrabDisableOrBlocked(ObjectOnMap oObjectOnMap)
    {
        if(IsTaskStoped() == false && m_bFoodInEat == false)
        {
            StopTask();
        }
    }

    private void ReleaseFood()
    {
        // Callbacks are always unhooked and the field cleared; reservation, grab and table cleanup
        // happen only while the object is still active.
        if(m_oNextFoodToGrab != null)
        {
            m_oNextFoodToGrab.m_oCallbackOnDisable -= OnFoodGrabDisableOrBlocked;
            m_oNextFoodToGrab.m_oCallbackOnBlocked -= OnFoodGrabDisableOrBlocked;

            if (m_oNextFoodToGrab.gameObject.activeInHierarchy)
            {
                m_oNextFoodToGrab.ReleaseForTask(m_iQuantityNextFoodToGrab);
                if(m_oNextFoodToGrab.IsGrabbed())
                {
                    m_oCharacter.ReleaseGrabbedObject(m_oNextFoodToGrab);
                }
                if(m_oNextFoodToGrab.IsOntheTable())
                {
                    m_oNextFoodToGrab.RemoveFromTable();
                }   
            }
            m_oNextFoodToGrab = null;
        }
    }

    public override bool IsTaskStoped()
    {
        // STOP comes from an interrupt and DONE from normal completion; both count as stopped.
        return m_eState == State.DONE || m_eState == State.STOP;
    }

    public override void AddData(JObject oData)
    {
        base.AddData(oData);

        oData["eState"] = JToken.FromObject(m_eState);
        oData["iQuantityWantToEat"] = JToken.FromObject(m_iQuantityWantToEat);
        oData["oQuantityTypeToEat"] = JToken.FromObject(m_oQuantityTypeToEat);
        oData["iQuantityNextFoodToGrab"] = JToken.FromObject(m_iQuantityNextFoodToGrab);
        oData["fRationEatTimeLeft"] = JToken.FromObject(m_fRationEatTimeLeft);

        // Object references are saved by unique ID, with "_null_" standing for no object.
        if(m_oFreeObjectOnMapChair != null)
        {
            oData["oFreeObjectOnMapChair"] = m_oFreeObjectOnMapChair.m_sUniqueID;
        }
        else
        {
            oData["oFreeObjectOnMapChair"] = "_null_";
        }
        if(m_oNextFoodToGrab != null)
        {
            oData["oNextFoodToGrab"] = m_oNextFoodToGrab.m_sUniqueID;
        }
        else
        {
            oData["oNextFoodToGrab"] = "_null_";
        }
    }
    public override void GetData(JObject oData)
    {
        base.GetData(oData);

        oData.GetDataVerif("eState", ref m_eState);
        oData.GetDataVerif("iQuantityWantToEat", ref m_iQuantityWantToEat);
        oData.GetDataVerif("oQuantityTypeToEat", ref m_oQuantityTypeToEat);
        oData.GetDataVerif("iQuantityNextFoodToGrab", ref m_iQuantityNextFoodToGrab);
        oData.GetDataVerif("fRationEatTimeLeft", ref m_fRationEatTimeLeft);
        // Only raw tokens are read here; ResolveRef turns them into objects under the same keys,
        // so it has to run after GetData.
        ObjectOnMap.m_sObjectOnMapResolve.ReadRefTokenTemp(this, oData, "oFreeObjectOnMapChair");
        ObjectOnMap.m_sObjectOnMapResolve.ReadRefTokenTemp(this, oData, "oNextFoodToGrab");
    }
    public override void ResolveRef()
    {
        base.ResolveRef();
        ObjectOnMap.m_sObjectOnMapResolve.ResolveOnObject<ObjectOnMapChair>(this, "oFreeObjectOnMapChair", ref m_oFreeObjectOnMapChair);
        ObjectOnMap.m_sObjectOnMapResolve.ResolveOnObject<ObjectOnMapFood>(this, "oNextFoodToGrab", ref m_oNextFoodToGrab);
    }

    public override void OnTaskInterrupt()
    {
        base.OnTaskInterrupt();

        // The path is stopped and the state set to STOP before cleanup, so arrival callbacks and
        // eating coroutines see the change and do nothing more.
        StopPath(m_oFollowPathMove, new FollowPathMove.CallbackArrived(CallbackArrived), new PathfindingMove.CantReachEndPointCallBack(DefaultCantReach));

        m_eState = State.STOP;

        if(m_oFreeObjectOnMapChair != null)
        {
            m_oFreeObjectOnMapChair.m_oCallbackOnDisable -= OnChairOrTableDisable;

            // The chair reference is cleared only when the character was actually seated on it.
            if (m_oFreeObjectOnMapChair.IsSiting(m_oCharacter))
            {
                m_oFreeObjectOnMapChair.CharacterLeaveChair(m_oCharacter);
                m_oFreeObjectOnMapChair = null;
            }
        }

        ReleaseFood();
    }

    public override bool IsTaskActive()
    {
        // Active while the character is hungry and food is available, or while an order targets an
        // object.
        return base.IsTaskActive() && (m_oCharacter.NeedToEat() && EnoughFood() || m_oActionInfo != null && m_oActionInfo.m_oActionTarget.m_oObjectOnMap != null);
    }

    public override void ResumeEndLoad()
    {
        base.ResumeEndLoad();

        initPath(m_oFollowPathMove, new FollowPathMove.CallbackArrived(CallbackArrived), new PathfindingMove.CantReachEndPointCallBack(DefaultCantReach));
   
        if(m_oNextFoodToGrab != null)
        {
            // Reservations are made again on load; this resets the reserved count to the smaller
            // of appetite and available food, and hooks the callbacks.
            PrepareFoodToGrab(m_oNextFoodToGrab);
            m_oNextFoodToGrab.m_oCallbackOnDisable += OnFoodGrabDisableOrBlocked;
            m_oNextFoodToGrab.m_oCallbackOnBlocked += OnFoodGrabDisableOrBlocked;
        }

        switch(m_eState)
        {
            case State.STOP:
                break;
            case State.GO_GRAB_FOOD:
                // The walk is restarted with GoTo rather than SetState, which would hook the
                // food's callbacks a second time.
                GoTo(m_oNextFoodToGrab.transform.position, (int)m_eState);
                break;
            case State.GO_CHAIR_FRONT_TABLE:
                // Re-entering this state starts the walk to the saved chair again.
                SetState(State.GO_CHAIR_FRONT_TABLE);
                break;
            case State.EAT_TABLE:
                EatAtTable();   
                break;
            case State.EAT_STANDING:
                m_oCharacter.StartCoroutine(Eating(m_eState));
                break;
            // Other states, such as GRAB_FOOD and DONE, resume without any action here.
            default:
                break;
        }
    }

    /// <summary>
    /// Returns null when no chair is free; callers then eat standing.
    /// </summary>
    public abstract ObjectOnMapChair FindNearestAvailableChairNearTable();
    public abstract bool EnoughFood();
    /// <summary>
    /// Returns null when no food of the given type can be grabbed, so the next alternative type is
    /// tried.
    /// </summary>
    public abstract ObjectOnMapFood GetFoodToGrab(ObjectOnMapType oQuantityTypeAlternate);
}
