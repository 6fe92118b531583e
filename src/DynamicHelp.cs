/*
 * Runs a set of timed tutorial hints. Awake registers each hint object in a static list with its
 * delays and flags. Once the map is loaded, the CheckHelp coroutine tests one hint per tick in
 * round-robin order. When a hint in NOT_DONE or NOT_DONE_REPEAT reports a need, SetHelpState moves
 * it through a chain of coroutines: wait the delay, re-check the need, raise the alert, then poll
 * until the need passes and either finish or rearm. Each hint subclass supplies only its need test
 * and the alert it raises, and loading restarts every hint at its saved state.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
using Newtonsoft.Json.Linq;

public class DynamicHelp : MonoBehaviour, ISaveLoad
{
    /// <summary>
    /// Static, so every DynamicHelp shares it. Awake clears and refills it, and GetData loads into
    /// it. Its order is the round-robin order CheckHelp follows.
    /// </summary>
    static List<Help> m_oHelpList = new List<Help>();

    /// <summary>
    /// Set in Awake and cleared in OnDestroy; hints reach the message anchor and the food flag
    /// through it.
    /// </summary>
    public static DynamicHelp m_sDynamicHelp;

    /// <summary>
    /// Interval between need re-checks while a hint sits in WAITING_HELP_NOT_NEEDED. It is counted
    /// by WaitForSeconds, so it is in scaled seconds.
    /// </summary>
    private float F_HELP_RE_CHECK_DELTA_TIME = 2f;

    /// <summary>
    /// Serves as the food-went-bad hint's need. Awake resets it to false, and nothing in this class
    /// sets it to true.
    /// </summary>
    public bool m_bFoodPerished;

    /// <summary>
    /// Parent transform for the message box that the message-position hint creates.
    /// </summary>
    public GameObject m_oMessageBoxAnchor;

    /// <summary>
    /// Lifecycle of one hint. CheckHelp only starts hints in the two NOT_DONE states, and
    /// SetHelpState moves them through the rest.
    /// </summary>
    private enum HelpState
    {
        /// <summary>
        /// Never shown yet; START loads the first-time delay from this state.
        /// </summary>
        NOT_DONE = 0,
        /// <summary>
        /// A repeating hint that has been rearmed; START loads the second-time delay from this
        /// state.
        /// </summary>
        NOT_DONE_REPEAT = 1,
        START = 2,
        /// <summary>
        /// Counting down m_fTimeLeftBeforeHelp before the need is checked again.
        /// </summary>
        DECAL_TIME = 3,
        DO_HELP = 4,
        /// <summary>
        /// Alert has been shown; the need is polled until it passes.
        /// </summary>
        WAITING_HELP_NOT_NEEDED = 5,
        /// <summary>
        /// Final state. Only ResetHelp or loading a save moves a hint out of it.
        /// </summary>
        DONE = 6
    }

    /// <summary>
    /// Base for one hint: fields hold its timing settings and runtime state, and subclasses
    /// override CheckHelpNeed and DoHelp. The base need is always false, so a hint that does not
    /// override it never leaves NOT_DONE.
    /// </summary>
    abstract class Help : ISaveLoad
    {
        /// <summary>
        /// Delay in seconds used when START follows NOT_DONE. DECAL_TIME counts it down in real
        /// time.
        /// </summary>
        public float m_fTimeBeforHelpFirstTime;
        /// <summary>
        /// Delay used when START follows NOT_DONE_REPEAT. Only repeating hints set it; the others
        /// keep 0.
        /// </summary>
        public float m_fTimeBeforHelpSecondTime;
        /// <summary>
        /// True makes the hint end in DONE after its alert; false rearms it to NOT_DONE_REPEAT.
        /// </summary>
        public bool m_bOneTime;
        /// <summary>
        /// Marks hints gated by the config manager's m_bHelpBegin switch. Hints with false run
        /// whatever that switch says.
        /// </summary>
        public bool m_bHelpBegin;
        public HelpState m_oHelpState;
        /// <summary>
        /// Remaining countdown. It is saved, so a reload in START or DECAL_TIME resumes from where
        /// it stopped.
        /// </summary>
        public float m_fTimeLeftBeforeHelp;

        protected Help()
        {
        }

        /// <summary>
        /// Writes only the runtime state plus the one-time and gating flags. The two delay settings
        /// are not part of the saved data.
        /// </summary>
        public virtual void AddData(JObject oData)
        {
            oData["m_bOneTime"] = JToken.FromObject(this.m_bOneTime);
            oData["m_bHelpBegin"] = JToken.FromObject(this.m_bHelpBegin);
            oData["HelpState"] = JToken.FromObject(this.m_oHelpState);
            oData["fTimeLeftBeforeHelp"] = JToken.FromObject(this.m_fTimeLeftBeforeHelp);
        }

        public virtual void GetData(JObject oData)
        {
            oData.GetDataVerif("m_bOneTime", ref this.m_bOneTime);
            oData.GetDataVerif("m_bHelpBegin", ref this.m_bHelpBegin);
            oData.GetDataVerif("HelpState", ref this.m_oHelpState);
            oData.GetDataVerif("fTimeLeftBeforeHelp", ref this.m_fTimeLeftBeforeHelp);
        }

        public virtual bool CheckHelpNeed()
        {
            return false;
        }

        public virtual void DoHelp()
        {
        }

        /// <summary>
        /// True when any active monster watches the given task group; false when there are no
        /// active monsters.
        /// </summary>
        public bool TaskGroupActivate(TaskManager.TaskGroupType eTaskGroup)
        {
            foreach (Monster oMonster in Monster.m_sMonsterActiveList)
            {
                if (oMonster.m_oCharacterVital.m_oWatchedTaskEnable.Contains(eTaskGroup))
                {
                    return true;
                }
            }
            return false;
        }
    }

    /// <summary>
    /// Hint that is needed while no object of one map type exists yet.
    /// </summary>
    abstract class HelpBuildSomething : Help
    {
        /// <summary>
        /// Saved and loaded, but the need and alert tests read GetObjectOnMapType instead of this
        /// field.
        /// </summary>
        public ObjectOnMapType m_oObjectOnMapType;

        public abstract ObjectOnMapType GetObjectOnMapType();

        /// <summary>
        /// Needed when the map index has no entry for the type or an empty list, e.g. before the
        /// first object of that type is placed.
        /// </summary>
        public override bool CheckHelpNeed()
        {
            return (!ObjectOnMap.m_oObjectOnMapListByType.ContainsKey(GetObjectOnMapType())
                || ObjectOnMap.m_oObjectOnMapListByType[GetObjectOnMapType()].Count == 0);
        }

        public override void AddData(JObject oData)
        {
            base.AddData(oData);
            oData["m_oObjectOnMapType"] = JToken.FromObject(this.m_oObjectOnMapType);
        }

        public override void GetData(JObject oData)
        {
            base.GetData(oData);
            oData.GetDataVerif("m_oObjectOnMapType", ref this.m_oObjectOnMapType);
        }
    }

    /// <summary>
    /// Asks for a DOOR_VICTIM door while none is on the map.
    /// </summary>
    sealed class HelpRedDoor : HelpBuildSomething
    {
        public override ObjectOnMapType GetObjectOnMapType()
        {
            return ObjectOnMapType.DOOR_VICTIM;
        }

        public override void DoHelp()
        {
            // Re-checks after the delay, since a door may have been built during the countdown.
            if (ObjectOnMap.m_oObjectOnMapListByType[GetObjectOnMapType()].Count == 0)
            {
                GameUserAlert.m_sInstance.BuildRedDoor();
            }
        }
    }

    sealed class HelpBuildPress : HelpBuildSomething
    {
        /// <summary>
        /// Needed only when at least one room exists and no press desk is placed yet.
        /// </summary>
        public override bool CheckHelpNeed()
        {
            return RoomManager.m_sRoomManager.m_oRoomList.Count > 0 && base.CheckHelpNeed();
        }

        public override ObjectOnMapType GetObjectOnMapType()
        {
            return ObjectOnMapType.PRESS_DESK;
        }

        public override void DoHelp()
        {
            // Repeats the base test because a desk may have been built during the countdown.
            if (!ObjectOnMap.m_oObjectOnMapListByType.ContainsKey(GetObjectOnMapType())
                || ObjectOnMap.m_oObjectOnMapListByType[GetObjectOnMapType()].Count == 0)
            {
                GameUserAlert.m_sInstance.BuildWritingDesk();
            }
        }
    }

    sealed class HelpBuildBench : HelpBuildSomething
    {
        /// <summary>
        /// Same room precondition as the press desk hint, applied to the basic bench.
        /// </summary>
        public override bool CheckHelpNeed()
        {
            return RoomManager.m_sRoomManager.m_oRoomList.Count > 0 && base.CheckHelpNeed();
        }

        public override ObjectOnMapType GetObjectOnMapType()
        {
            return ObjectOnMapType.BENCH_BASIC;
        }

        public override void DoHelp()
        {
            if (!ObjectOnMap.m_oObjectOnMapListByType.ContainsKey(GetObjectOnMapType())
                || ObjectOnMap.m_oObjectOnMapListByType[GetObjectOnMapType()].Count == 0)
            {
                GameUserAlert.m_sInstance.AlertBasicBench();
            }
        }
    }

    sealed class HelpBuildRoom : Help
    {
        /// <summary>
        /// Needed when the inventory holds any usable normal or evil wood.
        /// </summary>
        public override bool CheckHelpNeed()
        {
            return Inventory.m_sInventory.GetNbObjectOnMapAvailableToUseInInventory(ObjectOnMapType.WOOD_NORMAL) > 0 || 
                Inventory.m_sInventory.GetNbObjectOnMapAvailableToUseInInventory(ObjectOnMapType.WOOD_EVIL) > 0;
        }

        public override void DoHelp()
        {
            // Extra coffin tips appear only when no monster watches the FIRST_TYPE task group.
            bool bShowMoreCoffin = (!TaskGroupActivate(TaskManager.TaskGroupType.FIRST_TYPE));
            bool bWantRoom = false, bWantDoor = false, bwantWall = false;

            // Each flag names one missing piece: no room, no wall, or no front door.
            bWantRoom = RoomManager.m_sRoomManager.m_oRoomList.Count == 0;
            bwantWall = ObjectOnMapWall.m_iNbWall == 0;
            bWantDoor = ObjectOnMapDoor.m_oFrontDoor == null;

            // Alerts only if at least one piece is still missing, so a player who built everything
            // during the delay sees nothing.
            if (bWantRoom || bWantDoor || bwantWall)
            {
                GameUserAlert.m_sInstance.AlertBuildRoom(bWantRoom, bWantDoor, bwantWall, bShowMoreCoffin);
            }
        }
    }

    /// <summary>
    /// Same wood test as HelpBuildRoom, but the alert always asks for every piece. Awake arms it
    /// only in demo mode.
    /// </summary>
    sealed class HelpBuildNewRoom : Help
    {
        public override bool CheckHelpNeed()
        {
            return Inventory.m_sInventory.GetNbObjectOnMapAvailableToUseInInventory(ObjectOnMapType.WOOD_NORMAL) > 0 ||
                Inventory.m_sInventory.GetNbObjectOnMapAvailableToUseInInventory(ObjectOnMapType.WOOD_EVIL) > 0;
        }

        public override void DoHelp()
        {
            GameUserAlert.m_sInstance.AlertBuildRoom(true, true, true, true);
        }
    }

    sealed class HelpCraftLetter : Help
    {
        /// <summary>
        /// Needed once the first press desk in the map index has finished building.
        /// </summary>
        public override bool CheckHelpNeed()
        {
            return (ObjectOnMap.m_oObjectOnMapListByType.ContainsKey(ObjectOnMapType.PRESS_DESK)
                && ObjectOnMap.m_oObjectOnMapListByType[ObjectOnMapType.PRESS_DESK].Count > 0
                && (ObjectOnMap.m_oObjectOnMapListByType[ObjectOnMapType.PRESS_DESK][0] as ObjectOnMapBuild).IsBuildFinish());
        }

        public override void DoHelp()
        {
            // Extra coffin tips appear only when no monster watches the COMMUNICATION task group.
            bool bShowMoreCoffin = (!TaskGroupActivate(TaskManager.TaskGroupType.COMMUNICATION));   
            // The mail part of the alert is dropped once a letter exists on the map or any press
            // desk has recipes queued.
            bool bAlertMail = true;
            if (ObjectOnMap.m_oObjectOnMapListByType.ContainsKey(ObjectOnMapType.LETTER)
                && ObjectOnMap.m_oObjectOnMapListByType[ObjectOnMapType.LETTER].Count > 0)
            {
                bAlertMail = false;
            }

            if (bAlertMail)
            {
                List<ObjectOnMap> oObjectOnMapPressDeskList = ObjectOnMap.m_oObjectOnMapListByType[ObjectOnMapType.PRESS_DESK];
                // Stops at the first desk with a non-empty craft queue.
                foreach (ObjectOnMap oObjectOnMap in oObjectOnMapPressDeskList)
                {
                    if ((oObjectOnMap as ObjectOnMapPressDesk).m_oReceipeQueueToCraft.Count > 0)
                    {
                        bAlertMail = false;
                        break;
                    }
                }
            }

            GameUserAlert.m_sInstance.CraftLetter(bShowMoreCoffin, bAlertMail);
        }
    }

    sealed class HelphMonsterTaskManagerChopWood : Help
    {
        public override bool CheckHelpNeed()
        {
            // Needed while no active monster watches the cutting-wood task group. DoHelp tests
            // again because the delay may have changed that.
            return (!TaskGroupActivate(TaskManager.TaskGroupType.CUTTING_WOOD));
        }

        public override void DoHelp()
        {
            if (!TaskGroupActivate(TaskManager.TaskGroupType.CUTTING_WOOD))
            {
                GameUserAlert.m_sInstance.ActivateTaskManagerChopWood();
            }
        }
    }

    sealed class HelphGatherRessources : Help
    {
        /// <summary>
        /// Always needed. After its alert it stays in WAITING_HELP_NOT_NEEDED, polling; CheckHelp
        /// skips that state, so the hint never shows again.
        /// </summary>
        public override bool CheckHelpNeed()
        {
            return true;
        }

        public override void DoHelp()
        {
            GameUserAlert.m_sInstance.NeedGatherResources();
        }
    }

    /// <summary>
    /// Base for hints needed when any active monster passes the IsLow test; false when there are no
    /// active monsters.
    /// </summary>
    abstract class HelphMonsterLowOnSomething : Help
    {
        public abstract bool IsLow(Monster oMonster);

        public override bool CheckHelpNeed()
        {
            foreach (Monster oMonster in Monster.m_sMonsterActiveList)
            {
                if(IsLow(oMonster))
                {
                    return true;
                }
            }
            return false;
        }
    }

    sealed class HelphMonsterLowOnSleep : HelphMonsterLowOnSomething
    {
        public override bool IsLow(Monster oMonster)
        {
            // Low when the monster's remaining day-sleep need is zero or below.
            return oMonster.m_oCharacterVital.m_fNeedDaySleep <= 0;
        }

        public override void DoHelp()
        {
            GameUserAlert.m_sInstance.NeedSleep();
        }
    }

    sealed class HelphMonsterLowOnHungry : HelphMonsterLowOnSomething
    {
        public override bool IsLow(Monster oMonster)
        {
            // Low when the monster's food days left are zero or below.
            return oMonster.m_oCharacterVital.m_fTotalFoodDayLeft <= 0;
        }

        public override void DoHelp()
        {
            GameUserAlert.m_sInstance.NeedFood();
        }
    }

    /// <summary>
    /// Queues controlled characters as they enter near death, then raises one alert per queued
    /// character.
    /// </summary>
    sealed class HelphMonsterNearDeath : Help
    {
        /// <summary>
        /// Filled by the global near-death event; emptied by DoHelp, or one character at a time by
        /// death.
        /// </summary>
        public List<Character> m_oCharacterEnteringNearDeath = new List<Character>();

        /// <summary>
        /// Subscribes to the static character events, so this instance hears every character's
        /// near-death and death.
        /// </summary>
        public HelphMonsterNearDeath()
        {
            Character.m_oGlobalCallEnterNearDeath += OnEnterNearDeath;
            Character.m_sSomeOneDie += OnDie;
        }

        ~HelphMonsterNearDeath()
        {
            Character.m_oGlobalCallEnterNearDeath -= OnEnterNearDeath;
            Character.m_sSomeOneDie -= OnDie;
        }

        void OnDie(Character oCharacter)
        {
            // A character who dies before the alert is dropped, so no alert is raised for it.
            m_oCharacterEnteringNearDeath.Remove(oCharacter);
        }

        void OnEnterNearDeath(Character oCharacter)
        {
            // Characters not under player control are ignored.
            if (oCharacter.m_oCharaterAI.IsControlled())
            {
                m_oCharacterEnteringNearDeath.Add(oCharacter);
            }
        }

        public override bool CheckHelpNeed()
        {
            return m_oCharacterEnteringNearDeath.Count > 0;
        }

        public override void DoHelp()
        {
            // One alert per queued character. The queue is then cleared, so the need turns false
            // and the hint can rearm.
            foreach (Character oCharacter in m_oCharacterEnteringNearDeath)
            {
                GameUserAlert.m_sInstance.AlertNearDeath(oCharacter);
            }
            m_oCharacterEnteringNearDeath.Clear();
        }
    }

    sealed class HelphFoodWentBad : Help
    {
        public override bool CheckHelpNeed()
        {
            // Reads the shared flag on the singleton, so m_sDynamicHelp must be set.
            return DynamicHelp.m_sDynamicHelp.m_bFoodPerished;
        }

        public override void DoHelp()
        {
            GameUserAlert.m_sInstance.AlertFoodPeriching();
        }
    }


    sealed class HelphMarchand : Help
    {
        public override bool CheckHelpNeed()
        {
            // Needed once the map index has any entry for MARCHAND_ITEM. An empty list still
            // counts, since only the reference is tested.
            return ObjectOnMap.m_oObjectOnMapListByType.ContainsKey(ObjectOnMapType.MARCHAND_ITEM) &&
                ObjectOnMap.m_oObjectOnMapListByType[ObjectOnMapType.MARCHAND_ITEM] != null;
        }

        public override void DoHelp()
        {
            GameUserAlert.m_sInstance.AlertMarchand();
        }
    }

    sealed class HelphEvilTree : Help
    {
        public override bool CheckHelpNeed()
        {
            // Needed once the tree manager records an evil tree attack.
            return TreeManager.m_sTreeManager.m_bEvilTreeHasAttacked;
        }

        public override void DoHelp()
        {
            GameUserAlert.m_sInstance.AlertEvilTree();
        }
    }

    sealed class HelphHearseGiveFood : HelphMonsterLowOnSomething
    {
        public override bool IsLow(Monster oMonster)
        {
            // Low when the monster reports being very hungry.
            return oMonster.IsVeryHungry();
        }

        public override void DoHelp()
        {
            // Takes a pooled object from the manager and fills its craft list with a team food
            // ration of m_iFoodDayRefill, then announces the delivery.
            ObjectOnMapHearse oHearse = ObjectOnMapManager.m_sObjectOnMapManager.GetFreeGameObject(100).GetComponent<ObjectOnMapHearse>();
            oHearse.m_oCraftLit = FoodManager.m_sInstance.GetTeamFoodRation(FoodManager.m_sInstance.m_iFoodDayRefill, false);
            GameUserAlert.m_sInstance.SendExtraFood();
        }
    }

    sealed class HelphDisplayHelpIcon : Help
    {
        public override bool CheckHelpNeed()
        {
            return true;
        }

        public override void DoHelp()
        {
            GameUserAlert.m_sInstance.BasicHelp();
        }
    }

    sealed class HelphDisplayBasicControl : Help
    {
        public override bool CheckHelpNeed()
        {
            return true;
        }

        public override void DoHelp()
        {
            GameUserAlert.m_sInstance.BasicControl();
        }
    }

    sealed class HelphRank : Help
    {
        public override bool CheckHelpNeed()
        {
            // Needed once a next rank above zero is set.
            return RankManager.m_sInstance.m_iNextRank > 0;
        }

        public override void DoHelp()
        {
            GameUserAlert.m_sInstance.AlertRankHelp();
        }
    }

    /// <summary>
    /// Rearms every hint to NOT_DONE. Timers and running SetHelpState coroutines are left as they
    /// are, and a running coroutine overwrites the state when it advances.
    /// </summary>
    public void ResetHelp()
    {
        foreach(Help oHelp in m_oHelpList)
        {
            oHelp.m_oHelpState = HelpState.NOT_DONE;
        }
    }

    public virtual void AddData(JObject oData)
    {
        MonoExt.AddListData<Help>(oData, m_oHelpList, "Help");
    }

    public virtual void GetData(JObject oData)
    {
        // Loads the hint list saved under the same "Help" key that AddData writes.
        MonoExt.GetListData<Help>(oData, ref m_oHelpList, "Help", true);
        // Demo mode overrides the saved states: the press desk and build room hints are closed,
        // and the new-room hint is rearmed.
        foreach (Help oHelp in m_oHelpList)
        {
            if (oHelp is HelpBuildPress && SwitchVersion.m_sInstance.m_bInDemoMode)
            {
                oHelp.m_oHelpState = HelpState.DONE;
            }
            if (oHelp is HelpBuildRoom && SwitchVersion.m_sInstance.m_bInDemoMode)
            {
                oHelp.m_oHelpState = HelpState.DONE;
            }
            if (oHelp is HelpBuildNewRoom && SwitchVersion.m_sInstance.m_bInDemoMode)
            {
                oHelp.m_oHelpState = HelpState.NOT_DONE;
            }
            // Re-enters the saved state unchanged. A hint in START keeps its saved remaining time,
            // since neither delay branch matches. One in DECAL_TIME or WAITING_HELP_NOT_NEEDED
            // resumes its loop, and one in DO_HELP shows its alert again.
            StartCoroutine(SetHelpState(oHelp, oHelp.m_oHelpState));
        }
    }

    /// <summary>
    /// Registers every hint in a fixed order with its delays, one-time flag and gating. The list is
    /// cleared first because it is static and would otherwise keep hints from an earlier instance.
    /// </summary>
    void Awake()
    {
        DynamicHelp.m_sDynamicHelp = this;
        m_bFoodPerished = false;


        m_oHelpList.Clear();

        {
            HelphDisplayHelpIcon oHelp = new HelphDisplayHelpIcon();
            oHelp.m_bOneTime = true;
            // The hints up to HelphRank set m_bHelpBegin, so they run only while the config
            // manager enables beginning help. Delays are in seconds.
            oHelp.m_bHelpBegin = true;
            oHelp.m_fTimeBeforHelpFirstTime = 120f;
            m_oHelpList.Add(oHelp);
        }
        {
            HelphDisplayBasicControl oHelp = new HelphDisplayBasicControl();
            oHelp.m_bOneTime = true;
            oHelp.m_bHelpBegin = true;
            oHelp.m_fTimeBeforHelpFirstTime = 0.5f;
            m_oHelpList.Add(oHelp);
        }
        {
            HelphGatherRessources oHelp = new HelphGatherRessources();
            oHelp.m_bOneTime = true;
            oHelp.m_bHelpBegin = true;
            oHelp.m_fTimeBeforHelpFirstTime = 15f;
            m_oHelpList.Add(oHelp);
        }
        {
            HelphMonsterTaskManagerChopWood oHelp = new HelphMonsterTaskManagerChopWood();
            oHelp.m_bOneTime = true;
            oHelp.m_bHelpBegin = true;
            oHelp.m_fTimeBeforHelpFirstTime = 5f;
            m_oHelpList.Add(oHelp);
        }
        {
            HelpBuildRoom oHelp = new HelpBuildRoom();
            oHelp.m_bOneTime = true;
            oHelp.m_bHelpBegin = true;
            oHelp.m_fTimeBeforHelpFirstTime = 10f;
            m_oHelpList.Add(oHelp);
        }
        {
            HelpBuildNewRoom oHelp = new HelpBuildNewRoom();
            oHelp.m_bOneTime = true;
            oHelp.m_bHelpBegin = true;
            oHelp.m_fTimeBeforHelpFirstTime = 0f;
            // Active only in demo mode. Elsewhere it starts as DONE, and CheckHelp never picks it
            // up.
            if (SwitchVersion.m_sInstance.m_bInDemoMode)
            {
                oHelp.m_oHelpState = HelpState.NOT_DONE;
            }
            else
            {
                oHelp.m_oHelpState = HelpState.DONE;
            }
            
            m_oHelpList.Add(oHelp);
        }
        {
            HelphShowMessagePosition oHelp = new HelphShowMessagePosition();
            oHelp.m_bOneTime = true;
            oHelp.m_bHelpBegin = true;
            oHelp.m_fTimeBeforHelpFirstTime = 3f;
            m_oHelpList.Add(oHelp);
        }

        {
            HelphEvilTree oHelp = new HelphEvilTree();
            oHelp.m_bOneTime = true;
            oHelp.m_bHelpBegin = true;
            oHelp.m_fTimeBeforHelpFirstTime = 0f;
            m_oHelpList.Add(oHelp);
        }

        {
            HelpBuildPress oHelp = new HelpBuildPress();
            oHelp.m_bOneTime = true;
            oHelp.m_bHelpBegin = true;
            oHelp.m_fTimeBeforHelpFirstTime = 1f;
            m_oHelpList.Add(oHelp);
        }

        {
            HelpAdvert oHelp = new HelpAdvert();
            oHelp.m_bOneTime = true;
            oHelp.m_bHelpBegin = true;
            oHelp.m_fTimeBeforHelpFirstTime = 5f;
            m_oHelpList.Add(oHelp);
        }

        {
            HelpCraftLetter oHelp = new HelpCraftLetter();
            oHelp.m_bOneTime = true;
            oHelp.m_bHelpBegin = true;
            oHelp.m_fTimeBeforHelpFirstTime = 25f;
            if (SwitchVersion.m_sInstance.m_bInDemoMode)
            {
                // Demo mode waits longer before the letter hint.
                oHelp.m_fTimeBeforHelpFirstTime = 60f;
            }
            m_oHelpList.Add(oHelp);
        }
        {
            HelphRank oHelp = new HelphRank();
            oHelp.m_bOneTime = true;
            oHelp.m_bHelpBegin = true;
            oHelp.m_fTimeBeforHelpFirstTime = 0f;
            m_oHelpList.Add(oHelp);
        }
        {
            // Hints from here on leave m_bHelpBegin false, so they run whatever the config switch
            // says. The repeating ones also set a second delay that is used after each rearm.
            HelphMonsterLowOnSleep oHelp = new HelphMonsterLowOnSleep();
            oHelp.m_bOneTime = false;
            oHelp.m_fTimeBeforHelpFirstTime = 20f;
            oHelp.m_fTimeBeforHelpSecondTime = 20f;
            m_oHelpList.Add(oHelp);
        }
        {
            HelphMonsterLowOnHungry oHelp = new HelphMonsterLowOnHungry();
            oHelp.m_bOneTime = false;
            oHelp.m_fTimeBeforHelpFirstTime = 20f;
            oHelp.m_fTimeBeforHelpSecondTime = 20f;
            m_oHelpList.Add(oHelp);
        }
        {
            HelphMonsterNearDeath oHelp = new HelphMonsterNearDeath();
            oHelp.m_bOneTime = false;
            // Zero delays make the near-death alert fire as soon as this hint's turn in CheckHelp
            // comes.
            oHelp.m_fTimeBeforHelpFirstTime = 0f;
            oHelp.m_fTimeBeforHelpSecondTime = 0f;
            m_oHelpList.Add(oHelp);
        }
        {
            HelphFoodWentBad oHelp = new HelphFoodWentBad();
            oHelp.m_bOneTime = true;
            oHelp.m_fTimeBeforHelpFirstTime = 10f;
            m_oHelpList.Add(oHelp);
        }

        {
            HelphMarchand oHelp = new HelphMarchand();
            oHelp.m_bOneTime = true;
            oHelp.m_fTimeBeforHelpFirstTime = 2f;
            m_oHelpList.Add(oHelp);
        }

        {
            HelphHearseGiveFood oHelp = new HelphHearseGiveFood();
            oHelp.m_bOneTime = true;
            // The delay is one in-game hour, converted to seconds by DayNight.
            oHelp.m_fTimeBeforHelpFirstTime = DayNight.HourToInGameSecond(1);
            m_oHelpList.Add(oHelp);
        }
    }   

    void OnDestroy()
    {
        // Clears the singleton so later readers see null rather than a destroyed instance.
        DynamicHelp.m_sDynamicHelp = null;
    }

    void OnEnable()
    {
       
        StartCoroutine(CheckHelp());
    }

    /// <summary>
    /// Checks one hint per tick to spread out the need tests. With the 18 hints Awake registers,
    /// each is checked roughly every 1.8 seconds of scaled time.
    /// </summary>
    private IEnumerator CheckHelp()
    {
        int i = 0;
        // An empty list would make the modulo below divide by zero.
        Error.Assert(m_oHelpList.Count > 0);
        while (true)
        {

          
            // Until the map is loaded, the index stays put and only the wait runs.
            if (!MapManager.m_bIsMapLoaded)
            {
            }
            else
            {
                if(!m_oHelpList[i].m_bHelpBegin || Managers.m_oConfigManager.m_bHelpBegin)
                {
                    if (m_oHelpList[i].m_oHelpState == HelpState.NOT_DONE ||
                    m_oHelpList[i].m_oHelpState == HelpState.NOT_DONE_REPEAT)
                    {
                        if (m_oHelpList[i].CheckHelpNeed())
                        {
                            // The state becomes START as soon as that coroutine starts, so the
                            // hint is not picked again on the next round.
                            StartCoroutine(SetHelpState(m_oHelpList[i], HelpState.START));
                        }
                    }
                }
                ++i;
                // Wraps to 0 after the last hint, e.g. i = 17 becomes 18 % 18 = 0.
                i = i % m_oHelpList.Count;
            }
            yield return new WaitForSeconds(0.1f);
        }
    }

    /// <summary>
    /// Always needed. Its alert is a message box built here rather than through GameUserAlert.
    /// </summary>
    sealed class HelphShowMessagePosition : Help
    {
        public override bool CheckHelpNeed()
        {
            return true;
        }

        public override void DoHelp()
        {
            MessageBox oMessageBox = GUIProvider.m_sGUIProvider.GetGUIOnInterface(GUIProvider.GUIType.TEXTBOX).GetComponent<MessageBox>();
            // Passing false for worldPositionStays keeps the box's layout relative to the anchor
            // instead of its previous world position.
            oMessageBox.transform.SetParent(DynamicHelp.m_sDynamicHelp.m_oMessageBoxAnchor.transform, false);

            MessageBox.MessageBoxConfig oMessageBoxConfig = new MessageBox.MessageBoxConfig();

            oMessageBoxConfig.m_sTitleDisplayed = ScriptLocalization.USER_MESSAGE_LOOK_MESSAGE;
            oMessageBoxConfig.m_sDescriptionDisplayed = ScriptLocalization.USER_MESSAGE_LOOK_MESSAGE_MORE_INFO;
            oMessageBoxConfig.m_oMessageBoxButtonTag = MessageBoxButton.MESSAGE_BUTTON_OK;
            oMessageBoxConfig.m_bShowLeftArrow = true;

            oMessageBoxConfig.m_oAnchorPos = new Vector2(-550f, -170f);
            // In RectTransform terms, min and max both at (1,1) anchor the box to the parent's
            // top-right corner, offset 550 left and 170 down.
            oMessageBoxConfig.m_oAnchorMin = new Vector2(1f, 1f);
            oMessageBoxConfig.m_oAnchorMax = new Vector2(1f, 1f);

            oMessageBoxConfig.m_oSpriteIllustration1 = UserAlertManager.m_sUserAlertManager.m_oIllustrationList[14];
            oMessageBox.StartMessageBox(oMessageBoxConfig);
        }
    }

    /// <summary>
    /// Sets the new state first, then acts on it. Each transition starts a fresh coroutine, giving
    /// the chain START, DECAL_TIME, DO_HELP, WAITING_HELP_NOT_NEEDED, then DONE or NOT_DONE_REPEAT.
    /// </summary>
    private IEnumerator SetHelpState(Help oHelp, HelpState eHelpState)
    {
        // Kept so START can choose which delay to load.
        HelpState eOldState = oHelp.m_oHelpState;
        oHelp.m_oHelpState = eHelpState;
        switch (eHelpState)
        {
            case HelpState.NOT_DONE:
                break;
            case HelpState.NOT_DONE_REPEAT:
                break;
            case HelpState.START:
                // Any other old state, as when a save is loaded in START, keeps the current
                // remaining time.
                if (eOldState==HelpState.NOT_DONE)
                {
                    oHelp.m_fTimeLeftBeforeHelp = oHelp.m_fTimeBeforHelpFirstTime;
                }
                else if (eOldState == HelpState.NOT_DONE_REPEAT)
                {
                    oHelp.m_fTimeLeftBeforeHelp = oHelp.m_fTimeBeforHelpSecondTime;
                }
                StartCoroutine(SetHelpState(oHelp, HelpState.DECAL_TIME));
                break;
            case HelpState.DECAL_TIME:
                while (oHelp.m_fTimeLeftBeforeHelp > 0)
                {
                    if (Time.timeScale != 0)
                    {
                        // Dividing by timeScale counts real seconds. At timeScale 2, a 0.02 s real
                        // frame gives a deltaTime of 0.04, so 0.02 is subtracted. At timeScale 0
                        // the countdown pauses, which also avoids dividing by zero.
                        oHelp.m_fTimeLeftBeforeHelp -= Time.deltaTime / Time.timeScale;
                    }
                    yield return null;
                }
                // If the need has passed during the delay, a repeating hint goes back to
                // NOT_DONE_REPEAT; a one-time hint stays DECAL_TIME, which CheckHelp ignores.
                if (oHelp.CheckHelpNeed())
                {
                    StartCoroutine(SetHelpState(oHelp, HelpState.DO_HELP));
                }
                else if (!oHelp.m_bOneTime)
                {
                    StartCoroutine(SetHelpState(oHelp, HelpState.NOT_DONE_REPEAT));
                }
                break;
            case HelpState.DO_HELP:
                oHelp.DoHelp();
                StartCoroutine(SetHelpState(oHelp, HelpState.WAITING_HELP_NOT_NEEDED));
                break;
            case HelpState.WAITING_HELP_NOT_NEEDED:
                {
                    while (oHelp.CheckHelpNeed())
                    {
                        // A scaled wait, so polling stops while the game is paused.
                        yield return new WaitForSeconds(F_HELP_RE_CHECK_DELTA_TIME);
                    }

                    // One-time hints end here. Repeating hints rearm and use the second delay next
                    // time.
                    if (oHelp.m_bOneTime)
                    {
                        StartCoroutine(SetHelpState(oHelp, HelpState.DONE));
                    }
                    else
                    {
                        StartCoroutine(SetHelpState(oHelp, HelpState.NOT_DONE_REPEAT));
                    }
                }
                break;
            case HelpState.DONE:
                break;          
        }
    }

    sealed class HelpAdvert : Help
    {
        /// <summary>
        /// Uses the same finished-press-desk test as the letter hint.
        /// </summary>
        public override bool CheckHelpNeed()
        {
            return (ObjectOnMap.m_oObjectOnMapListByType.ContainsKey(ObjectOnMapType.PRESS_DESK)
                && ObjectOnMap.m_oObjectOnMapListByType[ObjectOnMapType.PRESS_DESK].Count > 0
                && (ObjectOnMap.m_oObjectOnMapListByType[ObjectOnMapType.PRESS_DESK][0] as ObjectOnMapBuild).IsBuildFinish());
        }

        public override void DoHelp()
        {
            GameUserAlert.m_sInstance.ActivateAdvertisement();
        }
    }
}
