using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using AdvancedInspector;
using Newtonsoft.Json.Linq;
using UnityEngine;

/// <summary>
/// Picks and fires random game events on a timer, using the selected scenario's per-type settings,
/// and saves and restores its own state and that of active events.
/// </summary>
public class GameEventManager : Singleton<GameEventManager>, ISaveLoad
{
	/// <summary>
	/// Static, so it outlives any one manager; it is cleared in OnDestroy so a new scene does not
	/// keep stale events.
	/// </summary>
	public static List<GameEvent> m_oActiveGameEventList = new List<GameEvent>();
	public Dictionary<GameEvent, GameEventsRow> m_oGameEventConfig = new Dictionary<GameEvent, GameEventsRow>();
	public Dictionary<CharacterType, CraftList> m_oSpecialLootDictionary = new Dictionary<CharacterType, CraftList>();
	public Dictionary<ScenarioConfigType, GameEventConfigRow> m_oScenarioConfig = new Dictionary<ScenarioConfigType, GameEventConfigRow>();
	public Dictionary<GameEventType, GameEventTypeConfig> m_oScenarioEventTypeConfig = new Dictionary<GameEventType, GameEventTypeConfig>();
	public float m_fTimeLeftBeforeNextEvent;
	public float m_fEventRandomPercentageAdded = 0.2f;
	public bool m_bHunterAttack;
	public bool m_bBadEvent = true;
	private QuickRandom m_oQuickRandom = new QuickRandom();
	private List<Pair<GameEvent, float>> m_oPossibleGameEventList = new List<Pair<GameEvent, float>>();
	private HashSet<GameEventType> m_oEventTypeSelected = new HashSet<GameEventType>();
	public int m_iAdditionalHunterAttackNbDays;
	public int m_iAdditionalBadEventNbDays;
	private float m_fLastEventTime;
	public ScenarioConfigType m_eScenarioSelected;

	public override void Awake()
	{
		base.Awake();
		m_fLastEventTime = 0f;
		// Seeded from the frame count, so runs differ; a loaded game replaces the position through
		// RestoreIndexToLoad.
		m_oQuickRandom.SetSeed(Time.frameCount);
		GameEvent[] componentsInChildren = GetComponentsInChildren<GameEvent>();
		foreach (GameEvent gameEvent in componentsInChildren)
		{
			// Events are matched to config rows by GameObject name; an event with no row is logged
			// and never considered.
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
		// Always starts on the default scenario; a loaded game switches it later in GetData.
		SetScenarioConfig(ScenarioConfigType.DEFAULT_SCENARIO);
	}

	/// <summary>
	/// Linear search by type; a missing type is logged and reads as 0, which for DayMin means no
	/// day limit and for probability means never chosen.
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
			// The DifficultyStart list defines which types exist in the scenario; a type listed
			// only in the other lists is ignored.
			foreach (Pair<GameEventType, float> item in m_oScenarioConfig[eScenarioType]._DifficultyStart)
			{
				GameEventType first = item.First;
				GameEventTypeConfig gameEventTypeConfig = new GameEventTypeConfig();
				gameEventTypeConfig.m_fDifficultyStart = GetGameEventConfigPairValue(m_oScenarioConfig[eScenarioType]._DifficultyStart, first);
				gameEventTypeConfig.m_fDifficultyIncreasePerDay = GetGameEventConfigPairValue(m_oScenarioConfig[eScenarioType]._DifficultyIncreasePerDay, first);
				gameEventTypeConfig.m_fDayMin = GetGameEventConfigPairValue(m_oScenarioConfig[eScenarioType]._DayMin, first);
				gameEventTypeConfig.m_fDeltaTimeMinDay = GetGameEventConfigPairValue(m_oScenarioConfig[eScenarioType]._DeltaTimeMinDay, first);
				gameEventTypeConfig.m_fProbability = GetGameEventConfigPairValue(m_oScenarioConfig[eScenarioType]._ProbabilityOfType, first);
				m_oScenarioEventTypeConfig.Add(first, gameEventTypeConfig);
			}
		}
		else
		{
			Debug.LogError("Could not find key " + eScenarioType.ToString() + " in m_oScenarioConfig. Scenario will not be set.");
		}
	}

	/// <summary>
	/// Runs on every enable, so disabling and re-enabling the manager resets the countdown and
	/// starts a second SelectEvent loop beside the first.
	/// </summary>
	private void OnEnable()
	{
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
			// The countdown is in in-game seconds and drains by real frame time, one frame per
			// step.
			if (m_fTimeLeftBeforeNextEvent > 0f)
			{
				m_fTimeLeftBeforeNextEvent -= Time.deltaTime;
				yield return null;
				continue;
			}
			FireEvent(false);
			// The frame's delta is removed at once, so the overshoot of the frame that fired is
			// not lost.
			m_fTimeLeftBeforeNextEvent = GetTimeLeftBeforeNextEvent() - Time.deltaTime;
			m_fLastEventTime = DayNight.HourToInGameSecond(DayNight.m_sDayNight.GetTotalNbHour());
		}
	}

	/// <summary>
	/// Inspector-only test: steps days 1 to 200 in tenth-day steps and logs what would fire,
	/// without running the events.
	/// </summary>
	[Inspect]
	private void TestEvent()
	{
		float num = 1f;
		while (num < 200f)
		{
			// True only when the step crosses a whole day, so each day is logged once.
			if ((int)num != (int)(num + 0.1f))
			{
				Debug.Log("day :" + (int)num);
			}
			num += 0.1f;
			DayNight.m_sDayNight.m_fTimeSinceGameStart = DayNight.DayToInGameSecond(num);
			UpdateSimulationEvent(DayNight.DayToInGameSecond(0.1f), num * 24f);
		}
	}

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

	/// <summary>
	/// Base interval plus up to the random percentage of it; with a frequency of 2 days and 0.2,
	/// the result is between 2 and 2.4 days, in seconds.
	/// </summary>
	private float GetTimeLeftBeforeNextEvent()
	{
		float fValueInDay = m_oScenarioConfig[m_eScenarioSelected]._EventFireFrequency;
		return DayNight.DayToInGameSecond(fValueInDay + m_fEventRandomPercentageAdded * fValueInDay * m_oQuickRandom.GetRandom());
	}

	public bool IsEventAvailable(GameEvent oEvent, GameEventsRow oEventsRow)
	{
		// Special events skip every scenario, day, delay and repeat rule; only the event's own
		// IsPossible decides.
		if (oEventsRow._EventType == GameEventType.SPECIAL_EVENT)
		{
			return oEvent.IsPossible();
		}
		bool flag = true;
		if (m_oScenarioEventTypeConfig.ContainsKey(oEventsRow._EventType))
		{
			// A type missing from the scenario config is not blocked here, but FireEvent never
			// selects it by weighted choice.
			flag = ((!(m_oScenarioEventTypeConfig[oEventsRow._EventType].m_fDayMin <= (float)DayNight.m_sDayNight.GetTotalNbDays())) ? false : (m_oScenarioEventTypeConfig[oEventsRow._EventType].IsRequiredDeltaTimePassed() && m_oScenarioEventTypeConfig[oEventsRow._EventType].GetCurrentDifficulty(oEventsRow._EventType) >= oEventsRow._Difficulty));
		}
		float num = oEventsRow._DeltaTimeMinDay;
		if (oEventsRow._EventType == GameEventType.BAD_EVENT)
		{
			// The difficulty factor scales the base delay; with 3 days, a factor of 0.5 and 1
			// extra day, the wait is 3 + 1.5 + 1 = 5.5 days.
			num = num + num * DifficultyManager.m_sInstance.CurrentDifficultyRow()._BadEventDeltaDay + (float)m_iAdditionalBadEventNbDays;
		}
		if (oEventsRow._EventType == GameEventType.HUNTER_ATTACK)
		{
			num = num + num * DifficultyManager.m_sInstance.CurrentDifficultyRow()._HunterAttackEventDeltaDay + (float)m_iAdditionalHunterAttackNbDays;
		}
		// All must hold: type rules, row day minimum, delay since this event last ran, repeat
		// allowed, hunter and bad events enabled, type not OTHER, and the event's own check.
		return flag && (float)oEventsRow._DayMin <= DayNight.m_sDayNight.GetTotalNbDays() && num <= DayNight.InGameSecondToDay(DayNight.HourToInGameSecond(DayNight.m_sDayNight.GetTotalNbHour()) - oEvent.m_fLastDeltaTimeInGameSecond) && ((oEvent.m_bHasHappen && oEventsRow._CanBeRepeated) || !oEvent.m_bHasHappen) && (m_bHunterAttack || (oEventsRow._EventType != GameEventType.HUNTER_ATTACK && oEventsRow._EventType != GameEventType.HUNTER_SUSPICION)) && (m_bBadEvent || oEventsRow._EventType != GameEventType.BAD_EVENT) && oEventsRow._EventType != GameEventType.OTHER && oEvent.IsPossible();
	}

	public List<GameEvent> GetAvailableRandomEvents(int iNumberOfEvents)
	{
		List<GameEvent> list = new List<GameEvent>();
		foreach (KeyValuePair<GameEvent, GameEventsRow> item in m_oGameEventConfig)
		{
			if (IsEventAvailable(item.Key, item.Value))
			{
				list.Add(item.Key);
			}
		}
		// With fewer events than requested, all available ones are returned and an error is
		// logged, so callers must handle a shorter list.
		if (list.Count >= iNumberOfEvents)
		{
			// Sorting by a random key shuffles the list; equal keys keep their order, so the
			// shuffle is not uniform.
			list = list.OrderBy((GameEvent oEvent) => UnityEngine.Random.Range(0, 100)).ToList();
			return list.GetRange(0, iNumberOfEvents);
		}
		Debug.LogError("Too few avaliable events to choose from, must be at least " + iNumberOfEvents + " and there is " + list.Count);
		return list;
	}

	private void FireEvent(bool bSimulation)
	{
		// Values below ProbabilityNothingHappen skip this tick; the timer is still reset by the
		// caller.
		if (!(m_oQuickRandom.GetRandom(0f, 1f) >= m_oScenarioConfig[m_eScenarioSelected]._ProbabilityNothingHappen))
		{
			return;
		}
		GameEventType gameEventType = GameEventType.NULL;
		m_oEventTypeSelected.Clear();
		foreach (KeyValuePair<GameEvent, GameEventsRow> item in m_oGameEventConfig)
		{
			if (m_oScenarioEventTypeConfig.ContainsKey(item.Value._EventType) && !m_oEventTypeSelected.Contains(item.Value._EventType) && IsEventAvailable(item.Key, item.Value))
			{
				m_oEventTypeSelected.Add(item.Value._EventType);
			}
		}
		// Weighted pick among those types; with weights 1 and 3 and a roll of 0.5, the total is 4,
		// the roll 2, which passes the first (1) and lands on the second.
		float num = 0f;
		float num2 = 0f;
		foreach (GameEventType item2 in m_oEventTypeSelected)
		{
			if (m_oScenarioEventTypeConfig[item2].m_fProbability > 0f)
			{
				num += m_oScenarioEventTypeConfig[item2].m_fProbability;
			}
		}
		num2 = num * m_oQuickRandom.GetRandom();
		foreach (GameEventType item3 in m_oEventTypeSelected)
		{
			if (m_oScenarioEventTypeConfig[item3].m_fProbability > 0f && num2 <= m_oScenarioEventTypeConfig[item3].m_fProbability)
			{
				gameEventType = item3;
				break;
			}
			num2 -= m_oScenarioEventTypeConfig[item3].m_fProbability;
		}
		// An available special event overrides the chosen type, whatever the roll gave.
		foreach (KeyValuePair<GameEvent, GameEventsRow> item4 in m_oGameEventConfig)
		{
			if (item4.Value._EventType == GameEventType.SPECIAL_EVENT && IsEventAvailable(item4.Key, item4.Value))
			{
				gameEventType = GameEventType.SPECIAL_EVENT;
			}
		}
		num = 0f;
		num2 = 0f;
		m_oPossibleGameEventList.Clear();
		foreach (KeyValuePair<GameEvent, GameEventsRow> item5 in m_oGameEventConfig)
		{
			if (item5.Value._EventType == gameEventType && IsEventAvailable(item5.Key, item5.Value))
			{
				m_oPossibleGameEventList.Add(new Pair<GameEvent, float>(item5.Key, item5.Value._Proba));
				num += item5.Value._Proba;
			}
		}
		// No candidates, for example when no type was chosen and NULL stays: nothing fires and the
		// type's last time is not updated.
		if (m_oPossibleGameEventList.Count <= 0)
		{
			return;
		}
		num2 = num * m_oQuickRandom.GetRandom();
		foreach (Pair<GameEvent, float> item6 in m_oPossibleGameEventList)
		{
			if (num2 <= item6.Second)
			{
				if (bSimulation)
				{
					Debug.Log(m_oGameEventConfig[item6.First]._EventType.ToString() + " oEventPossible " + item6.First.m_sTitleDisplayed + " Difficulty " + m_oGameEventConfig[item6.First]._Difficulty);
					item6.First.SetHappenState();
					item6.First.m_bEvenActive = false;
				}
				else
				{
					item6.First.Happen();
				}
				if (m_oScenarioEventTypeConfig.ContainsKey(gameEventType))
				{
					// Recorded in hours; the delay checks depend on this time.
					m_oScenarioEventTypeConfig[gameEventType].m_fLastDeltaTimeHour = DayNight.m_sDayNight.GetTotalNbHour();
				}
				break;
			}
			num2 -= item6.Second;
		}
	}

	public virtual void AddData(JObject oData)
	{
		oData["HunterAttack"] = m_bHunterAttack;
		oData["BadEvent"] = m_bBadEvent;
		// The key's spelling must stay as is, or older saves lose this value; GetData reads the
		// same key.
		oData["AdditonalHunterAttackNbDays"] = m_iAdditionalHunterAttackNbDays;
		oData["AdditionalBadEventNbDays"] = m_iAdditionalBadEventNbDays;
		oData["TimeLeftBeforeNextEvent"] = m_fTimeLeftBeforeNextEvent;
		oData["GameEventRandom"] = m_oQuickRandom.GetIndexToSave();
		JArray jArray = new JArray();
		oData.Add("GameEvent_List", jArray);
		foreach (GameEvent item in m_oActiveGameEventList)
		{
			// Only active events are saved; finished ones restart inactive after load.
			if (item.m_bEvenActive)
			{
				JObject jObject = new JObject();
				jObject["EventName"] = item.name;
				item.AddData(jObject);
				jArray.Add(jObject);
			}
		}
		oData["m_eScenarioSelected"] = JToken.FromObject(m_eScenarioSelected);
		jArray = new JArray();
		oData.Add("ScenarioEventTypeConfig_List", jArray);
		foreach (KeyValuePair<GameEventType, GameEventTypeConfig> item2 in m_oScenarioEventTypeConfig)
		{
			JObject jObject2 = new JObject();
			jObject2["GameEventType"] = JToken.FromObject(item2.Key);
			// Only the last-fire time is saved per type; the rest is rebuilt from config by
			// SetScenarioConfig.
			jObject2["m_fLastDeltaTimeHour"] = item2.Value.m_fLastDeltaTimeHour;
			jArray.Add(jObject2);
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
		m_oQuickRandom.RestoreIndexToLoad(valueToRestore);
		JToken value;
		if (oData.TryGetValue("GameEvent_List", out value))
		{
			JArray jArray = value as JArray;
			for (int i = 0; i < jArray.Count; i++)
			{
				JObject oData2 = jArray[i] as JObject;
				string oName = oData2["EventName"].ToObject<string>();
				// Saved events are matched by name among the registered active list; a saved name
				// with no match is dropped silently.
				GameEvent gameEvent = m_oActiveGameEventList.Find((GameEvent x) => x.name == oName);
				if (gameEvent != null)
				{
					gameEvent.GetData(oData2);
				}
			}
		}
		oData.GetDataVerif("m_eScenarioSelected", ref m_eScenarioSelected);
		// Must run before the list below, which writes into the dictionary this call rebuilds.
		SetScenarioConfig(m_eScenarioSelected);
		if (!oData.TryGetValue("ScenarioEventTypeConfig_List", out value))
		{
			return;
		}
		JArray jArray2 = value as JArray;
		for (int j = 0; j < jArray2.Count; j++)
		{
			JObject jObject = jArray2[j] as JObject;
			GameEventType oVal = GameEventType.NULL;
			jObject.GetDataVerif("GameEventType", ref oVal);
			float oVal2 = 0f;
			jObject.GetDataVerif("m_fLastDeltaTimeHour", ref oVal2);
			// Throws if the saved type is not in the current scenario's config.
			m_oScenarioEventTypeConfig[oVal].m_fLastDeltaTimeHour = oVal2;
		}
	}

	public void AfterLoad()
	{
		foreach (GameEvent item in m_oActiveGameEventList)
		{
			item.AfterLoad();
		}
	}
}
