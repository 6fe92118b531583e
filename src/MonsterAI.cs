/*
 * Drives monster AI on top of AttackerAI. InitTask registers the monster's watch, order and event
 * tasks. OnEnable starts DetectEvent, which polls the monster's mood every tenth of a second and
 * sends MONSTER_ANGRY to ActionOnEvent. That in turn runs the BeAngry coroutine, at most one at a
 * time, which vandalises random furniture and may make the monster leave. Hire, Dismissed,
 * TakeControl and ReleaseControl change control and recount team moods through
 * Monster.OnTeamChange.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MonsterAI : AttackerAI
{
	/// <summary>
	/// Cached in OnEnable from m_oCharacter; BeAngry, DetectEvent and Hire read it.
	/// </summary>
	Monster m_oMonster;
	/// <summary>
	/// True while a BeAngry coroutine is running, so ActionOnEvent never starts a second one.
	/// </summary>
	bool m_bAngry = false;

	public MonsterAI()
	{
	}

	public override void InitTask()
	{
		base.InitTask();

		Error.Assert(m_oCharacter is Monster);

		m_oTaskPool.AddTask(new TaskOnEventIncapacitate(m_oCharacter));
		m_oTaskPool.AddTask(new TaskWandering(m_oCharacter));
		m_oTaskPool.AddTask(new TaskWatchCraftBuild(m_oCharacter));
		m_oTaskPool.AddTask(new TaskWatchDistributNewspaper(m_oCharacter));
		m_oTaskPool.AddTask(new TaskWatchProcessCorps(m_oCharacter as Monster));
		m_oTaskPool.AddTask(new TaskWatchCleanBlood(m_oCharacter as Monster));
		m_oTaskPool.AddTask(new TaskWatchChopWood(m_oCharacter as Monster));
		m_oTaskPool.AddTask(new TaskWatchDigStone(m_oCharacter as Monster));
		m_oTaskPool.AddTask(new TaskWatchRepair(m_oCharacter as Monster));
		m_oTaskPool.AddTask(new TaskWatchCraftKitchen(m_oCharacter as Monster));
		m_oTaskPool.AddTask(new TaskWatchCraftPotion(m_oCharacter as Monster));
		m_oTaskPool.AddTask(new TaskWatchCraftPress(m_oCharacter as Monster));
		m_oTaskPool.AddTask(new TaskWatchCraftPressDesk(m_oCharacter as Monster));
		m_oTaskPool.AddTask(new TaskWatchCraftSpam(m_oCharacter as Monster));
		m_oTaskPool.AddTask(new TaskWatchCraftSmokeHouse(m_oCharacter as Monster));
		m_oTaskPool.AddTask(new TaskWatchCraftBench(m_oCharacter as Monster));
		m_oTaskPool.AddTask(new TaskWatchCraftBenchAdvanced(m_oCharacter as Monster));
		m_oTaskPool.AddTask(new TaskWatchCraftInvocation(m_oCharacter as Monster));
		m_oTaskPool.AddTask(new TaskWatchCarryToStorage(m_oCharacter as Monster));
		m_oTaskPool.AddTask(new TaskWatchResearch(m_oCharacter as Monster));
		m_oTaskPool.AddTask(new TaskWatchDoctor(m_oCharacter as Monster));
		m_oTaskPool.AddTask(new TaskOrderBeHealPatient(m_oCharacter as Monster));
		m_oTaskPool.AddTask(new TaskWatchPick(m_oCharacter as Monster));
		// Fire extinguishing is added both as a normal task and as an urgency task.
		TaskWatchExtinguishFire TaskWatch = new TaskWatchExtinguishFire(m_oCharacter as Monster);
		m_oTaskPool.AddTask(TaskWatch);
		m_oTaskPool.AddUrgencyTask(TaskWatch);
		m_oTaskPool.AddTask(new TaskWatchCraftResearchPointsBasic(m_oCharacter as Monster));
		m_oTaskPool.AddTask(new TaskWatchCraftResearchPointsAdvanced(m_oCharacter as Monster));
		m_oTaskPool.AddTask(new TaskWatchCraftRefill(m_oCharacter as Monster));
		m_oTaskPool.AddTask(new TaskWatchTraining(m_oCharacter as Monster));
		m_oTaskPool.AddTask(new TaskWatchPowerWalk(m_oCharacter as Monster));

		TaskWatchFeedStorage taskIncubatorFeedStorage = new TaskWatchFeedStorage(m_oCharacter);
		// Feeding storage and sleeping are flagged as high-priority user tasks.
		taskIncubatorFeedStorage.m_bUserIsHighPriority = true;
		m_oTaskPool.AddTask(taskIncubatorFeedStorage);
		m_oTaskPool.AddTask(new TaskOrderGoTo(m_oCharacter as Monster));
		m_oTaskPool.AddTask(new TaskOrderGoToAndStay(m_oCharacter));

		TaskWatchSleep taskSleep = new TaskWatchSleep(m_oCharacter as Monster);
		taskSleep.m_bUserIsHighPriority = true;
		m_oTaskPool.AddTask(taskSleep);
		m_oTaskPool.AddTask(new TaskOnEventBeGrabbed(m_oCharacter));

	}

	protected override void UpdateActionList()
	{
		base.UpdateActionList();
		// Adds a move order that targets a map position and runs TaskOrderGoToAndStay.
		m_oActionItemList.Add(new PowerItem(m_oTaskPool.GetTask(typeof(TaskOrderGoToAndStay)), ActionIconButtonCharacterAction.ActionIconType.MOVE_GOTO, ActionTargetType.ON_POSITION, 1f));
	}

	public override void OnEnable()
	{
		base.OnEnable();
		m_oMonster = m_oCharacter as Monster;
		// The coroutine is started after m_oMonster is set, since it reads that field.
		StartCoroutine(DetectEvent());

		m_eBehave = Behave.DEFAULT;
	}

	private IEnumerator BeAngry()
	{
		m_bAngry = true;

		float AngryBeatRate = 3.2f;
		bool bLeave = false;
		// The loop ends when the monster stops being angry or decides to leave. Both paths clear
		// m_bAngry on the way out.
		while (m_oMonster.IsAngry() && !bLeave)
		{
			if (!m_oMonster.IsVeryAngry())
			{
				TextFeedBack.m_sTextFeedBack.DisplayText(ScriptLocalization.GUI_FEED_BACK_ANGRY, m_oCharacter.m_oCharacterDisplay.m_oHead.transform.position, false, Color.red);
			}
			// One random furniture piece is tried per beat. It is attacked only if it has a
			// destructible component and is fully built; otherwise the beat passes without
			// vandalism.
			if (ObjectOnMapFurniture.m_sObjectOnMapFurniture.Count > 0)
			{
				ObjectOnMapFurniture oObject = ObjectOnMapFurniture.m_sObjectOnMapFurniture[Random.Range(0, ObjectOnMapFurniture.m_sObjectOnMapFurniture.Count)];
				if (oObject.GetComponent<ObjectOnMapFuncDestructible>() != null && oObject.IsBuildFinish())
				{

					SoundManager.m_sSoundManager.PlayGameSound(SoundName.VOICE_MINION_VANDALISING, MapBuilderInteraction.m_sMapEditorInteraction.m_oPlayerCamera.transform.position);

					// Starts the default power item's task on the furniture, then clears the
					// attack target one real second later.
					m_oTaskPool.StartOrder(GetDefaultPowerItem().m_oTask, new ActionInfo(oObject));
					yield return new WaitForSeconds(1);
					ClearAtttackTarget();
				}
			}
			// Waits between one and two times 3.2 in-game hours, chosen at random.
			yield return new WaitForSeconds(DayNight.HourToInGameSecond(AngryBeatRate) + DayNight.HourToInGameSecond(AngryBeatRate) * Random.value);
			
			if (m_oMonster.IsVeryAngry())
			{
				TextFeedBack.m_sTextFeedBack.DisplayText(ScriptLocalization.GUI_FEED_BACK_RAGE, m_oCharacter.m_oCharacterDisplay.m_oHead.transform.position, false, Color.red);
				// Each beat spent very angry has a 0.2 chance of leaving. Leaving releases control
				// and starts the escape mission unless it is already the current task.
				if (Random.value < F_PROBA_LEAVE)
				{
					bLeave = true;
					m_oCharacter.m_oCharaterAI.ReleaseControl();
					if (!(m_oTaskPool.m_oCurrentTask is TaskMissionEscapeMap))
					{
						m_oTaskPool.StartMission(typeof(TaskMissionEscapeMap), null);
					}
				}
			}
		}

		m_bAngry = false;
	}

	/// <summary>
	/// The base class gets the first chance to handle the event. SEE_VICTIM and MONSTER_DISMISSED
	/// are consumed here with no action.
	/// </summary>
	public override bool ActionOnEvent(CharacterEvent eCharacterEvent, ActionInfo oActionInfo)
	{
		if (base.ActionOnEvent(eCharacterEvent, oActionInfo))
		{
			return true;
		}

		switch (eCharacterEvent)
		{
			case CharacterEvent.SEE_VICTIM:
				return true;
			case CharacterEvent.MONSTER_ANGRY:
				// Uncontrolled monsters ignore the event, but it still counts as handled.
				if (!m_bAngry && IsControlled())
				{
					StartCoroutine(BeAngry());
				}

				return true;

			case CharacterEvent.MONSTER_DISMISSED:
				return true;
		}

		return false;
	}

	private const float F_NB_HOUR_BEFORE_LEAVING = 48;
	private const int I_NB_ANGRY_ACTION_BEFORE_LEAVE = 10;
	/// <summary>
	/// Works out to 48 / 10 = 4.8 hours.
	/// </summary>
	private const float F_HOUR_BETWEEN_ANGRY_ACTION = (F_NB_HOUR_BEFORE_LEAVING / I_NB_ANGRY_ACTION_BEFORE_LEAVE);
	private const float F_PROBA_LEAVE = 0.2f;

	/// <summary>
	/// Searches victims in the current room first, comparing squared distances. Only when there are
	/// none does it search every active victim on the map. Returns null if no victim is found.
	/// </summary>
	public Victim GetClosestVictim()
	{
		Victim oClosestVictim = null;
		if (m_oCharacterMove.m_oCurrentRoom != null)
		{
			float fClosestVictimSquareDistance = float.MaxValue;
			foreach (Character oCharacterInRoom in m_oCharacterMove.m_oCurrentRoom.m_oCharacterInRoom)
			{
				if (oCharacterInRoom is Victim)
				{
					float fTargetSquareDistance = (oCharacterInRoom.transform.position - transform.position).sqrMagnitude;
					if (fTargetSquareDistance < fClosestVictimSquareDistance)
					{
						fClosestVictimSquareDistance = fTargetSquareDistance;
						oClosestVictim = oCharacterInRoom as Victim;
					}
				}
			}
		}
		if (oClosestVictim == null)
		{
			float fClosestVictimAllMapSquareDistance = float.MaxValue;

			foreach (Victim oVictim in Victim.m_sVictimeActiveList)
			{
				float fTargetSquareDistance = (oVictim.transform.position - transform.position).sqrMagnitude;
				if (fTargetSquareDistance < fClosestVictimAllMapSquareDistance)
				{
					fClosestVictimAllMapSquareDistance = fTargetSquareDistance;
					oClosestVictim = oVictim;
				}
			}
		}

		return oClosestVictim;
	}

	/// <summary>
	/// Control changes alter team membership, so same-type mood events are recounted after the base
	/// call.
	/// </summary>
	public override void TakeControl(bool bInit = false)
	{
		base.TakeControl(bInit);
		Monster.OnTeamChange();
	}

	public override void ReleaseControl(bool bInit = false)
	{
		base.ReleaseControl(bInit);
		Monster.OnTeamChange();
	}

	/// <summary>
	/// Releases control before starting the escape mission, so the team recount leaves this monster
	/// out.
	/// </summary>
	public void Dismissed()
	{
		ReleaseControl();

		m_oTaskPool.StopCurrentTask();
		m_oTaskPool.StartMission(typeof(TaskMissionEscapeMap), null);
	}

	/// <summary>
	/// A hypnotized monster shows feedback and stays unhired. Otherwise its current task and
	/// mission are stopped before control is taken.
	/// </summary>
	public void Hire()
	{
		CharacterModifierHypnotize hypnotize = CharacterModifierManager.FindModifierOfTypeInList<CharacterModifierHypnotize, CharacterModifierAutoAdd>(m_oMonster.m_oCharacterTempModifierList);
		bool isInHypnotize = hypnotize != null;
		if (isInHypnotize)
		{
			TextFeedBack.m_sTextFeedBack.DisplayText(ScriptLocalization.EFFECT_HYPNO_CANNOT_HIRE, m_oCharacter.m_oCharacterDisplay.m_oHead.transform.position, false, Color.red, 1f);
			return;
		}

		m_oTaskPool.StopCurrentTask();
		m_oTaskPool.StopCurrentMission(true);

		m_oMonster.m_oCharaterAI.TakeControl();

		m_eBehave = Behave.DEFAULT;
	}

	public bool IsFirendly()
	{
		// Friendly means the ATTACKING_CONTROLLED_MONSTER flag is clear in m_eBehave.
		return ((m_eBehave & Behave.ATTACKING_CONTROLLED_MONSTER) == 0);
	}

	IEnumerator DetectEvent()
	{
		// Skips one frame before polling starts.
		yield return null;

		while (true)
		{
			if (m_oMonster.IsAngry())
			{
				ActionOnEvent(CharacterEvent.MONSTER_ANGRY, null);
			}

			yield return new WaitForSeconds(0.1f);
		}
	}
}
