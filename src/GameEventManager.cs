/*
 * Schedules random game events. Awake pairs every child GameEvent with its config row by
 * GameObject name and loads the per-scenario tuning. SetScenarioConfig then builds per-type
 * settings for the chosen scenario. OnEnable starts a coroutine that counts down a randomised
 * interval and calls FireEvent, which first rolls whether anything happens, then picks an event
 * type by weighted roll, then picks a concrete event of that type by a second weighted roll.
 * IsEventAvailable is the shared gate for both rolls and for GetAvailableRandomEvents. AddData and
 * GetData save and restore the timer, flags, random state, active events and per-type timestamps.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using AdvancedInspector;
using Newtonsoft.Json.Linq;
using UnityEngine;

public class GameEventManager : Singleton<GameEventManager>, ISaveLoad
{
	/// <summary>
	/// Static, so it is shared by every instance and outlives this one. It is emptied in OnDestroy,
	/// and it is the list that AddData saves and GetData matches by name.
	/// </summary>
	public static List<GameEvent> m_oActiveGameEventList = new List<GameEvent>();
	/// <summary>
	/// Only children whose GameObject name has a config row get an entry here, and only events in
	/// this map can ever be fired.
	/// </summary>
	public Dictionary<GameEvent, GameEventsRow> m_oGameEventConfig = new Dictionary<GameEvent, GameEventsRow>();
	public Dictionary<CharacterType, CraftList> m_oSpecialLootDictionary = new Dictionary<CharacterType, CraftList>();
	public Dictionary<ScenarioConfigType, GameEventConfigRow> m_oScenarioConfig = new Dictionary<ScenarioConfigType, GameEventConfigRow>();
	/// <summary>
	/// Per-type settings of the selected scenario, rebuilt from scratch by every SetScenarioConfig
	/// call.
	/// </summary>
	public Dictionary<GameEventType, GameEventTypeConfig> m_oScenarioEventTypeConfig = new Dictionary<GameEventType, GameEventTypeConfig>();
	public float m_fTimeLeftBeforeNextEvent;
	/// <summary>
	/// Fraction of the base frequency that may be added at random to each interval; see
	/// GetTimeLeftBeforeNextEvent.
	/// </summary>
	public float m_fEventRandomPercentageAdded = 0.2f;
	/// <summary>
	/// When false, HUNTER_ATTACK and HUNTER_SUSPICION events are never available; m_bBadEvent does
	/// the same for BAD_EVENT.
	/// </summary>
	public bool m_bHunterAttack;
	public bool m_bBadEvent = true;
	private QuickRandom m_oQuickRandom = new QuickRandom();
	/// <summary>
	/// Reusable buffers for FireEvent, cleared at the start of each use.
	/// </summary>
	private List<Pair<GameEvent, float>> m_oPossibleGameEventList = new List<Pair<GameEvent, float>>();
	private HashSet<GameEventType> m_oEventTypeSelected = new HashSet<GameEventType>();
	/// <summary>
	/// Whole days that IsEventAvailable adds to the minimum gap between HUNTER_ATTACK events; the
	/// next field does the same for BAD_EVENT.
	/// </summary>
	public int m_iAdditionalHunterAttackNbDays;
	public int m_iAdditionalBadEventNbDays;
	private float m_fLastEventTime;
	public ScenarioConfigType m_eScenarioSelected;

	public override void Awake()
	{
		base.Awake();
		m_fLastEventTime = 0f;
		// Seeded from the frame count, so rolls differ between runs until GetData restores a saved
		// index.
		m_oQuickRandom.SetSeed(Time.frameCount);
		foreach (GameEvent gameEvent in GetComponentsInChildren<GameEvent>())
		{
			// Children without a config row are only logged and left out of m_oGameEventConfig.
			if (GameEventsBase.Instance.Rows.ContainsKey(gameEvent.gameObject.name))
			{
				m_oGameEventConfig.Add(gameEvent, GameEventsBase.Instance.Rows[gameEvent.gameObject.name]);
			}
			else
			{
				Debug.LogError(gameEvent.gameObject.name + " not in config GameEvents googledoc ");
			}
		}
		foreach (KeyValuePair<ScenarioConfigType, GameEventConfigRow> row in GameEventConfigBase.Instance.Rows)
		{
			if (GameEventConfigBase.Instance.Rows.ContainsKey(row.Key))
			{
				m_oScenarioConfig.Add(row.Key, GameEventConfigBase.Instance.Rows[row.Key]);
			}
			else
			{
				Debug.LogError(row.Key.ToString() + " not in config GameEvents googledoc ");
			}
		}
		// Must run before OnEnable, because GetTimeLeftBeforeNextEvent indexes m_oScenarioConfig
		// with the selected scenario.
		SetScenarioConfig(ScenarioConfigType.DEFAULT_SCENARIO);
	}

	/// <summary>
	/// Linear search that returns the value of the first pair whose type matches. A missing type
	/// logs an error and yields 0.
	/// </summary>
	private float GetGameEventConfigPairValue(List<Pair<GameEventType, float>> oGameEventConfigPairList, GameEventType eGameEventType)
	{
		foreach (Pair<GameEventType, float> oGameEventConfigPair in oGameEventConfigPairList)
		{
			if (oGameEventConfigPair.First == eGameEventType)
			{
				return oGameEventConfigPair.Second;
			}
		}
		Debug.LogError("Could not find GameEventType of " + eGameEventType + " in oGameEventConfigPairList");
		return 0f;
	}

	public void SetScenarioConfig(ScenarioConfigType eScenarioType)
	{
		if (m_oScenarioConfig.ContainsKey(eScenarioType))
		{
			m_eScenarioSelected = eScenarioType;
			m_oScenarioEventTypeConfig.Clear();
			// The types listed in _DifficultyStart decide which types the scenario has. Every
			// other list is looked up per type, so a type missing from _ProbabilityOfType gets
			// probability 0 and FireEvent never rolls it.
			foreach (Pair<GameEventType, float> oDifficultyStart in m_oScenarioConfig[eScenarioType]._DifficultyStart)
			{
				GameEventType eType = oDifficultyStart.First;
				GameEventTypeConfig oTypeConfig = new GameEventTypeConfig();
				oTypeConfig.m_fDifficultyStart = GetGameEventConfigPairValue(m_oScenarioConfig[eScenarioType]._DifficultyStart, eType);
				oTypeConfig.m_fDifficultyIncreasePerDay = GetGameEventConfigPairValue(m_oScenarioConfig[eScenarioType]._DifficultyIncreasePerDay, eType);
				oTypeConfig.m_fDayMin = GetGameEventConfigPairValue(m_oScenarioConfig[eScenarioType]._DayMin, eType);
				oTypeConfig.m_fDeltaTimeMinDay = GetGameEventConfigPairValue(m_oScenarioConfig[eScenarioType]._DeltaTimeMinDay, eType);
				oTypeConfig.m_fProbability = GetGameEventConfigPairValue(m_oScenarioConfig[eScenarioType]._ProbabilityOfType, eType);
				m_oScenarioEventTypeConfig.Add(eType, oTypeConfig);
			}
		}
		else
		{
			Debug.LogError("Could not find key " + eScenarioType.ToString() + " in m_oScenarioConfig. Scenario will not be set.");
		}
	}

	private void OnEnable()
	{
		// Each enable draws a fresh interval and starts another SelectEvent loop.
		m_fTimeLeftBeforeNextEvent = GetTimeLeftBeforeNextEvent();
		StartCoroutine(SelectEvent());
	}

	public override void OnDestroy()
	{
		base.OnDestroy();
		m_oActiveGameEventList.Clear();
	}

	private IEnumerator SelectEvent()
	{
		while (true)
		{
			// Counts down by frame time and yields once per frame. When the timer reaches zero,
			// the event fires and a new interval is drawn without yielding, so the next pass
			// resumes the countdown.
			if (m_fTimeLeftBeforeNextEvent > 0f)
			{
				m_fTimeLeftBeforeNextEvent -= Time.deltaTime;
				yield return null;
				continue;
			}
			FireEvent(false);
			m_fTimeLeftBeforeNextEvent = GetTimeLeftBeforeNextEvent() - Time.deltaTime;
			m_fLastEventTime = DayNight.HourToInGameSecond(DayNight.m_sDayNight.GetTotalNbHour());
		}
	}

	[Inspect]
	private void TestEvent()
	{
		// Runs 200 simulated days in 0.1-day steps. It writes the day/night clock directly and
		// fires events in simulation mode, which logs picks instead of running them but still
		// marks them happened and inactive.
		float fDay = 1f;
		while (fDay < 200f)
		{
			// Logs the whole day being left, on the step that crosses into the next one.
			if ((int)fDay != (int)(fDay + 0.1f))
			{
				Debug.Log("day :" + (int)fDay);
			}
			fDay += 0.1f;
			DayNight.m_sDayNight.m_fTimeSinceGameStart = DayNight.DayToInGameSecond(fDay);
			UpdateSimulationEvent(DayNight.DayToInGameSecond(0.1f), fDay * 24f);
		}
	}

	/// <summary>
	/// Same countdown as SelectEvent, but driven by the caller's step, and it records the last
	/// event time in hours.
	/// </summary>
	private void UpdateSimulationEvent(float fDeltaTime, float fTimeInHour)
	{
		if (m_fTimeLeftBeforeNextEvent > 0f)
		{
			m_fTimeLeftBeforeNextEvent -= fDeltaTime;
			return;
		}
		FireEvent(true);
		m_fTimeLeftBeforeNextEvent = GetTimeLeftBeforeNextEvent() - fDeltaTime;
		m_fLastEventTime = fTimeInHour;
	}

	private float GetTimeLeftBeforeNextEvent()
	{
		float fValueInDay = m_oScenarioConfig[m_eScenarioSelected]._EventFireFrequency;
		// Base frequency in days plus a random share of it, converted to in-game seconds. With a
		// frequency of 2 days, the default 0.2 and a roll of 0.5, this gives 2 + 0.2 * 2 * 0.5 =
		// 2.2 days.
		return DayNight.DayToInGameSecond(fValueInDay + m_fEventRandomPercentageAdded * fValueInDay * m_oQuickRandom.GetRandom());
	}

	public bool IsEventAvailable(GameEvent oEvent, GameEventsRow oEventsRow)
	{
		// Special events skip every rule below and depend only on the event's own IsPossible.
		if (oEventsRow._EventType == GameEventType.SPECIAL_EVENT)
		{
			return oEvent.IsPossible();
		}
		bool bTypeAllowed = true;
		if (m_oScenarioEventTypeConfig.ContainsKey(oEventsRow._EventType))
		{
			// A type the scenario configures must have reached its minimum day, passed its own
			// required gap, and have a current difficulty at least equal to the event's
			// difficulty. Types the scenario lacks are not restricted here.
			bTypeAllowed = ((!(m_oScenarioEventTypeConfig[oEventsRow._EventType].m_fDayMin <= DayNight.m_sDayNight.GetTotalNbDays())) ? false : (m_oScenarioEventTypeConfig[oEventsRow._EventType].IsRequiredDeltaTimePassed() && m_oScenarioEventTypeConfig[oEventsRow._EventType].GetCurrentDifficulty(oEventsRow._EventType) >= oEventsRow._Difficulty));
		}
		float fDeltaTimeMinDay = oEventsRow._DeltaTimeMinDay;
		if (oEventsRow._EventType == GameEventType.BAD_EVENT)
		{
			// Scales the gap by the difficulty row and adds the extra days. A 5-day gap with a
			// factor of 0.5 and 2 extra days becomes 5 + 2.5 + 2 = 9.5 days.
			fDeltaTimeMinDay = fDeltaTimeMinDay + fDeltaTimeMinDay * DifficultyManager.m_sInstance.CurrentDifficultyRow()._BadEventDeltaDay + m_iAdditionalBadEventNbDays;
		}
		if (oEventsRow._EventType == GameEventType.HUNTER_ATTACK)
		{
			fDeltaTimeMinDay = fDeltaTimeMinDay + fDeltaTimeMinDay * DifficultyManager.m_sInstance.CurrentDifficultyRow()._HunterAttackEventDeltaDay + m_iAdditionalHunterAttackNbDays;
		}
		// Also requires the event's minimum day, enough days since its last run, repeatability if
		// it already happened, the hunter and bad-event switches, a type other than OTHER, and the
		// event's own IsPossible.
		return bTypeAllowed && (float)oEventsRow._DayMin <= DayNight.m_sDayNight.GetTotalNbDays() && fDeltaTimeMinDay <= DayNight.InGameSecondToDay(DayNight.HourToInGameSecond(DayNight.m_sDayNight.GetTotalNbHour()) - oEvent.m_fLastDeltaTimeInGameSecond) && ((oEvent.m_bHasHappen && oEventsRow._CanBeRepeated) || !oEvent.m_bHasHappen) && (m_bHunterAttack || (oEventsRow._EventType != GameEventType.HUNTER_ATTACK && oEventsRow._EventType != GameEventType.HUNTER_SUSPICION)) && (m_bBadEvent || oEventsRow._EventType != GameEventType.BAD_EVENT) && oEventsRow._EventType != GameEventType.OTHER && oEvent.IsPossible();
	}

	public List<GameEvent> GetAvailableRandomEvents(int iNumberOfEvents)
	{
		List<GameEvent> oEventList = new List<GameEvent>();
		foreach (KeyValuePair<GameEvent, GameEventsRow> oEventConfig in m_oGameEventConfig)
		{
			if (IsEventAvailable(oEventConfig.Key, oEventConfig.Value))
			{
				oEventList.Add(oEventConfig.Key);
			}
		}
		if (oEventList.Count >= iNumberOfEvents)
		{
			// Shuffles by sorting on random keys, then keeps the first iNumberOfEvents. With too
			// few available events it logs and returns all of them, so callers may get fewer than
			// they asked for.
			oEventList = oEventList.OrderBy((GameEvent oEvent) => UnityEngine.Random.Range(0, 100)).ToList();
			return oEventList.GetRange(0, iNumberOfEvents);
		}
		Debug.LogError("Too few avaliable events to choose from, must be at least " + iNumberOfEvents + " and there is " + oEventList.Count);
		return oEventList;
	}

	private void FireEvent(bool bSimulation)
	{
		// Nothing happens when the roll falls below _ProbabilityNothingHappen; with 0.3, a roll of
		// 0.25 ends here.
		if (!(m_oQuickRandom.GetRandom(0f, 1f) >= m_oScenarioConfig[m_eScenarioSelected]._ProbabilityNothingHappen))
		{
			return;
		}
		GameEventType eEventType = GameEventType.NULL;
		m_oEventTypeSelected.Clear();
		// Collects each type that the scenario configures and that has at least one available
		// event; the set holds each type once.
		foreach (KeyValuePair<GameEvent, GameEventsRow> oEventConfig in m_oGameEventConfig)
		{
			if (m_oScenarioEventTypeConfig.ContainsKey(oEventConfig.Value._EventType) && !m_oEventTypeSelected.Contains(oEventConfig.Value._EventType) && IsEventAvailable(oEventConfig.Key, oEventConfig.Value))
			{
				m_oEventTypeSelected.Add(oEventConfig.Value._EventType);
			}
		}
		float fTotalProba = 0f;
		float fRoll = 0f;
		foreach (GameEventType eType in m_oEventTypeSelected)
		{
			if (m_oScenarioEventTypeConfig[eType].m_fProbability > 0f)
			{
				fTotalProba += m_oScenarioEventTypeConfig[eType].m_fProbability;
			}
		}
		// Weighted pick over the collected types. With weights 3 and 1 the total is 4, and a roll
		// of 0.5 gives 2, which is within 3 and picks whichever type the set enumerates first.
		fRoll = fTotalProba * m_oQuickRandom.GetRandom();
		foreach (GameEventType eType in m_oEventTypeSelected)
		{
			if (m_oScenarioEventTypeConfig[eType].m_fProbability > 0f && fRoll <= m_oScenarioEventTypeConfig[eType].m_fProbability)
			{
				eEventType = eType;
				break;
			}
			fRoll -= m_oScenarioEventTypeConfig[eType].m_fProbability;
		}
		// Any available special event overrides the rolled type, even when no type was picked.
		foreach (KeyValuePair<GameEvent, GameEventsRow> oEventConfig in m_oGameEventConfig)
		{
			if (oEventConfig.Value._EventType == GameEventType.SPECIAL_EVENT && IsEventAvailable(oEventConfig.Key, oEventConfig.Value))
			{
				eEventType = GameEventType.SPECIAL_EVENT;
			}
		}
		fTotalProba = 0f;
		fRoll = 0f;
		m_oPossibleGameEventList.Clear();
		// Second weighted pick, among available events of the chosen type, using each row's
		// _Proba. If no such event is available, nothing fires.
		foreach (KeyValuePair<GameEvent, GameEventsRow> oEventConfig in m_oGameEventConfig)
		{
			if (oEventConfig.Value._EventType == eEventType && IsEventAvailable(oEventConfig.Key, oEventConfig.Value))
			{
				m_oPossibleGameEventList.Add(new Pair<GameEvent, float>(oEventConfig.Key, oEventConfig.Value._Proba));
				fTotalProba += oEventConfig.Value._Proba;
			}
		}
		if (m_oPossibleGameEventList.Count <= 0)
		{
			return;
		}
		fRoll = fTotalProba * m_oQuickRandom.GetRandom();
		foreach (Pair<GameEvent, float> oPossibleEvent in m_oPossibleGameEventList)
		{
			if (fRoll <= oPossibleEvent.Second)
			{
				// Simulation only logs the pick and marks the event happened and inactive;
				// otherwise the event runs.
				if (bSimulation)
				{
					Debug.Log(m_oGameEventConfig[oPossibleEvent.First]._EventType.ToString() + " oEventPossible " + oPossibleEvent.First.m_sTitleDisplayed + " Difficulty " + m_oGameEventConfig[oPossibleEvent.First]._Difficulty);
					oPossibleEvent.First.SetHappenState();
					oPossibleEvent.First.m_bEvenActive = false;
				}
				else
				{
					oPossibleEvent.First.Happen();
				}
				if (m_oScenarioEventTypeConfig.ContainsKey(eEventType))
				{
					// Stamps the type's last-fire hour, which AddData saves per type.
					m_oScenarioEventTypeConfig[eEventType].m_fLastDeltaTimeHour = DayNight.m_sDayNight.GetTotalNbHour();
				}
				break;
			}
			fRoll -= oPossibleEvent.Second;
		}
	}

	public virtual void AddData(JObject oData)
	{
		oData["HunterAttack"] = m_bHunterAttack;
		oData["BadEvent"] = m_bBadEvent;
		// GetData reads this key back with the same spelling, so changing it stops older saves
		// from restoring the value.
		oData["AdditonalHunterAttackNbDays"] = m_iAdditionalHunterAttackNbDays;
		oData["AdditionalBadEventNbDays"] = m_iAdditionalBadEventNbDays;
		oData["TimeLeftBeforeNextEvent"] = m_fTimeLeftBeforeNextEvent;
		oData["GameEventRandom"] = m_oQuickRandom.GetIndexToSave();
		JArray jArray = new JArray();
		// Only events still active are saved, keyed by GameObject name, which GetData uses to find
		// them again.
		oData.Add("GameEvent_List", jArray);
		foreach (GameEvent oEvent in m_oActiveGameEventList)
		{
			if (oEvent.m_bEvenActive)
			{
				JObject oEventData = new JObject();
				oEventData["EventName"] = oEvent.name;
				oEvent.AddData(oEventData);
				jArray.Add(oEventData);
			}
		}
		oData["m_eScenarioSelected"] = JToken.FromObject(m_eScenarioSelected);
		jArray = new JArray();
		oData.Add("ScenarioEventTypeConfig_List", jArray);
		foreach (KeyValuePair<GameEventType, GameEventTypeConfig> oTypeConfig in m_oScenarioEventTypeConfig)
		{
			JObject oTypeData = new JObject();
			oTypeData["GameEventType"] = JToken.FromObject(oTypeConfig.Key);
			oTypeData["m_fLastDeltaTimeHour"] = oTypeConfig.Value.m_fLastDeltaTimeHour;
			jArray.Add(oTypeData);
		}
	}

	public virtual void GetData(JObject oData)
	{
		oData.GetDataVerif("HunterAttack", ref m_bHunterAttack);
		oData.GetDataVerif("BadEvent", ref m_bBadEvent);
		oData.GetDataVerif("AdditonalHunterAttackNbDays", ref m_iAdditionalHunterAttackNbDays);
		oData.GetDataVerif("AdditionalBadEventNbDays", ref m_iAdditionalBadEventNbDays);
		oData.GetDataVerif("TimeLeftBeforeNextEvent", ref m_fTimeLeftBeforeNextEvent);
		int valueToRestore = 0;
		oData.GetDataVerif("GameEventRandom", ref valueToRestore);
		// Hands the index saved by AddData back to the random generator.
		m_oQuickRandom.RestoreIndexToLoad(valueToRestore);
		JToken value;
		if (oData.TryGetValue("GameEvent_List", out value))
		{
			JArray jArray = value as JArray;
			for (int i = 0; i < jArray.Count; i++)
			{
				JObject oEventData = jArray[i] as JObject;
				string oName = oEventData["EventName"].ToObject<string>();
				// Saved entries whose name matches no event in the static list are ignored.
				GameEvent oEvent = m_oActiveGameEventList.Find((GameEvent x) => x.name == oName);
				if (oEvent != null)
				{
					oEvent.GetData(oEventData);
				}
			}
		}
		oData.GetDataVerif("m_eScenarioSelected", ref m_eScenarioSelected);
		// Rebuilds the per-type settings, which clears them, so it must come before the saved
		// per-type hours below are applied.
		SetScenarioConfig(m_eScenarioSelected);
		if (!oData.TryGetValue("ScenarioEventTypeConfig_List", out value))
		{
			return;
		}
		JArray oTypeList = value as JArray;
		for (int j = 0; j < oTypeList.Count; j++)
		{
			JObject oTypeData = oTypeList[j] as JObject;
			GameEventType eType = GameEventType.NULL;
			oTypeData.GetDataVerif("GameEventType", ref eType);
			float fLastDeltaTimeHour = 0f;
			oTypeData.GetDataVerif("m_fLastDeltaTimeHour", ref fLastDeltaTimeHour);
			// The indexer requires each saved type to exist in the selected scenario's settings.
			m_oScenarioEventTypeConfig[eType].m_fLastDeltaTimeHour = fLastDeltaTimeHour;
		}
	}

	/// <summary>
	/// Forwards AfterLoad to each event in the static list.
	/// </summary>
	public void AfterLoad()
	{
		foreach (GameEvent oEvent in m_oActiveGameEventList)
		{
			oEvent.AfterLoad();
		}
	}
}
