/*
 * Tracks the player's progress through a fixed chain of ranks, each a set of objectives that must
 * all be met plus a set of rewards. Only the rank at m_iNextRank is started, which hooks its
 * objectives to room, hour, kill or loyalty updates. Each update fires the refresh callback, and
 * when that objective holds, its owning rank rechecks every objective. Once all hold,
 * CurrentRankDone ends the rank, records it as done, alerts the player and starts the next rank.
 * Rewards apply only when DoReward is called with a rank index, and the two rank indices are saved
 * and loaded.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using AdvancedInspector;
using Newtonsoft.Json.Linq;

public class RankManager : Singleton<RankManager>, ISaveLoad
{
    

    /// <summary>
    /// One rank: its objectives, its rewards and a cached achieved flag that only RefreshIsAchived
    /// updates.
    /// </summary>
    public class Rank
    {
        public bool m_bIsAchived;
        public List<RankObjectives> m_oObjectivesList = new List<RankObjectives>();
        public List<Reward> m_oRewardList = new List<Reward>();
        
        /// <summary>
        /// The refresh callback fires before the check, so listeners update even when the rank is
        /// not yet met. The check stops at the first unmet objective, and a rank with no objectives
        /// counts as achieved. CurrentRankDone then checks the flag of the rank at m_iNextRank, not
        /// this one.
        /// </summary>
        public void RefreshIsAchived()
        {
            if(RankManager.m_sInstance.m_oObjectiveRefreshCallback != null)
            {
                RankManager.m_sInstance.m_oObjectiveRefreshCallback();
            }
            foreach (RankObjectives oRankObjectives in m_oObjectivesList)
            {
                if (!oRankObjectives.IsAchived())
                {
                    m_bIsAchived = false;
                    return;
                }
            }
            m_bIsAchived = true;
            RankManager.m_sInstance.CurrentRankDone();
        }
        /// <summary>
        /// Hooks every objective to its own source of updates; End must follow to unhook them.
        /// </summary>
        public void Start()
        {
            foreach (RankObjectives oRankObjectives in m_oObjectivesList)
            {
                oRankObjectives.Start();
            }
        }

        public void End()
        {
            foreach (RankObjectives oRankObjectives in m_oObjectivesList)
            {
                oRankObjectives.End();
            }
        }

        public void DoReward()
        {
            foreach (Reward oReward in m_oRewardList)
            {
                oReward.DoReward();
            }
        }

        public string GetObjectivesText()
        {
            StringBuilder oStrBuilder = new StringBuilder();
            // iCount counts down so that a separator goes between entries but not after the last:
            // with 3 objectives, separators follow the first and second. An empty list gives an
            // empty string.
            int iCount = m_oObjectivesList.Count - 1;
            foreach (RankObjectives oRankObjectives in m_oObjectivesList)
            {
                oStrBuilder.Append(oRankObjectives.GetText());
                if (iCount != 0)
                {
                    oStrBuilder.Append(MonoExt.GetRichTextSmallLine(30));
                }
                --iCount;
            }
            return oStrBuilder.ToString();
        }
        public string GetRewardText()
        {
            StringBuilder oStrBuilder = new StringBuilder();
            // Uses the same separator scheme as GetObjectivesText, applied to rewards.
            int iCount = m_oRewardList.Count - 1;
            foreach (Reward oReward in m_oRewardList)
            {
                oStrBuilder.Append(oReward.GetText());
                if (iCount != 0)
                {
                    oStrBuilder.Append(MonoExt.GetRichTextSmallLine(30));
                }
                --iCount;
            }

            return oStrBuilder.ToString();
        }
        public bool IsAchived()
        {
            return m_bIsAchived;
        }
    }

    /// <summary>
    /// Base for one objective; it keeps its owning rank so it can ask that rank to recheck all
    /// objectives once this one is met.
    /// </summary>
    public abstract class RankObjectives
    {
        public RankManager.Rank m_oOwner;
        public RankObjectives(RankManager.Rank oOwner)
        {
            m_oOwner = oOwner;
        }

        public abstract bool IsAchived();
        public abstract string GetText();
        public abstract void Start();
        public abstract void End();

        /// <summary>
        /// Wraps the progress in parentheses after a space, green when done and dark red otherwise,
        /// for example " (2 / 3)".
        /// </summary>
        public string  GetProgressRichText(string sProgress, bool bDone)
        {
            if (bDone)
            {
                return string.Format(" <color=#{0}>({1})</color>", MonoExt.ColorToHex(ColorManager.ForestGreen), sProgress);
            }
            else
            {
                return string.Format(" <color=#{0}>({1})</color>", MonoExt.ColorToHex(ColorManager.DarkRed), sProgress);
            }
        }
    }

    /// <summary>
    /// Counts rooms against a target. When m_bClosed is false, every room in the list counts and
    /// IsRoomGood is not consulted. When it is true, only closed rooms that pass IsRoomGood count.
    /// </summary>
    public class RankObjectivesRoom : RankManager.RankObjectives
    {
        protected int m_iNbRoom;
        bool m_bClosed;
        public RankObjectivesRoom(RankManager.Rank oOwner, int iNbRoom, bool bClosed)
            : base(oOwner)
        {
            m_iNbRoom = iNbRoom;
            m_bClosed = bClosed;
        }

       
        public override bool IsAchived()
        {
            return NbRoomDone() >= m_iNbRoom;
        }

        /// <summary>
        /// In closed mode the count stops at the target, so 5 matching closed rooms against a
        /// target of 2 shows "2 / 2". In open mode the full room count is returned and can exceed
        /// the target.
        /// </summary>
        int NbRoomDone()
        {
            if(!m_bClosed)
            {
                return RoomManager.m_sRoomManager.m_oRoomList.Count;
            }
            int iCount = 0;
            foreach (RoomManager.Room oRoom in RoomManager.m_sRoomManager.m_oRoomList)
            {
                if(oRoom.m_bIsClosed && IsRoomGood(oRoom))
                {
                    ++iCount;
                    if (iCount >= m_iNbRoom)
                        return m_iNbRoom;
                }
               
            }
            return iCount;
        }

        /// <summary>
        /// Hook for subclasses to filter rooms; the base accepts every room.
        /// </summary>
        public virtual bool IsRoomGood(RoomManager.Room oRoom)
        {
            return true;
        }
        public override string GetText()
        {
            int iNbRoomDone = NbRoomDone();
            // Joins the icon, the localized text with [NBROOM] set to the target, and a "done /
            // target" progress.
            return MonoExt.GetSpriteRichText("ICON_Construction_Structure") + ScriptLocalization.RANK_OBJECTIVES_BUILD_CLOSED_ROOM.Replace("[NBROOM]", m_iNbRoom.ToString()) 
                + GetProgressRichText(iNbRoomDone + " / " + m_iNbRoom, NbRoomDone() >= m_iNbRoom);
        }

        public override void Start()
        {
            // Subscribes to the static RoomManager callback, so End has to remove the same
            // handler.
            RoomManager.m_oRoomChangeCallback += OnRoomChanged;
        }

        public override void End()
        {
            RoomManager.m_oRoomChangeCallback -= OnRoomChanged;
        }

        /// <summary>
        /// When this objective holds, the owner's recheck fires the refresh callback a second time.
        /// </summary>
        public void OnRoomChanged()
        {
            if (Singleton<RankManager>.m_sInstance.m_oObjectiveRefreshCallback != null)
            {
                Singleton<RankManager>.m_sInstance.m_oObjectiveRefreshCallback();
            }
            if (IsAchived())
            {
                m_oOwner.RefreshIsAchived();
            }
        }
    }

    /// <summary>
    /// Counts only rooms of one type, but the type filter applies only in closed mode, because the
    /// open mode skips IsRoomGood.
    /// </summary>
    public class RankObjectivesRoomOfType : RankObjectivesRoom
    {
        RoomType m_oRoomType;
        public RankObjectivesRoomOfType(RankManager.Rank oOwner, int iNbRoom, bool bClosed, RoomType oRoomType)
            : base(oOwner, iNbRoom, bClosed)
        {
            m_oRoomType = oRoomType;
        }

        public override bool IsRoomGood(RoomManager.Room oRoom)
        {
            return base.IsRoomGood(oRoom) && m_oRoomType == oRoom.m_oRoomType;
        }
        /// <summary>
        /// Shows a done or not-done label instead of a numeric count.
        /// </summary>
        public override string GetText()
        {
            string strResult = ScriptLocalization.RANK_OBJECTIVES_NOT_DONE;
            bool bIsDone = false;

            if (IsAchived())
            {
                strResult = ScriptLocalization.RANK_OBJECTIVES_DONE;
                bIsDone = true;
            }
            

            return MonoExt.GetSpriteRichText("ICON_Construction_Structure") + ScriptLocalization.RANK_OBJECTIVES_BUILD_ROOM_TYPE.Replace("[ROOMTYPE]", RoomManager.GetRoomTypeName(m_oRoomType)).Replace("[NBROOM]", m_iNbRoom.ToString()) 
                    + GetProgressRichText(strResult, bIsDone);
        }
    }

    public class RankDaySurvive : RankObjectives
    {
        int m_iNbDay;

        public RankDaySurvive(RankManager.Rank oOwner, int iNbDay)
            : base(oOwner)
        {
            m_iNbDay = iNbDay;
        }

        /// <summary>
        /// Met once DayNight's total day count reaches the target.
        /// </summary>
        public override bool IsAchived()
        {
            return DayNight.m_sDayNight.GetTotalNbDays() >= m_iNbDay;
        }
        public override string GetText()
        {
            return MonoExt.GetSpriteRichText("ICON_Day") + ScriptLocalization.RANK_OBJECTIVES_SURVIVE_DAYS.Replace("[NBDAYS]", m_iNbDay.ToString()) + GetProgressRichText(DayNight.m_sDayNight.GetTotalNbDays() + " / " + m_iNbDay, IsAchived());
        }

        public override void Start()
        {
            DayNight.m_sDayNight.m_oHoursChangedCallBack += OnTimeChanged;
        }

        public override void End()
        {
            DayNight.m_sDayNight.m_oHoursChangedCallBack -= OnTimeChanged;
        }

        /// <summary>
        /// Runs on every hour change and follows the same refresh-then-recheck steps as
        /// OnRoomChanged.
        /// </summary>
        public void OnTimeChanged(int iNewHour)
        {
            if (Singleton<RankManager>.m_sInstance.m_oObjectiveRefreshCallback != null)
            {
                Singleton<RankManager>.m_sInstance.m_oObjectiveRefreshCallback();
            }
            if (IsAchived())
            {
                m_oOwner.RefreshIsAchived();
            }
        }

    }

    public class RankKill : RankObjectives
    {
        int m_iNbKill;

        public RankKill(RankManager.Rank oOwner, int iNbKill)
            : base(oOwner)
        {
            m_iNbKill = iNbKill;
        }
        public override bool IsAchived()
        {
            // Met once the victim kill count reaches the target.
            return KillManager.m_sKillManager.m_iNbKillVictim >= m_iNbKill;
        }
        public override string GetText()
        {
            return MonoExt.GetSpriteRichText("GUI_Kill_Icon") + ScriptLocalization.RANK_OBJECTIVES_KILL_VICTIMS.Replace("[KILL]", m_iNbKill.ToString()) + GetProgressRichText(KillManager.m_sKillManager.m_iNbKillVictim + " / " + m_iNbKill, IsAchived());
        }

        public override void Start()
        {
            KillManager.m_sKillManager.m_oOnKillVictimChange += OnKillChanged;
        }

        public override void End()
        {
            KillManager.m_sKillManager.m_oOnKillVictimChange -= OnKillChanged;
        }

        public void OnKillChanged()
        {
            if (Singleton<RankManager>.m_sInstance.m_oObjectiveRefreshCallback != null)
            {
                Singleton<RankManager>.m_sInstance.m_oObjectiveRefreshCallback();
            }
            if (IsAchived())
            {
                m_oOwner.RefreshIsAchived();
            }
        }
    }

    /// <summary>
    /// Met when every active monster's current mood is at least the minimum. There is no change
    /// event here, so a coroutine on RankManager polls it.
    /// </summary>
    public class RankLoyaly : RankObjectives
    {
        float m_fLoyaltyMin;
        IEnumerator m_oIEnumeratorCoroutine;
        public RankLoyaly(RankManager.Rank oOwner, float fLoyalty)
            : base(oOwner)
        {
            m_fLoyaltyMin = fLoyalty;
        }

        public override bool IsAchived()
        {
            // Moods 25, 18 and 30 against a minimum of 20 give 2 of 3, so the objective is not
            // met. With no active monsters, 0 equals 0, so it counts as met.
            return GetNbAboveLoyalty() == Monster.m_sMonsterActiveList.Count;
        }

        public override string GetText()
        {
            float fNbAbove = GetNbAboveLoyalty();
            return MonoExt.GetSpriteRichText("ICON_Loyalty") + ScriptLocalization.RANK_OBJECTIVES_MONSTER_LOYALTY.Replace("[LOYALTYLEVEL]", m_fLoyaltyMin.ToString()) + GetProgressRichText(fNbAbove + " / " + Monster.m_sMonsterActiveList.Count, fNbAbove == Monster.m_sMonsterActiveList.Count);
        }

        float GetNbAboveLoyalty()
        {
            int iCount = 0;
            foreach (Monster oMonster in Monster.m_sMonsterActiveList)
            {
                if (oMonster.m_oCharacterVital.m_fCurrentMood >= m_fLoyaltyMin)
                    ++iCount;
            }
            return iCount;
        }

        public override void Start()
        {
            // The enumerator is kept so that End stops this exact coroutine instance.
            m_oIEnumeratorCoroutine = UpdatefNBLoyalty();
            Singleton<RankManager>.m_sInstance.StartCoroutine(m_oIEnumeratorCoroutine);
        }

        public override void End()
        {
            Singleton<RankManager>.m_sInstance.StopCoroutine(m_oIEnumeratorCoroutine);
        }
        /// <summary>
        /// The first check runs as soon as the coroutine starts, then once per second of scaled
        /// game time through WaitForSeconds.
        /// </summary>
        public IEnumerator UpdatefNBLoyalty()
        {
            while(true)
            {
                OnLoyaltyChanged();
                yield return new WaitForSeconds(1f);
            }
        }

        public void OnLoyaltyChanged()
        {
            if (Singleton<RankManager>.m_sInstance.m_oObjectiveRefreshCallback != null)
            {
                Singleton<RankManager>.m_sInstance.m_oObjectiveRefreshCallback();
            }
            if (IsAchived())
            {
                m_oOwner.RefreshIsAchived();
            }
        }
    }

    public abstract class Reward
    {
        public abstract string GetText();
        public abstract void DoReward();
    }
    
    /// <summary>
    /// Reward that drops a list of goods onto the map; its text gets a money bag icon when the
    /// list's single type is gold.
    /// </summary>
    public class RewardGoods : Reward
    {
        CraftList m_oCraftList;
        public RewardGoods(CraftList oCraftList)
        {
            m_oCraftList = oCraftList;
        }

        public override string GetText()
        {
            string strResult = ScriptLocalization.RANK_REWARD_GOODS.Replace("[GOODS]", m_oCraftList.ToText(CraftList.CraftTextSign.DEFAULT_SIGN));
            if (m_oCraftList.GetOneType() == ObjectOnMapType.GOLD)
                return MonoExt.GetSpriteRichText("RESSOURCE_Money_Bag_M") + strResult;

            return strResult;
        }

        public override void DoReward()
        {
            DropGoods();
        }

        public void DropGoods()
        {
            Inventory.m_sInventory.Drop(m_oCraftList, GetDropPosition());
        }

        /// <summary>
        /// Uses the front door's grid cell when there is a front door, and otherwise the grid cell
        /// of the first road entry position.
        /// </summary>
        IntVector2 GetDropPosition()
        {
            if (ObjectOnMapDoor.m_oFrontDoor != null)
                return ObjectOnMapDoor.m_oFrontDoor.m_oGridPosition;

            return GridMap.m_sGridMap.GetGridPositionFromWorldPos(GridMap.m_sGridMap.m_oRoadEnterPosition[0]);
        }
        
    }

    /// <summary>
    /// Reward that opens the character panel with the stored choice count and candidate types.
    /// </summary>
    public class RewardNewMonster : Reward
    {
        ChooseCharacterPanel m_oChooseCharacterPanel;
        int m_iMonsterChoice;
        List<CharacterType> m_oCharacterTypeList;
        public RewardNewMonster(int iMonsterChoice, List<CharacterType> oCharacterTypeList, ChooseCharacterPanel oChooseCharacterPanel)
        {
            m_iMonsterChoice = iMonsterChoice;
            m_oCharacterTypeList = oCharacterTypeList;
            m_oChooseCharacterPanel = oChooseCharacterPanel;
        }

        public override void DoReward()
        {
            m_oChooseCharacterPanel.ShowExtraTeam(m_iMonsterChoice, m_oCharacterTypeList, 0, 0);
        }
        public override string GetText()
        {
            return MonoExt.GetSpriteRichText("ICON_NewMonster") + ScriptLocalization.RANK_REWARD_NEW_MONSTER;
        }
    }

    public class RewardNewMonsterSlot : Reward
    {
        int m_iMonsterSlot;
        public RewardNewMonsterSlot(int iMonsterSlot)
        {
            m_iMonsterSlot = iMonsterSlot;
        }
        public override void DoReward()
        {
            // The slot count only goes up here; this class never takes slots back.
            TeamSlotManager.m_sInstance.m_iNbTotalSlot += m_iMonsterSlot;
        }
        public override string GetText()
        {
            return MonoExt.GetSpriteRichText("GUI_Head_Box") + ScriptLocalization.RANK_REWARD_MONSTER_SLOT;
        }
    }

    /// <summary>
    /// Backing field for m_iRankDone; -1 means no rank is done yet. Direct writes here skip
    /// m_oOnRankChange, which fires only on writes through the property.
    /// </summary>
    private int m_iRankDoneIntern;

    public ToolExt.SimpleCallBack m_oOnRankChange;
    public int m_iRankDone
    {
        get
        {
            return m_iRankDoneIntern;
        }
        set
        {
            m_iRankDoneIntern = value;
            if (m_oOnRankChange != null)
                m_oOnRankChange();
        }
    }
    /// <summary>
    /// Index of the rank now in progress. It equals the rank count once all ranks are done, and
    /// then Init and OnDisable start or end nothing.
    /// </summary>
    public int m_iNextRank;
    
    public Sprite[] m_oRankSpriteList;
    /// <summary>
    /// Fired on every objective update and every rank recheck.
    /// </summary>
    public ToolExt.SimpleCallBack m_oObjectiveRefreshCallback;
    public ChooseCharacterPanel m_oChooseCharacterPanel;

    /// <summary>
    /// Rebuilt on every OnEnable.
    /// </summary>
    List<Rank> m_oRankList = new List<RankManager.Rank>();

    

    /// <summary>
    /// Builds all six ranks anew on each enable, so old objective objects are dropped. The indices
    /// are reset only on the first enable, so progress survives a disable and enable. Starting the
    /// current rank waits until the map has loaded.
    /// </summary>
    public void OnEnable()
    {
        // The list is empty only before its first build, so that marks the first enable.
        bool bFirstEnable = m_oRankList.Count == 0;
        m_oRankList.Clear();
        Rank oRank1 = new Rank();
        oRank1.m_oObjectivesList.Add(new RankObjectivesRoom(oRank1, 2, true));
        oRank1.m_oObjectivesList.Add(new RankDaySurvive(oRank1, 3)); // Day
        oRank1.m_oRewardList.Add(new RewardNewMonsterSlot(1));
        oRank1.m_oRewardList.Add(new RewardNewMonster(3, new List<CharacterType>(){
            CharacterType.FIRST_MONSTER_ID, CharacterType.MUMMY, CharacterType.SKELETON, CharacterType.VAMPIRE_DRACULA}, m_oChooseCharacterPanel));
        m_oRankList.Add(oRank1);

        Rank oRank2 = new Rank();
        oRank2.m_oObjectivesList.Add(new RankKill(oRank2, 1));
        oRank2.m_oObjectivesList.Add(new RankObjectivesRoom(oRank2, 3, true));
        oRank2.m_oObjectivesList.Add(new RankDaySurvive(oRank2, 4)); // Day
        CraftList oCraftList1 = new CraftList();
        oCraftList1.Add(ObjectOnMapType.GOLD, 1000);
        oRank2.m_oRewardList.Add(new RewardGoods(oCraftList1));
        oRank2.m_oRewardList.Add(new RewardNewMonsterSlot(1));
        m_oRankList.Add(oRank2);

        Rank oRank3 = new Rank();
        oRank3.m_oObjectivesList.Add(new RankKill(oRank3, 30));
        oRank3.m_oObjectivesList.Add(new RankObjectivesRoomOfType(oRank3, 1, true, RoomType.ROOM_KITCHEN));
        oRank3.m_oObjectivesList.Add(new RankObjectivesRoomOfType(oRank3, 1, true, RoomType.ROOM_BEDROOM));
        CraftList oCraftList2 = new CraftList();
        oCraftList2.Add(ObjectOnMapType.GOLD, 1500);
        oRank3.m_oRewardList.Add(new RewardGoods(oCraftList2));
        oRank3.m_oRewardList.Add(new RewardNewMonsterSlot(1));
        m_oRankList.Add(oRank3);

        Rank oRank4 = new Rank();
        oRank4.m_oObjectivesList.Add(new RankKill(oRank4, 80));
        oRank4.m_oObjectivesList.Add(new RankObjectivesRoomOfType(oRank4, 2, true, RoomType.ROOM_VICTIM));
        CraftList oCraftList3 = new CraftList();
        oCraftList3.Add(ObjectOnMapType.GOLD, 2500);
        oRank4.m_oRewardList.Add(new RewardNewMonsterSlot(1));
        oRank4.m_oRewardList.Add(new RewardGoods(oCraftList3));
        m_oRankList.Add(oRank4);

        // objectif loyalty
        Rank oRank5 = new Rank();
        oRank5.m_oObjectivesList.Add(new RankKill(oRank5, 150));
        oRank5.m_oObjectivesList.Add(new RankLoyaly(oRank5, 20));
        oRank5.m_oRewardList.Add(new RewardNewMonsterSlot(2));
        m_oRankList.Add(oRank5);

        Rank oRank6 = new Rank();
        oRank6.m_oObjectivesList.Add(new RankKill(oRank6, 300));
        oRank6.m_oRewardList.Add(new RewardNewMonsterSlot(2));
        m_oRankList.Add(oRank6);


        if (bFirstEnable)
        {
            m_iRankDoneIntern= -1;
            m_iNextRank = 0;
        }
        if (MapManager.m_bIsMapLoaded)
        {
            Init();
        }
        else
        {
            MapManager.m_sOnMapLoaded += Init;
        }
    }

    /// <summary>
    /// Removes itself from the load callback first, so a later map load does not start the rank a
    /// second time.
    /// </summary>
    void Init()
    {
        MapManager.m_sOnMapLoaded -= Init;
        if (m_iNextRank < m_oRankList.Count)
        {
            m_oRankList[m_iNextRank].Start();
        }
    }

    /// <summary>
    /// Removes a pending Init and ends the current rank, which unhooks its objectives from static
    /// callbacks and stops the loyalty coroutine before OnEnable builds new objectives.
    /// </summary>
    public void OnDisable()
    {
        MapManager.m_sOnMapLoaded -= Init;
        if (m_iNextRank < m_oRankList.Count)
        {
            m_oRankList[m_iNextRank].End();
        }
    }

    [Inspect]
    public void CurrentRankDone()
    {
        // Reads the cached flag, so a manual call does nothing unless RefreshIsAchived has set it.
        if (m_oRankList[m_iNextRank].IsAchived())
        {
            // Writing through the property fires m_oOnRankChange before the finished rank is ended
            // and the alert is shown.
            m_iRankDone = m_iNextRank;
            m_oRankList[m_iRankDone].End();
            GameUserAlert.m_sInstance.AlertRank(m_iRankDone);
            ++m_iNextRank;
            if (m_iNextRank < m_oRankList.Count)
            {
                // Start can finish the new rank at once: the loyalty coroutine checks right away,
                // which can reach CurrentRankDone again and move m_iNextRank on. The immediate
                // refresh runs only if that did not happen.
                int iStartedRank = m_iNextRank;
                m_oRankList[m_iNextRank].Start();
                if (m_iNextRank == iStartedRank)
                {
                    // Objectives already met on entry complete the rank without waiting for an
                    // update. If kills already reach 300 when rank 5 completes, rank 6 completes
                    // in the same call.
                    m_oRankList[m_iNextRank].RefreshIsAchived();
                }
            }
        }
    }

    public string GetTextObjectivesRank(int iRank)
    {
        // A rank index past the end gives an empty string.
        if (iRank < m_oRankList.Count)
        {
            return m_oRankList[iRank].GetObjectivesText();
        }

        return string.Empty;
    }

    public string GetTextRankDone()
    {
        // Objectives text of the most recently completed rank.
        return m_oRankList[m_iRankDoneIntern].GetObjectivesText();
    }

    public string GetTextRankAndReward(int iRankIndex)
    {
        // Rich text with the objectives left-aligned, the reward title centred at 130%, and the
        // rewards left-aligned in the reward colour.
        return @"<align=""left"">" + m_oRankList[iRankIndex].GetObjectivesText() + @"<align=""center""><size=130%>" + "\n" +
               ScriptLocalization.RANK_REWARD_TITLE + "\n" +
               @"<align=""left""><size=100%><color=#" + MonoExt.ColorToHex(Singleton<ColorManager>.m_sInstance.REWARD_TEXT_COLOR) + ">" + m_oRankList[iRankIndex].GetRewardText();
    }

    public string GetTextReward(int iRankIndex)
    {
        return  m_oRankList[iRankIndex].GetRewardText();
    }

    public Sprite GetRankSprite(int iRank)
    {
        // The index is clamped, so with 4 sprites rank -1 uses sprite 0 and rank 10 uses sprite 3.
        return m_oRankSpriteList[ToolExt.Clamp(iRank, 0, m_oRankSpriteList.Length - 1)];
    }

    public void DoReward(int iRankIndex)
    {
        m_oRankList[iRankIndex].DoReward();
    }

    public bool IsLastRank(int iRank)
    {
        return iRank == m_oRankList.Count - 1;
    }

    public bool IsRankExist(int iRank)
    {
        // The answer depends only on m_iNextRank: true while a rank is still to be completed,
        // whatever iRank is passed.
        return m_iNextRank < m_oRankList.Count;
    }

    #region ISaveLoad

    public virtual void AddData(JObject oData)
    {
        // The done index is stored under "m_iLevelDone".
        oData["m_iLevelDone"] = JToken.FromObject(m_iRankDoneIntern);
        oData["m_iNextRank"] = JToken.FromObject(m_iNextRank);
    }
    public virtual void GetData(JObject oData)
    {
        oData.GetDataVerif<int>("m_iLevelDone", ref m_iRankDoneIntern);
        oData.GetDataVerif<int>("m_iNextRank", ref m_iNextRank);
        // The loaded values go straight into the fields; assigning again through the property
        // fires m_oOnRankChange with the loaded rank.
        m_iRankDone = m_iRankDoneIntern;
    }
    #endregion ISaveLoad


}
