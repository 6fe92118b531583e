/*
 * Drives a victim character. InitTask registers the tasks its pool can run, and OnEnable caches
 * speech lines and starts DetectEvent, a coroutine that polls every 0.1 s and turns the victim's
 * scare, phone, room and light state into CharacterEvents. ActionOnEvent handles these and outside
 * events once the base class declines them: it adds scare, plays or stops scream sounds, starts
 * freeze, phone or counterattack orders, forms groups, or calls Escape. Escape starts a front-door
 * or map escape mission unless one is already running. GetNextDoor picks a door of the current
 * room by weighted random choice.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class VictimAI : CharacterAI
{
    public enum NextDoorSearched
    {
        NORMAL,
        ESCAPE_MONSTER
    }

    public enum AfraidAttitude
    {
        FREEZE,
        RUN_AWAY,
        FIGHT_BACK
    }

    private Victim m_oVictim;

	private const float F_TO_DO_TASK_DECAL_BETWEEN_VITIMS = 5f;
    private const float F_TO_DO_TASK_MIN_DECAL_BETWWEN_VITIM = 1f;
    private const float F_MINIMUM_CHANCE_OF_ACCEPTED = 0.6f;

    private bool                            m_bWaitingBeforeStartingTask;
    /// <summary>
    /// Door that GetNextDoor weights lightly, or by its lock state.
    /// </summary>
    private ObjectOnMapDoor                 m_oPreviousDoor;
    private float                           m_fLastTimeDiscussingSuggestion;
    
    /// <summary>
    /// Scared state seen on the previous DetectEvent pass, so that begin-afraid and end-afraid fire
    /// only when the state changes.
    /// </summary>
    private bool                            m_bScared;
    /// <summary>
    /// Handle to the scream or bark now playing, kept so that a new fright, calming down or
    /// disabling can stop it.
    /// </summary>
    private SoundInfo m_oSoundInfoBeginAfraiSound;

    /// <summary>
    /// Speech line arrays, rebuilt on every OnEnable; a line is drawn with Random.Range(0, Length).
    /// </summary>
    private string[] m_oQuestionDoorList;
    private string[] m_oNoList;
    private string[] m_oYesList;
    private string[] m_oScaredMonsterListList;
    private string[] m_oLetsFightList;

    /// <summary>
    /// Picks the reaction to VICTIM_MAX_AFRAID: freeze (or escape once freeze time is used up),
    /// run, or attack the last monster seen.
    /// </summary>
    public AfraidAttitude m_eAfraidAttitude = AfraidAttitude.FREEZE;
    /// <summary>
    /// Set by SEE_MONSTER and cleared on enable; FIGHT_BACK only acts while it is non-null and in
    /// range.
    /// </summary>
    private Monster m_oLastMonsterSeen;
    private float m_fStarTime;

    public VictimAI()
    {
    }
	
	/// <summary>
	/// Registers this victim's tasks after the base set; later orders and missions are started by
	/// their type.
	/// </summary>
	public override void InitTask()
	{
		base.InitTask();
        
		m_oTaskPool.AddTask(new TaskWandering(m_oCharacter, 1f));
		m_oTaskPool.AddTask(new TaskOnEventGoToRoom(m_oCharacter));

		m_oTaskPool.AddTask(new TaskMissionEscapeMansionDoor(m_oCharacter));
		m_oTaskPool.AddTask(new TaskMissionWalkingRoad(m_oCharacter));
		m_oTaskPool.AddTask(new TaskOnEventBeGrabbed(m_oCharacter));

		m_oTaskPool.AddTask(new TaskOnEventScareFreeze(m_oCharacter));
		m_oTaskPool.AddTask(new TaskOnOrderAttracted(m_oCharacter));
        m_oTaskPool.AddTask(new TaskMissionExploreMansion(m_oCharacter));
        
        m_oTaskPool.AddTask(new TaskOrderGoToAndStay(m_oCharacter));
        m_oTaskPool.AddTask(new TaskOrderGoTo(m_oCharacter));
        m_oTaskPool.AddTask(new TaskWatchSleep(m_oCharacter));
        
        m_oTaskPool.AddTask(new TaskFollowGroup(m_oCharacter, 1f));
        m_oTaskPool.AddTask(new TaskOrderPhone(m_oCharacter));
    }

    /// <summary>
    /// Empty on purpose for victims: there is no power list to refresh.
    /// </summary>
    protected override void UpdatePowerList()
    {
    }

	public override void OnEnable()
	{
        m_oQuestionDoorList = new string[] { ScriptLocalization.CHARACTER_TALK_LETS_GO_THERE, ScriptLocalization.CHARACTER_TALK_LETS_GO_THERE_2 };
        m_oNoList = new string[] { ScriptLocalization.CHARACTER_TALK_NO_1, ScriptLocalization.CHARACTER_TALK_NO_2 };
        m_oYesList = new string[] { ScriptLocalization.CHARACTER_TALK_YES_1, ScriptLocalization.CHARACTER_TALK_YES_2 };
        m_oScaredMonsterListList = new string[] { ScriptLocalization.CHARACTER_TALK_SCARE_MONSTER_1, ScriptLocalization.CHARACTER_TALK_SCARE_MONSTER_2 };
        m_oLetsFightList = new string[] { ScriptLocalization.CHARACTER_TALK_LETS_FIGHT_1, ScriptLocalization.CHARACTER_TALK_LETS_FIGHT_2 };
        m_fStarTime = Time.time;

		// Cached before DetectEvent starts, because the coroutine and every event handler read it.
		m_oVictim = m_oCharacter as Victim;

		base.OnEnable();
		m_bWaitingBeforeStartingTask = false;
        m_oLastMonsterSeen = null;

        // Runs until the object stops; its first pass waits a frame.
        StartCoroutine(DetectEvent());

        m_oLookAround = LookAround.ANY_PROXIMITY;
        m_bScared = false;

        m_bAttackNearbyennemy = false;
    }

	/// <summary>
	/// Stops any scream left playing and clears m_bScared, so the next enable starts calm and fires
	/// begin-afraid again if needed.
	/// </summary>
	public override void OnDisable()
	{
		base.OnDisable();
		if (m_oSoundInfoBeginAfraiSound != null && SoundManager.m_sSoundManager != null)
		{
			SoundManager.m_sSoundManager.StopSound(m_oSoundInfoBeginAfraiSound);
		}
		m_oSoundInfoBeginAfraiSound = null;
		m_bScared = false;
	}

	/// <summary>
	/// While controlled, the current task stops and queued missions are paused; DetectEvent also
	/// skips every check.
	/// </summary>
	public override void TakeControl(bool bInit = false)
	{
		base.TakeControl(bInit);
		
		m_oTaskPool.StopCurrentTask();
		m_oTaskPool.SetAllMissionPause(true); // Stopping task planned but not executed
	}

	/// <summary>
	/// Mirrors TakeControl: the current task is dropped and paused missions may resume.
	/// </summary>
	public override void ReleaseControl(bool bInit = false)
	{
		base.ReleaseControl(bInit);
		
		m_oTaskPool.StopCurrentTask();
		m_oTaskPool.SetAllMissionPause(false); // Restarting task planned
	}

	/// <summary>
	/// Weights each door of the room under the victim and draws one at random. The front door gets
	/// 300 × scare × intellect, and this test comes first. In an escape, the closest door gets 300.
	/// The previous door gets 10, plus 200 × scare × intellect if it is locked. Every other door
	/// gets 100. For example, with scare 0.5 and intellect 2, a front door (300), an unlocked
	/// previous door (10) and one other (100) total 410, and a draw below 300 picks the front door.
	/// Returns null without a floor, room or door.
	/// </summary>
	public ObjectOnMapDoor GetNextDoor(NextDoorSearched eNextDoorSearched)
	{
		ObjectOnMapFloor oFloor = GridMap.m_sGridMap.GetObjectOnMapGrid<ObjectOnMapFloor>(m_oCharacterMove.m_oGridPos);
		float fScareFactor = m_oVictim.GetScareFactor();

		if (oFloor != null && oFloor.m_oRoom != null && oFloor.m_oRoom.m_oRoomDoors.Count > 0)
		{
			float[] vProbabilisticArray = new float[oFloor.m_oRoom.m_oRoomDoors.Count];
			float fTotalProbabilities = 0f;
			int iCount = 0;
			ObjectOnMapDoor oClosestDoor = null;
			if(eNextDoorSearched == NextDoorSearched.ESCAPE_MONSTER)
			{
				oClosestDoor = GetClosestDoor();
			}

			foreach (ObjectOnMapDoor oObjectOnMapDoor in oFloor.m_oRoom.m_oRoomDoors)
			{
				if (oObjectOnMapDoor == ObjectOnMapDoor.m_oFrontDoor)
				{
					vProbabilisticArray[iCount] = 300f * fScareFactor * m_oVictim.m_oVictimCarac.m_fIntellect;
				}
				else if (eNextDoorSearched == NextDoorSearched.ESCAPE_MONSTER && oObjectOnMapDoor == oClosestDoor)
				{
					vProbabilisticArray[iCount] = 300f;
				}
				else if (oObjectOnMapDoor == m_oPreviousDoor)
				{
					if (!oObjectOnMapDoor.m_bIsLock)
					{
						vProbabilisticArray[iCount] = 10f;
					}
					else
					{
						vProbabilisticArray[iCount] = 10f + (200f * fScareFactor * m_oVictim.m_oVictimCarac.m_fIntellect);
					}
				}
				else
				{
					vProbabilisticArray[iCount] = 100f;
				}
				fTotalProbabilities += vProbabilisticArray[iCount];
				iCount++;
			}
			float fRand = UnityEngine.Random.value * fTotalProbabilities;
			float fSumProbabilistic = 0f;
			iCount = 0;
			foreach (ObjectOnMapDoor oObjectOnMapDoor2 in oFloor.m_oRoom.m_oRoomDoors)
			{
				fSumProbabilistic += vProbabilisticArray[iCount];
				// Walks the running sum: the first door whose cumulative weight exceeds the draw
				// wins.
				if (fRand < fSumProbabilistic)
				{
					return oObjectOnMapDoor2;
				}
				iCount++;
			}
			// Reached only when the draw is not below the full total.
			return null;
		}
		return null;
	}
    
    /// <summary>
    /// Compares squared distances, which keep the same order without a square root. Ties keep the
    /// earlier door, and a room with no doors gives null.
    /// </summary>
    public virtual ObjectOnMapDoor GetClosestDoor()
    {
        float distance = float.MaxValue;
        ObjectOnMapDoor closestDoor = null;

        foreach (ObjectOnMapDoor objectOnMapDoor in m_oCharacterMove.m_oCurrentRoom.m_oRoomDoors)
        {
            float currentDistance = Vector3.SqrMagnitude(objectOnMapDoor.transform.position - m_oCharacter.transform.position);
            if (currentDistance < distance)
            {
                closestDoor = objectOnMapDoor;
                distance = currentDistance;
            }
        }

        return closestDoor;
    }

    /// <summary>
    /// True only while the current task is wandering or going to a room.
    /// </summary>
    private bool DoingNothing()
	{
		return m_oTaskPool.m_oCurrentTask is TaskWandering
				|| m_oTaskPool.m_oCurrentTask is TaskOnEventGoToRoom;
	}

	public void ResetSuggestionTimer()
	{
		m_fLastTimeDiscussingSuggestion = Time.time;
	}
	
    /// <summary>
    /// The base class gets the first chance, and a true result from it ends handling here. Cases
    /// that end in return true report the event as handled. Those that end in break fall through to
    /// false even after acting.
    /// </summary>
    public override bool ActionOnEvent(CharacterEvent eCharacterEvent, ActionInfo oActionInfo)
    {
        if (base.ActionOnEvent(eCharacterEvent, oActionInfo))
        {
            return true;
        }

        switch (eCharacterEvent)
        {
            case CharacterEvent.VICTIM_BEGIN_AFRAID:
            {
                // A frightened victim leaves any group it follows.
                Singleton<CharacterAIGroup>.m_sInstance.RemoveFromGroup(m_oCharacter.m_oCharaterAI);

                // Stops any earlier sound first, so only one fright sound is tracked at a time.
                if (m_oSoundInfoBeginAfraiSound != null && SoundManager.m_sSoundManager != null)
                {
                    SoundManager.m_sSoundManager.StopSound(m_oSoundInfoBeginAfraiSound);
                    m_oSoundInfoBeginAfraiSound = null;
                }

                if (m_oCharacter.m_eCharacterType == CharacterType.DOG)
                {
                    // The bark is chosen by the alternate head index wrapped to the array length.
                    // For example, index 5 with 3 barks gives bark 2.
                    SoundName eDogSoundName = Victim.m_oDogBarkLoopingArray[m_oCharacter.m_oCharacterDisplay.m_iAlternateBodyHeadIndex % Victim.m_oDogBarkLoopingArray.Length];
                    m_oSoundInfoBeginAfraiSound = SoundManager.m_sSoundManager.PlayGameSound(eDogSoundName, transform.position);
                }
                else
                {
                    if (m_oCharacter.m_oCharacterDisplay.m_bMale)
                    {
                        m_oSoundInfoBeginAfraiSound = SoundManager.m_sSoundManager.PlayGameSound(SoundName.SCREAM_MEN, transform.position);
                    }
                    else
                    {
                        m_oSoundInfoBeginAfraiSound = SoundManager.m_sSoundManager.PlayGameSound(SoundName.SCREAM_WOMEN, transform.position);
                    }
                }

                m_oVictim.m_oVictimVital.m_fHappyLevel = 0f;
                break;
            }
            case CharacterEvent.VICTIM_END_AFRAID:
            {
                if (m_oSoundInfoBeginAfraiSound != null && SoundManager.m_sSoundManager != null)
                {
                    SoundManager.m_sSoundManager.StopSound(m_oSoundInfoBeginAfraiSound);
                    m_oSoundInfoBeginAfraiSound = null;
                }
                break;
            }
            case CharacterEvent.VICTIM_MAX_AFRAID:
            {
                // DetectEvent sends this event on every poll while the victim is scared, so each
                // branch checks the running task before it starts an order again. Nothing happens
                // while the victim is controlled.
                if (!m_oVictim.m_oCharaterAI.IsControlled() && DontExecuteAttackOrder())
                {
                    Singleton<CharacterAIGroup>.m_sInstance.RemoveFromGroup(m_oCharacter.m_oCharaterAI);
                    switch (m_eAfraidAttitude)
                    {
                        case AfraidAttitude.FREEZE:
                        {
                            if (!(m_oTaskPool.m_oCurrentTask is TaskOnEventScareFreeze))
                            {
                                // Freezes while freeze time is left; after that the victim escapes
                                // instead.
                                if (m_oVictim.m_oVictimVital.m_fScareFreezeTimeLeft > 0)
                                {
                                    m_oTaskPool.StartOrder(typeof(TaskOnEventScareFreeze), new ActionInfo());
                                }
                                else
                                {
                                    Escape();
                                }
                            }
                            break;
                        }
                        case AfraidAttitude.RUN_AWAY:
                        {
                            Escape();
                            break;
                        }
                        case AfraidAttitude.FIGHT_BACK:
                        {
                            // The see distance is passed squared: a see distance of 5 gives 25.
                            if (!(m_oTaskPool.m_oCurrentTask is TaskOrderPower) && m_oLastMonsterSeen != null
                                && IsInRange(transform.position, m_oLastMonsterSeen, m_oCharacter.m_oCharacterCarac.m_fSeeDistance.GetFloatValue() * m_oCharacter.m_oCharacterCarac.m_fSeeDistance.GetFloatValue()))
                            {
                                m_oTaskPool.StartOrder(typeof(TaskOrderPowerAttackCloseCombat), new ActionInfo(m_oCharacter, m_oLastMonsterSeen));
                            }
                            break;
                        }
                    }
                }
                return true;
            }
            case CharacterEvent.VICTIM_AFRAID_PHONE:
            {
                // Sent with null from DetectEvent, so the info is created here. Dogs, controlled
                // victims and victims that already made a scared call are skipped.
                if (!m_oVictim.m_oVictimVital.m_bHasPhoneScared && DontExecuteAttackOrder() && !(m_oTaskPool.m_oCurrentTask is TaskOrderPhone))
                {
                    if (m_oVictim.m_eCharacterType != CharacterType.DOG
                        && !m_oVictim.m_oCharaterAI.IsControlled())
                    {
                        if (oActionInfo == null)
                        {
                            oActionInfo = new ActionInfo();
                        }
                        oActionInfo.m_fData1 = SuspicionManager.m_sSuspicionManager.m_fSuspicionIncreaseOnAfraid;
                        // 1 marks a call made in fear; the happy call passes 0.
                        oActionInfo.m_iData2 = 1;
                        m_oTaskPool.StartOrder(typeof(TaskOrderPhone), oActionInfo);
                    }
                }
                return true;
            }
            case CharacterEvent.SEE_MONSTER:
            {
                // Needs oActionInfo with a target; if the target is not a Monster, the field
                // becomes null.
                m_oLastMonsterSeen = oActionInfo.m_oActionTarget.m_oCharacterTargeted as Monster;
                m_oVictim.AddScare(Victim.ScareType.SEE_MONSTER);
                return true;
            }
            case CharacterEvent.ATTACK_BY_OTHER:
            {
                m_oVictim.AddScare(Victim.ScareType.BE_ATTACKED);
                m_oVictim.m_oCharacterTalk.DisplayText(0f, m_oScaredMonsterListList[UnityEngine.Random.Range(0, m_oScaredMonsterListList.Length)], TalkPriority.SCARED);
                return true;
            }
            case CharacterEvent.VICTIM_STOP_FREEZE_AFRAID:
            {
                Escape();
                return true;
            }
            case CharacterEvent.SEE_BLOOD:
            {
                m_oVictim.AddScare(Victim.ScareType.SEE_BLOOD);
                return true;
            }
            case CharacterEvent.BE_GRABBED:
            {
                m_oVictim.AddScare(Victim.ScareType.BE_ATTACKED);
                return true;
            }
            case CharacterEvent.VICTIM_IS_OUTSIDE:
            {
                m_oVictim.AddScare(Victim.ScareType.AFRAID_OUTSIDE);
                return true;
            }
            case CharacterEvent.VICTIM_IN_OPEN_ROOM:
            {
                m_oVictim.AddScare(Victim.ScareType.ROOM_NOT_COSED);
                return true;
            }
            case CharacterEvent.VICTIM_IN_TOO_SMALL_ROOM:
            {
                m_oVictim.AddScare(Victim.ScareType.ROOM_TOO_SMALL);
                return true;
            }
            case CharacterEvent.VICTIM_NO_LIGHT_ROOM:
            {
                m_oVictim.AddScare(Victim.ScareType.NO_LIGHT_ROOM);
                return true;
            }
            case CharacterEvent.SEE_BODY_PART:
            {
                m_oVictim.AddScare(Victim.ScareType.SEE_BODY_PART);
                return true;
            }
            case CharacterEvent.VICTIM_ATTRACT:
            {
                if (!m_oVictim.m_oCharaterAI.IsControlled())
                {
                    // A victim already attracted adds the new targets to the running order instead
                    // of starting over.
                    if (!(m_oTaskPool.m_oCurrentOrder is TaskOnOrderAttracted))
                    {
                        m_oTaskPool.StartOrder(typeof(TaskOnOrderAttracted), oActionInfo);
                    }
                    else
                    {
                        m_oTaskPool.m_oCurrentOrder.m_oActionInfo.m_oActionTarget.m_oObjectOnMapList.AddRange(oActionInfo.m_oActionTarget.m_oObjectOnMapList);
                    }
                }
                break;
            }
            case CharacterEvent.VICTIM_FINISHED_EXPLORE_MANSION:
            {
                Escape();
                break;
            }
            case CharacterEvent.VICTIM_HAPPY:
            {
                // The happy call runs once, only when the base allows orders and a suspicion
                // manager exists; the suspicion change is a decrease here.
                if (!m_oVictim.m_oVictimVital.m_bHasPhoneHappy && DontExecuteOrder() && SuspicionManager.m_sSuspicionManager != null)
                {
                    if (oActionInfo == null)
                    {
                        oActionInfo = new ActionInfo();
                    }
                    oActionInfo.m_fData1 = SuspicionManager.m_sSuspicionManager.m_fSuspicionDecreaseOnHappy;
                    oActionInfo.m_iData2 = 0;
                    m_oTaskPool.StartOrder(typeof(TaskOrderPhone), oActionInfo);
                }
                break;
            }
            case CharacterEvent.SEE_VICTIM:
            {
                // Only a calm victim with no group joins one. The victim seen is read from
                // m_oActionInfoTemp. If that victim has no group, a new group is made and led by
                // it.
                if (m_oGroupAIBelonging == null && !m_oVictim.IsScared())
                {
                    Victim oVictim = m_oActionInfoTemp.m_oActionTarget.m_oCharacterTargeted as Victim;
                    CharacterAIGroup.GroupAI oCharacterAIGroup = oVictim.m_oCharaterAI.m_oGroupAIBelonging;
                    if (oCharacterAIGroup == null)
                    {
                        oCharacterAIGroup = Singleton<CharacterAIGroup>.m_sInstance.CreateGoupAI();
                        oCharacterAIGroup.AddCharacterAI(oVictim.m_oCharaterAI, Vector3.zero);
                        oCharacterAIGroup.SetLeader(oVictim.m_oCharaterAI);
                    }
                    // Joins at the next slot, then every slot is reassigned: the leader takes slot
                    // 0 and the others take 1, 2 and so on in list order. For example, a leader
                    // with two members gives 0, 1, 2.
                    oCharacterAIGroup.AddCharacterAI(this, VictimWaveManager.m_sVictimWaveManager.GetVictimPosInGroup(oCharacterAIGroup.m_oCharacterAIInGroup.Count));

                    int iCurrentVictim = 1;
                    foreach (CharacterAI oCharacterAI in oCharacterAIGroup.m_oCharacterAIInGroup)
                    {
                        if (oCharacterAI == oCharacterAIGroup.m_oFormationLeader)
                        {
                            oCharacterAIGroup.m_oGroupFormation.SetCharacterPosition(oCharacterAI, VictimWaveManager.m_sVictimWaveManager.GetVictimPosInGroup(0));
                        }
                        else
                        {
                            oCharacterAIGroup.m_oGroupFormation.SetCharacterPosition(oCharacterAI, VictimWaveManager.m_sVictimWaveManager.GetVictimPosInGroup(iCurrentVictim));
                            ++iCurrentVictim;
                        }
                    }
                }
                return true;
            }
        }

        return false;
    }

	/// <summary>
	/// Does nothing while an escape task or mission is already running, so repeated fright events
	/// do not restart it. Inside a room, when a front door exists, the victim heads for it;
	/// otherwise it leaves the map.
	/// </summary>
	public void Escape()
	{
		if (!(m_oTaskPool.m_oCurrentTask is TaskMissionEscapeMap)
            && !(m_oTaskPool.m_oCurrentTask is TaskMissionEscapeMansionDoor))
		{
			if (m_oTaskPool.m_oCurrentMission == null
				|| !(m_oTaskPool.m_oCurrentMission is TaskMissionEscapeMap))
			{
				if (m_oTaskPool.m_oCurrentMission == null
					|| !(m_oTaskPool.m_oCurrentMission is TaskMissionEscapeMansionDoor))
				{
					if (m_oVictim.m_oCharacterMove.m_oCurrentRoom != null && ObjectOnMapDoor.m_oFrontDoor != null)
					{
						ActionInfo oActionInfo = new ActionInfo(ObjectOnMapDoor.m_oFrontDoor);
						m_oTaskPool.StartMission(typeof(TaskMissionEscapeMansionDoor), oActionInfo);
					}
					else
					{
						m_oTaskPool.StartMission(typeof(TaskMissionEscapeMap), null);
					}

					if (m_oVictim.IsScared())
					{
						m_oVictim.m_oCharacterTalk.DisplayText(0f, m_oScaredMonsterListList[UnityEngine.Random.Range(0, m_oScaredMonsterListList.Length)], TalkPriority.SCARED);
					}
				}
			}
		}
	}

	/// <summary>
	/// Scans every active victim except this one by squared distance; returns null when no other
	/// victim is active.
	/// </summary>
	public Victim GetClosestVictim()
	{
		Victim oTargetVictime = null;
		float fDistanceMin = float.MaxValue;
		foreach (Victim oVictim in Victim.m_sVictimeActiveList)
		{
			if (oVictim != m_oVictim)
			{
				float fDistance = Vector3.SqrMagnitude(oVictim.transform.position - transform.position);
				if (fDistance < fDistanceMin)
				{
					fDistanceMin = fDistance;
					oTargetVictime = oVictim;
				}
			}
		}
		return oTargetVictime;
	}

	/// <summary>
	/// Every character that is not a Victim counts as an enemy.
	/// </summary>
	public override bool IsEnnemyCharacter(Character oCharacter)
	{
		return !(oCharacter is Victim);
	}

    private bool IsOnFloor()
    {
        return m_oCharacterMove.m_oCurrentRoom != null;
    }

    private bool IsOnDoor()
    {
        // Both grids are indexed by the victim's current cell, so that cell must lie inside the
        // grid.
        return GridMap.m_sGridMap.m_oDoorTypeGrid[m_oCharacterMove.m_oGridPos.x, m_oCharacterMove.m_oGridPos.y] != DoorType.NO_DOOR;
    }

    private bool IsOnWall()
    {
        return GridMap.m_sGridMap.m_oWallTypeGrid[m_oCharacterMove.m_oGridPos.x, m_oCharacterMove.m_oGridPos.y] != WallType.NO_WALL;
    }

    private bool IsOnRoad()
    {
        return GridMap.m_sGridMap.GetObjectOnMapGridList<ObjectOnMapRoad>(m_oCharacterMove.m_oGridPos).Count != 0;
    }

    private bool IsInClosedRoom()
    {
        return m_oCharacterMove.m_oCurrentRoom != null && m_oCharacterMove.m_oCurrentRoom.m_bIsClosed;
    }

    private bool IsRoomSmall()
    {
        return m_oCharacterMove.m_oCurrentRoom != null && m_oCharacterMove.m_oCurrentRoom.m_bISmall;
    }

    private bool NoLightRoom()
    {
        // True on a room cell that is not a doorway and whose light level is exactly 0.
        return IsOnFloor() && GridMap.m_sGridMap.m_oDoorTypeGrid[m_oCharacterMove.m_oGridPos.x, m_oCharacterMove.m_oGridPos.y] == DoorType.NO_DOOR && GridMap.m_sGridMap.GetLight(m_oCharacterMove.m_oGridPos.x, m_oCharacterMove.m_oGridPos.y) == 0;
    }

    private IEnumerator DetectEvent()
    {
        yield return null;
        while (true)
        {
            // While controlled, nothing is checked and m_bScared keeps its old value.
            if (!m_oVictim.m_oCharaterAI.IsControlled())
            {
                if (m_oVictim.IsScared())
                {
                    // A freezing victim that has not yet called phones instead of panicking; every
                    // other scared victim fires begin-afraid once and max-afraid on each pass.
                    if (m_oVictim.IsScarePhone() && m_eAfraidAttitude == AfraidAttitude.FREEZE && !m_oVictim.m_oVictimVital.m_bHasPhoneScared)
                    {
                        ActionOnEvent(CharacterEvent.VICTIM_AFRAID_PHONE, null);
                    }
                    else
                    {
                        if (!m_bScared)
                        {
                            ActionOnEvent(CharacterEvent.VICTIM_BEGIN_AFRAID, null);
                        }
                        ActionOnEvent(CharacterEvent.VICTIM_MAX_AFRAID, null);
                    }
                }
                else
                {
                    if (m_bScared)
                    {
                        ActionOnEvent(CharacterEvent.VICTIM_END_AFRAID, null);
                    }

                    // Phone need is checked while calm too; the handler itself blocks repeat
                    // calls.
                    if (m_oVictim.IsScarePhone())
                    {
                        ActionOnEvent(CharacterEvent.VICTIM_AFRAID_PHONE, null);
                    }
                    // Room size and openness add scare only on a room cell that is not a doorway.
                    if (IsOnFloor() && !IsOnDoor())
                    {
                        if (IsRoomSmall())
                        {
                            ActionOnEvent(CharacterEvent.VICTIM_IN_TOO_SMALL_ROOM, null);
                        }
                        if (!IsInClosedRoom())
                        {
                            ActionOnEvent(CharacterEvent.VICTIM_IN_OPEN_ROOM, null);
                        }
                    }
                    if (NoLightRoom())
                    {
                        ActionOnEvent(CharacterEvent.VICTIM_NO_LIGHT_ROOM, null);
                    }
                }
                
                if (m_oVictim.IsHappy())
                {
                    ActionOnEvent(CharacterEvent.VICTIM_HAPPY, null);
                }
                // Stored after the events so the next pass can detect a change.
                m_bScared = m_oVictim.IsScared();
            }
            yield return new WaitForSeconds(0.1f);
        }
    }
}
