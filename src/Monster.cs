/*
 * Adds monster behaviour on top of Character. It keeps two static registries: every enabled
 * monster, and the active, controlled ones. It also raises born and died callbacks, tracks hiding,
 * and keeps a rolling record of the evilness and prestige of the cells the monster stands in. Grid
 * moves and a timer in the rare vital update feed that record through UpdateCellInfo and
 * AddCellInfo, and the record's running sums choose prestige and evilness mood events. Frequent
 * updates copy the mood from the mood manager, raise an alert when it turns negative and set the
 * happy task bonus. MonsterVital is written to and read from the character's JSON save data.
 */
using UnityEngine;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

public class Monster : Character
{
	/// <summary>
	/// Value both feelings return to on Reset.
	/// </summary>
	protected const float F_FULL_VITAL = 10f;
	protected const float F_VERY_SMALL_ROOM_FACTOR = 2f;
	public const float F_LOYALTY_LEVEL_ALERT = 10f;
	public const float F_LOYALTY_AVERAGE_REWARD = 20f;
	/// <summary>
	/// Size of the cell sample ring buffer, and the divisor applied to each sample. This makes the
	/// running sums averages over the last 480 samples.
	/// </summary>
	private const int I_NB_CELL_RECORED = 480;
	/// <summary>
	/// Seconds between timed cell samples, counted down by UpdateVitalsRarely and restarted by
	/// every UpdateCellInfo call.
	/// </summary>
	private const float F_CELL_REFRESH_MIN_DELTA_TIME = 5f;

	/// <summary>
	/// Thresholds checked in AddCellInfo against the prestige sum: below 100 is bad, below 500
	/// neutral, below 1000 ok, anything else good.
	/// </summary>
	public const float F_BAD_PRESTIGE = 100f;
	public const float F_OK_PRESTIGE = 500f;
	public const float F_GOOD_PRESTIGE = 1000f;
	public const float F_MAX_PRESTIGE = 2000f;

	/// <summary>
	/// Evilness thresholds checked the same way: below 50 bad, below 200 neutral, below 500 ok,
	/// anything else good.
	/// </summary>
	public const float F_BAD_EVILNESS = 50f;
	public const float F_OK_EVILNESS = 200f;
	public const float F_GOOD_EVILNESS = 500f;
	public const float F_MAX_EVILNESS = 700f;

	/// <summary>
	/// The electrocute level loses one unit per this many in-game hours.
	/// </summary>
	public const float F_ELECTROCUTE_EFFECT_DURATION_HOURS = 1f;
	/// <summary>
	/// While the electrocute level is above this, every rare update sends MOOD_TOO_MUCH_ZAP.
	/// </summary>
	public const float F_ELECTROCUTE_MAX_ANGRY = 5f;
	protected bool m_bHide;

	[HideInInspector]
	public static List<Monster> m_sMonsterList = new List<Monster>();
	[HideInInspector]
	public static HashSet<Monster> m_sMonsterActiveList = new HashSet<Monster>();

	/////////////////////////////////////////////////////////////////////// CARAC

	#region CARAC

	#region LOGIC

	[System.Serializable]
	public class MonsterCarac
	{
		public float m_fHidingFactor = 0;
		public float m_fVictimAgressif = 1;
		public float m_fEncloseFeelingSpeed = 0.01f;
		public float m_fNoRoomFeelingSpeed = 0.02f;
		public int m_iRoomSquareNeeded = 8;
	}

	public MonsterCarac m_oMonsterCarac = new MonsterCarac();

	#endregion END LOGIC

	#region CALLBACK

	public delegate void MonsterCallback(Monster oMonster);
	/// <summary>
	/// Static, so one subscriber hears about every monster. The callbacks fire from OnEnable and
	/// OnDisable.
	/// </summary>
	public static MonsterCallback m_oMonsterBorn = null;
	public static MonsterCallback m_oMonsterDied = null;

	#endregion END CALLBACK

	#endregion END CARAC

	/////////////////////////////////////////////////////////////////////// VITAL -------------------------------------------------------------------------------------

	#region VITAL

	#region LOGIC

	[System.Serializable]
	public class MonsterVital
	{
		[System.Serializable]
		public class CellRecoredInfo
		{
			public float m_fEvilness;
			public float m_fPrestige;

			public CellRecoredInfo(float fEvilness, float fPrestige)
			{
				m_fEvilness = fEvilness;
				m_fPrestige = fPrestige;
			}
		};

		/// <summary>
		/// Ring buffer: m_iCellInfoStartIndex is the oldest sample, m_iCellInfoEndIndex the next
		/// slot to write, and m_iCellInfoCount grows up to 480.
		/// </summary>
		public CellRecoredInfo[] m_oCellInfo = new CellRecoredInfo[I_NB_CELL_RECORED];
		public int m_iCellInfoStartIndex;
		public int m_iCellInfoEndIndex;
		public int m_iCellInfoCount;
		/// <summary>
		/// Sum of the buffered samples. Since each sample is pre-divided by 480, this is their
		/// average, with unfilled slots counting as zero.
		/// </summary>
		public float m_fEvilnessPerGridCell;
		public float m_fPrestigePerGridCell;
		public float m_fDeltaTimeLeftCellInfoUpdate = F_CELL_REFRESH_MIN_DELTA_TIME;

		public float m_fEncloseFeeling = F_FULL_VITAL;
		public float m_fNoRoomFeeling = F_FULL_VITAL;
		public float m_fElectrocuteLevel;

		/// <summary>
		/// Not serialized, so an object produced by GetData starts with no subscribers.
		/// </summary>
		[JsonIgnore]
		public ToolExt.SimpleCallBack m_oPrestigeLevelChanged;

		[JsonIgnore]
		public ToolExt.SimpleCallBack m_oEvilnessLevelChanged;

		public void Reset(MonsterCarac oMonsterCarac)
		{
			m_fEncloseFeeling = F_FULL_VITAL;
			m_fNoRoomFeeling = F_FULL_VITAL;
			for (int i = 0; i < m_oCellInfo.Length; i++)
			{
				m_oCellInfo[i].m_fEvilness = 0f;
				m_oCellInfo[i].m_fPrestige = 0f;
			}
			m_iCellInfoStartIndex = 0;
			m_iCellInfoEndIndex = 0;
			m_iCellInfoCount = 0;
			m_fEvilnessPerGridCell = 0f;
			m_fPrestigePerGridCell = 0f;
			m_fDeltaTimeLeftCellInfoUpdate = F_CELL_REFRESH_MIN_DELTA_TIME;
			m_fElectrocuteLevel = 0;
		}
	}

	public MonsterVital m_oMonsterVital = new MonsterVital();

	#endregion END LOGIC

	#endregion END VITAL

	public virtual void Start()
	{
	}

	/// <summary>
	/// Vitals and mood list are reset before the base enable runs. The monster is registered before
	/// the born callback, so subscribers can find it in m_sMonsterList. The newly-hired mood event
	/// comes last, after any unhide.
	/// </summary>
	public override void OnEnable()
	{
		m_oMonsterVital.Reset(m_oMonsterCarac);

		m_oCharacterMoodManager.InitList(LocalizeEnum.GUI_LOYALTY);

		base.OnEnable();
		m_sMonsterList.Add(this);
		if (m_oMonsterBorn != null)
		{
			m_oMonsterBorn(this);
		}

		if (m_bHide)
		{
			UnHide();
		}

		m_oCharacterMoodManager.OnEvent(MoodEventType.MOOD_NEWLY_HIRE);
	}

	/// <summary>
	/// Drops the monster from both registries before the died callback, so subscribers no longer
	/// see it in either.
	/// </summary>
	public override void OnDisable()
	{
		m_sMonsterList.Remove(this);
		m_sMonsterActiveList.Remove(this);
		if (m_oMonsterDied != null)
		{
			m_oMonsterDied(this);
		}
		base.OnDisable();
	}

	public override void SetSituation(CharacterSituation oCharacterSituation)
	{
		base.SetSituation(oCharacterSituation);
		OnTeamChange();
	}

	/// <summary>
	/// SetActive(false) runs OnDisable at once, removing this monster from the active set, so the
	/// OnTeamChange at the end recounts without it.
	/// </summary>
	public override void OnDie()
	{
		base.OnDie();

		BodyPartManager.m_sBodyPartManager.CreateBodyPart(this);
		gameObject.SetActive(false);

		SoundManager.m_sSoundManager.PlayGameSound(SoundName.FIGHT_KILL, transform.position);

		if (m_oCharaterAI.IsControlled())
		{
			// Only when controlled: every nearby character except the last attacker gets the
			// saw-monster-die mood event.
			foreach (Character oMonster in m_oCharaterAI.m_oCharacterInProximity)
			{
				if (oMonster != m_oCharaterAI.m_oLastCharacterAttacker)
				{
					oMonster.m_oCharacterMoodManager.OnEvent(MoodEventType.MOOD_SAW_MONSTER_DIE);
				}
			}
		}

		OnTeamChange();
	}

	/// <summary>
	/// Compares every active monster with every other one (quadratic in team size) and counts
	/// others of the same character type. A count of 0, 1 or more picks one of three mood events.
	/// Example: three goblins give each goblin a count of 2.
	/// </summary>
	public static void OnTeamChange()
	{
		foreach (Monster oMonsterSelected in Monster.m_sMonsterActiveList)
		{
			int iSameMonster = 0;
			foreach (Monster oMonster in Monster.m_sMonsterActiveList)
			{
				if (oMonsterSelected != oMonster && oMonsterSelected.m_eCharacterType == oMonster.m_eCharacterType)
				{
					iSameMonster++;
				}
			}
			if (iSameMonster == 0)
			{
				oMonsterSelected.m_oCharacterMoodManager.OnEvent(MoodEventType.MOOD_NOT_MONSTER_SAME_TYPE_IN_TEAM);
			}
			else if (iSameMonster == 1)
			{
				oMonsterSelected.m_oCharacterMoodManager.OnEvent(MoodEventType.MOOD_ONE_MONSTER_SAME_TYPE_IN_TEAM);
			}
			else if (iSameMonster > 1)
			{
				oMonsterSelected.m_oCharacterMoodManager.OnEvent(MoodEventType.MOOD_OTHER_MONSTERS_SAME_TYPE_IN_TEAM);
			}
		}
	}

	override public void InitParamMoodList()
	{
		base.InitParamMoodList();
	}

	public virtual void Hide()
	{
		m_bHide = true;
	}

	public virtual void UnHide()
	{
		m_bHide = false;
	}

	public void HideBehindWearable()
	{
		m_oCharacterVital.m_fHiding++;

		m_bHide = true;
	}

	public virtual void UnHideBehindWearable()
	{
		m_oCharacterVital.m_fHiding--;

		m_bHide = false;
	}

	public virtual void GoTo(ActionInfo oActionInfo)
	{
		m_oCharaterAI.m_oTaskPool.StartOrder(typeof(TaskOrderGoToAndStay), oActionInfo);
	}

	public virtual void AssignBed(ActionInfo oActionInfo)
	{
		ObjectOnMapMonsterBed oObjectOnMapMonsterBed = oActionInfo.m_oActionTarget.m_oObjectOnMap as ObjectOnMapMonsterBed;
		oObjectOnMapMonsterBed.AssignMonster(this);
	}

	#region VITAL UPDATE

	/// <summary>
	/// The electrocute level drops by one per in-game hour and stops at zero. Example: a level of 7
	/// falls to 5 after two in-game hours, which stops the zap mood event.
	/// </summary>
	public override void UpdateVitalsRarely(float fDeltaTime)
	{
		base.UpdateVitalsRarely(fDeltaTime);

		m_oMonsterVital.m_fDeltaTimeLeftCellInfoUpdate -= fDeltaTime;
		if (m_oMonsterVital.m_fDeltaTimeLeftCellInfoUpdate < 0)
		{
			// UpdateCellInfo restarts the countdown, so a timed sample is taken about every 5
			// seconds when no grid move happens.
			UpdateCellInfo();
		}

		m_oMonsterVital.m_fElectrocuteLevel -= fDeltaTime / DayNight.HourToInGameSecond( F_ELECTROCUTE_EFFECT_DURATION_HOURS );
		m_oMonsterVital.m_fElectrocuteLevel = Mathf.Max( m_oMonsterVital.m_fElectrocuteLevel , 0f );

		if (m_oMonsterVital.m_fElectrocuteLevel > F_ELECTROCUTE_MAX_ANGRY)
			m_oCharacterMoodManager.OnEvent(MoodEventType.MOOD_TOO_MUCH_ZAP);

		m_oCharacterDisplay.RefreshLoyaltyEffect();
	}

	public override void UpdateVitalsOften(float fDeltaTime)
	{
		// The alert fires only when mood goes from above zero to below zero within a single
		// update. Moods that start at exactly zero never trigger it.
		bool bWasAngry = m_oCharacterVital.m_fCurrentMood > 0;
		m_oCharacterMoodManager.UpdateMood(fDeltaTime, this);
		m_oCharacterVital.m_fCurrentMood = m_oCharacterMoodManager.m_fMood;

		if (m_oCharacterVital.m_fCurrentMood < 0 && bWasAngry)
		{
			Singleton<GameUserAlert>.m_sInstance.AlertMonsterAngry(this);
		}

		// Happy monsters get the mood manager's bonus on tasks; any other mood clears it to zero.
		if (this.IsHappy())
		{
			m_oCharacterVital.m_fTaskMoodBonus = Singleton<MoodManager>.m_sInstance.m_fHappyBonus;
		}
		else
		{
			m_oCharacterVital.m_fTaskMoodBonus = 0;
		}

		base.UpdateVitalsOften(fDeltaTime);
	}

	#endregion END VITAL UPDATE

	public override void OnGridPosChange()
	{
		base.OnGridPosChange();

		UpdateCellInfo();
	}

	/// <summary>
	/// The timer is restarted even outside a room. In that case no sample is added, so the averages
	/// keep their last values.
	/// </summary>
	private void UpdateCellInfo()
	{
		m_oMonsterVital.m_fDeltaTimeLeftCellInfoUpdate = F_CELL_REFRESH_MIN_DELTA_TIME;
		if (m_oCharacterMove.m_oCurrentRoom != null)
		{
			// Example: a cell evilness of 240 is stored as 0.5. After 480 such samples the
			// evilness sum is 240, which falls in the ok band.
			AddCellInfo(GridMap.m_sGridMap.m_oEvilness[m_oCharacterMove.m_oGridPos.x, m_oCharacterMove.m_oGridPos.y] / I_NB_CELL_RECORED,
						(float)m_oCharacterMove.m_oCurrentRoom.GetPrestige() / I_NB_CELL_RECORED);
		}
	}

	private void AddCellInfo(float fEvilness, float fPrestige)
	{
		// Filling phase: samples are appended at the end index and the start index stays 0.
		if (m_oMonsterVital.m_iCellInfoCount < I_NB_CELL_RECORED)
		{
			m_oMonsterVital.m_oCellInfo[m_oMonsterVital.m_iCellInfoEndIndex] = new MonsterVital.CellRecoredInfo(fEvilness, fPrestige);
			m_oMonsterVital.m_iCellInfoEndIndex = ++m_oMonsterVital.m_iCellInfoEndIndex % I_NB_CELL_RECORED;
			m_oMonsterVital.m_iCellInfoCount++;
			m_oMonsterVital.m_fEvilnessPerGridCell += fEvilness;
			m_oMonsterVital.m_fPrestigePerGridCell += fPrestige;
		}
		else
		{
			// Full phase: the start and end indexes are equal. The oldest sample is subtracted
			// from the sums, and the new one overwrites the same slot, so both indexes advance
			// together.
			m_oMonsterVital.m_fEvilnessPerGridCell -= m_oMonsterVital.m_oCellInfo[m_oMonsterVital.m_iCellInfoStartIndex].m_fEvilness;
			m_oMonsterVital.m_fPrestigePerGridCell -= m_oMonsterVital.m_oCellInfo[m_oMonsterVital.m_iCellInfoStartIndex].m_fPrestige;
			m_oMonsterVital.m_iCellInfoStartIndex = ++m_oMonsterVital.m_iCellInfoStartIndex % I_NB_CELL_RECORED;
			m_oMonsterVital.m_fEvilnessPerGridCell += fEvilness;
			m_oMonsterVital.m_fPrestigePerGridCell += fPrestige;
			m_oMonsterVital.m_oCellInfo[m_oMonsterVital.m_iCellInfoEndIndex].m_fEvilness = fEvilness;
			m_oMonsterVital.m_oCellInfo[m_oMonsterVital.m_iCellInfoEndIndex].m_fPrestige = fPrestige;
			m_oMonsterVital.m_iCellInfoEndIndex = ++m_oMonsterVital.m_iCellInfoEndIndex % I_NB_CELL_RECORED;
		}

		if (m_oMonsterVital.m_oPrestigeLevelChanged != null)
		{
			m_oMonsterVital.m_oPrestigeLevelChanged();
		}
		if (m_oMonsterVital.m_oEvilnessLevelChanged != null)
		{
			m_oMonsterVital.m_oEvilnessLevelChanged();
		}

		// Mood events are sent on every sample, not just when a band changes. The last else-if
		// always holds once the earlier checks fail.
		if (m_oMonsterVital.m_fPrestigePerGridCell < F_BAD_PRESTIGE)
		{
			m_oCharacterMoodManager.OnEvent(MoodEventType.MOOD_BAD_PRESTIGE);
		}
		else if (m_oMonsterVital.m_fPrestigePerGridCell < F_OK_PRESTIGE)
		{
			m_oCharacterMoodManager.OnEvent(MoodEventType.MOOD_NEUTRAL_PRESTIGE);
		}
		else if (m_oMonsterVital.m_fPrestigePerGridCell < F_GOOD_PRESTIGE)
		{
			m_oCharacterMoodManager.OnEvent(MoodEventType.MOOD_OK_PRESTIGE);
		}
		else if (m_oMonsterVital.m_fPrestigePerGridCell >= F_GOOD_PRESTIGE)
		{
			m_oCharacterMoodManager.OnEvent(MoodEventType.MOOD_GOOD_PRESTIGE);
		}

		if (m_oMonsterVital.m_fEvilnessPerGridCell < F_BAD_EVILNESS)
		{
			m_oCharacterMoodManager.OnEvent(MoodEventType.MOOD_BAD_EVILNESS);
		}
		else if (m_oMonsterVital.m_fEvilnessPerGridCell < F_OK_EVILNESS)
		{
			m_oCharacterMoodManager.OnEvent(MoodEventType.MOOD_NEUTRAL_EVILNESS);
		}
		else if (m_oMonsterVital.m_fEvilnessPerGridCell < F_GOOD_EVILNESS)
		{
			m_oCharacterMoodManager.OnEvent(MoodEventType.MOOD_OK_EVILNESS);
		}
		else if (m_oMonsterVital.m_fEvilnessPerGridCell >= F_GOOD_EVILNESS)
		{
			m_oCharacterMoodManager.OnEvent(MoodEventType.MOOD_GOOD_EVILNESS);
		}
	}

	public bool IsAngry()
	{
		// Every mood test returns false when there is no MoodManager instance.
		return Singleton<MoodManager>.m_sInstance != null && m_oCharacterVital.m_fCurrentMood < Singleton<MoodManager>.m_sInstance.m_fAngryLevel;
	}

	public bool IsVeryAngry()
	{
		return Singleton<MoodManager>.m_sInstance != null && m_oCharacterVital.m_fCurrentMood < Singleton<MoodManager>.m_sInstance.m_fVeryAngryLevelAlert;
    }

    public bool IsHappy()
	{
		return Singleton<MoodManager>.m_sInstance != null && m_oCharacterVital.m_fCurrentMood >= Singleton<MoodManager>.m_sInstance.m_fHappyLevelBonus;
	}

	public bool CanBeHire()
	{
		// Hiring needs the monster not angry, its AI not in attacking-controlled behaviour, and no
		// hypnotize modifier. The cast requires m_oCharaterAI to be a MonsterAI.
		CharacterModifierHypnotize hypnotize = CharacterModifierManager.FindModifierOfTypeInList<CharacterModifierHypnotize, CharacterModifierAutoAdd>(m_oCharacterTempModifierList);
		bool isInHypnotize = hypnotize != null;
        return !IsAngry() && ((MonsterAI)m_oCharaterAI).IsFirendly() && !isInHypnotize;
	}

	override public void RefreshActiveList()
	{
		base.RefreshActiveList();
		// A HashSet, so repeated refreshes add or remove the monster at most once.
		if (IsActiveAndControlled())
		{
			m_sMonsterActiveList.Add(this);
		}
		else
		{
			m_sMonsterActiveList.Remove(this);
		}
	}

	override public void InitCharacter()
	{
		base.InitCharacter();

		m_oCharaterAI.RefreshAllUserActiveTask();
		m_oCharaterAI.RefreshAllTaskPriority();
	}

	override public void AddData(JObject oData)
	{
		base.AddData(oData);

		// Serialized with Json.NET. The callback fields are skipped.
		oData["MonsterVital"] = JToken.FromObject(m_oMonsterVital);
	}

	override public void GetData(JObject oData)
	{
		base.GetData(oData);

		// Replaces the whole vital object rather than filling in the existing one.
		m_oMonsterVital = oData["MonsterVital"].ToObject<MonsterVital>();

		// Keeps the buffer size valid for older saves with a shorter array; the samples are
		// dropped, and the counts and sums with them; the new slots hold empty samples, as Reset
		// needs when the object is enabled again.
		if (m_oMonsterVital.m_oCellInfo.Length < I_NB_CELL_RECORED)
		{
			m_oMonsterVital.m_oCellInfo = new MonsterVital.CellRecoredInfo[I_NB_CELL_RECORED];
			for (int i = 0; i < I_NB_CELL_RECORED; i++)
			{
				m_oMonsterVital.m_oCellInfo[i] = new MonsterVital.CellRecoredInfo(0f, 0f);
			}
			m_oMonsterVital.m_iCellInfoStartIndex = m_oMonsterVital.m_iCellInfoEndIndex = m_oMonsterVital.m_iCellInfoCount = 0;
			m_oMonsterVital.m_fEvilnessPerGridCell = m_oMonsterVital.m_fPrestigePerGridCell = 0f;
		}

		m_oCharaterAI.RefreshAllUserActiveTask();
		m_oCharaterAI.RefreshAllTaskPriority();
	}

	/// <summary>
	/// Counts only monsters that are on the map and also active and controlled, and writes the
	/// count to the Unity log.
	/// </summary>
	public static int GetNumberOfMonstersInMansion()
	{
		int i = 0;
        foreach (Monster m in m_sMonsterList)
		{
			if (m.GetSituation() == CharacterSituation.ON_MAP && m.IsActiveAndControlled())
			{
				++i;
			}
        }

        Debug.Log("Monsters in mansion " + i);

        return i;
    }
}
