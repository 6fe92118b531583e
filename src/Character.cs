/*
 * Defines the game character component: its stats, its changing vital state, and the per-character
 * bookkeeping shared with AI, movement, display and equipment. CharacterCarac holds stats and
 * modifiable attributes. CharacterVital holds the life, stamina, food, sleep, mood and XP values
 * that are serialized to save data. Two coroutines started in OnEnable tick stamina, modifiers and
 * traits every 0.3 s, and food, sleep and hurt moods every second, but only while the character is
 * ON_MAP. Loading runs in this order: GetData, then ResolveRef through the static resolver, then
 * AfterAllCharacterLoad, which re-grabs objects and reassigns the bed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using static ToolExt;
using System;
using Newtonsoft.Json.Linq;
using UnityEngine.UI;

/// <summary>
/// Registers itself in static lists while enabled: all characters, per-type lists, and active
/// controlled characters. Awake must run before OnEnable, because OnEnable resets vitals through
/// the stat object that Awake creates.
/// </summary>
public class Character : MonoBehaviour, ISaveLoad
{
	#region Caracteristique
	/// <summary>
	/// Stats block, created fresh in Awake and never serialized as a whole. Saved fight points are
	/// re-applied to it after load, and task bonuses are saved separately.
	/// </summary>
	[System.Serializable]
	public class CharacterCarac
	{
		/// <summary>
		/// Plain float read by other components; nothing here modifies it.
		/// </summary>
		public float m_fDetectHidden;

		/// <summary>
		/// Maximum life; the CharacterVital life setter clamps to it, and the hurt and near-death
		/// checks scale from it.
		/// </summary>
		public SimpleAttribut m_fFullLife = new SimpleAttribut(10f);
		/// <summary>
		/// Seconds between two close-combat hits; read elsewhere.
		/// </summary>
		public float m_fDeltaTimeBetweenHitCloseCombat = 0.5f;
		/// <summary>
		/// Distance used by grab logic elsewhere; this class only uses m_oGrabingPositionParent for
		/// placement.
		/// </summary>
		public float m_fGrabRange = 10;
		//def vs attack pour lutter contre les objets
		public float m_fGrabPower = 1.0f;
		/// <summary>
		/// Opposing value to m_fGrabPower when characters and objects contest a grab.
		/// </summary>
		public float m_fGrabDefend = 0.1f;

		/// <summary>
		/// Multiplier on damage received, held as an attribute so modifiers can change it.
		/// </summary>
		public SimpleAttribut m_fHitTakenFactor = new SimpleAttribut(1.0f);
		public float m_fHealTakenFactor = 1.0f;
		public float m_fRepairSpeed_PerSecond = 2.0f;
		// stamina internal en seconde
		public SimpleAttribut m_fMaxStamina = new SimpleAttribut(10f);
		/// <summary>
		/// Stamina regained per second before the endurance factor is applied in UpdateVitalsOften.
		/// </summary>
		public SimpleAttribut m_fStaminaIncrease = new SimpleAttribut(2.5f);
		// distance en tuile
		public SimpleAttribut m_fSeeDistance = new SimpleAttribut(100f);
		// Attribut 0 à 40
		public SimpleAttribut m_oStrength = new SimpleAttribut(0, 40);
		// Attribut 0 à 40
		public SimpleAttribut m_oEndurance = new SimpleAttribut(0, 40);
		// Attribut 0 à 40
		public SimpleAttribut m_oDexterity = new SimpleAttribut(0, 40);
		// Attribut 0 à 40
		public SimpleAttribut m_oMind = new SimpleAttribut(0, 40);
		public SimpleAttribut m_oImmunToTrap = new SimpleAttribut(0f, 1f, icon: "ICON_Resistance_Trap");
		public SimpleAttribut m_oImmunToPoison = new SimpleAttribut(0f, 1f, icon: "ICON_Resistance_Poison");
		public SimpleAttribut m_oImmunToBleed = new SimpleAttribut(0f, 1f, icon: "ICON_Resistance_Bleed");
		public SimpleAttribut m_oImmunToFire = new SimpleAttribut(0f, 1f, icon: "ICON_Resistance_Fire");
		public SimpleAttribut m_oImmunToCurseBless = new SimpleAttribut(0f, 1f, icon: "ICON_Resistance_Curse");
		public SimpleAttribut m_oImmunToTransform = new SimpleAttribut(0f, 1f, icon: "ICON_Resistance_Transformation");

		/// <summary>
		/// Base food types this character prefers, in priority order;
		/// GetFoodAlternativeType_PriorityDecreaseOrder expands each entry into concrete edible
		/// types.
		/// </summary>
		[HideInInspector]
		public ObjectOnMapType[] m_oFoodEatPrefer = new ObjectOnMapType[0];
		/// <summary>
		/// Rations per in-game day; it converts between eaten quantity and days of stomach reserve
		/// in GetQuantityToEat and EatFood.
		/// </summary>
		public SimpleAttribut m_iFoodRationEatPerDay = new SimpleAttribut(0);
		/// <summary>
		/// Sleep hours needed per day; it sets how fast sleeping refills m_fNeedDaySleep (24
		/// divided by this value, per hour slept).
		/// </summary>
		public SimpleAttribut m_fSleepHourNeeded = new SimpleAttribut(7f);
		public SimpleAttribut m_fWalkingSpeed = new SimpleAttribut(1f);
		/// <summary>
		/// Upper bound on task tokens a character may hold at once.
		/// </summary>
		public SimpleAttribut m_iMaxTaskTokenAvailabe = new SimpleAttribut(2);
		/// <summary>
		/// Items dropped at full chance on death in OnDeadLoot; m_oCraftPossible is not used in
		/// this class.
		/// </summary>
		[HideInInspector]
		public CraftList m_oCraftAlways = new CraftList();
		[HideInInspector]
		public CraftList m_oCraftPossible = new CraftList();
		public float m_fAttackXPBonusPercentage = 1;
		public float m_fTaskXPBonusPercentage = 1;
		/// <summary>
		/// Weighted loot table; OnDeadLoot picks at most one entry with a single random draw.
		/// </summary>
		[HideInInspector]
		public List<LootProba> m_oPossibleLootCraftList = new List<LootProba>();
		// offset de level pour le val calcul
		[HideInInspector]
		public SimpleAttribut[] m_iTask_Bonus = new SimpleAttribut[TaskManager.m_icNbTaskGroup];
		/// <summary>
		/// For dog or magic creature ? or on water ?
		/// </summary>
		[HideInInspector]
		public bool m_bWalkingSpeedSlowDownByGroundType = true;

		/// <summary>
		/// Must run before any task bonus lookup: it fills m_iTask_Bonus (one attribute per task
		/// group, base level 0) and sets localized names and descriptions used by UI tooltips.
		/// </summary>
		public void Init()
		{
			// Each slot starts at level 0; GetData later replaces missing slots with level 1, so
			// fresh and loaded characters can differ here.
			for (int i = 0; i < m_iTask_Bonus.Length; ++i) m_iTask_Bonus[i] = new SimpleAttribut(0, null);

			// Each description is a colored title, the description text, then a formula line whose
			// placeholder is replaced by the gameplay value truncated to an int, so a value of 2.7
			// shows as 2.
			m_oStrength.SetDescription(ColorManager.LightSteelBlue.GetRichTextColor(ScriptLocalization.ATTRIBUT_STRENGTH) + '\n' + ScriptLocalization.ATTRIBUT_STRENGTH_DESC
				+ '\n' + ScriptLocalization.ATTRIBUT_STRENGTH_DESC_CALCUL.Replace("[BONUS]", ColorManager.Aquamarine.GetRichTextColor(((int)GamePlayDataBase.Instance.STRENGTH_POINT_TO_HIT_PERCENTAGE._ValueF).ToString())));
			m_oEndurance.SetDescription(ColorManager.LightSteelBlue.GetRichTextColor(ScriptLocalization.ATTRIBUT_ENDURANCE) + '\n' + ScriptLocalization.ATTRIBUT_ENDURANCE_DESC
				+ '\n' + ScriptLocalization.ATTRIBUT_ENDURANCE_DESC_CALCUL.Replace("[BONUS]", ColorManager.Aquamarine.GetRichTextColor(((int)GamePlayDataBase.Instance.ENDURANCE_TO_STAMINA_REFIL_PERCENTAGE._ValueF).ToString())));
			m_oDexterity.SetDescription(ColorManager.LightSteelBlue.GetRichTextColor(ScriptLocalization.ATTRIBUT_DEXTERITY) + '\n' + ScriptLocalization.ATTRIBUT_DEXTERITY_DESC
				+ '\n' + ScriptLocalization.ATTRIBUT_DEXTERITY_DESC_CALCUL.Replace("[ESQUIVE_BONUS]", ColorManager.Aquamarine.GetRichTextColor(((int)GamePlayDataBase.Instance.DEXTERITY_TO_DODGE._ValueF).ToString())));
			m_oMind.SetDescription(ColorManager.LightSteelBlue.GetRichTextColor(ScriptLocalization.ATTRIBUT_MIND) + '\n' + ScriptLocalization.ATTRIBUT_MIND_DESC
				+ '\n' + ScriptLocalization.ATTRIBUT_MIND_DESC_CALCUL.Replace("[BONUS]", ColorManager.Aquamarine.GetRichTextColor(((int)GamePlayDataBase.Instance.MIND_TO_FIGHT_XP_INCREASE._ValueF).ToString())));

			// Names are only for display; stamina increase and max stamina share the same label.
			m_fFullLife.SetName(ScriptLocalization.CARACTERISTIC_LIFE);
			m_fMaxStamina.SetName(ScriptLocalization.CARACTERISTIC_STAMINA);
			m_fStaminaIncrease.SetName(ScriptLocalization.CARACTERISTIC_STAMINA);
			m_fSeeDistance.SetName(ScriptLocalization.ATTRIBUT_SEE_DISTANCE);
			m_oStrength.SetName(ScriptLocalization.ATTRIBUT_STRENGTH);
			m_oEndurance.SetName(ScriptLocalization.ATTRIBUT_ENDURANCE);
			m_oDexterity.SetName(ScriptLocalization.ATTRIBUT_DEXTERITY);
			m_oMind.SetName(ScriptLocalization.ATTRIBUT_MIND);
			m_oImmunToTrap.SetName(ScriptLocalization.ATTRIBUT_TRAP);
			m_oImmunToPoison.SetName(ScriptLocalization.ATTRIBUT_POISON);
			m_oImmunToBleed.SetName(ScriptLocalization.ATTRIBUT_BLEED);
			m_oImmunToFire.SetName(ScriptLocalization.ATTRIBUT_FIRE);
			m_oImmunToCurseBless.SetName(ScriptLocalization.ATTRIBUT_CURSE_BLESS_DESC);
			m_oImmunToTransform.SetName(ScriptLocalization.ATTRIBUT_INFECT_TRANSFORM_DESC);
			m_iFoodRationEatPerDay.SetName(ScriptLocalization.CARACTERISTIC_FOOD_QUANTITY);
			m_fSleepHourNeeded.SetName(ScriptLocalization.GUI_SLEEP_LEVEL);
			m_fWalkingSpeed.SetName(ScriptLocalization.CARACTERISTIC_WALKING_SPEED);
			m_iMaxTaskTokenAvailabe.SetName(ScriptLocalization.TASK_TOKEN_TITLE);
		}
	}
	/// <summary>
	/// Receives the raw quantity passed to EatFood, before it is divided by rations per day.
	/// </summary>
	public delegate void CallBackEat(float fQuantity);

	/// <summary>
	/// Task-level XP thresholds in in-game days, indexed by current task level and clamped by
	/// GetXPForNextLevel. Index 0 is zero, so a level-0 task rises on its first XP gain. The values
	/// are read from GamePlayDataBase once, when this static array is initialized, so later changes
	/// to the database are not seen.
	/// </summary>
	static public float[] F_XP_NB_DAY_LEVEL = new float[]
	{
		0,
		GamePlayDataBase.Instance.XP_DAY_TASK_BONUS_2_STARS._ValueF,
		GamePlayDataBase.Instance.XP_DAY_TASK_BONUS_3_STARS._ValueF,
		GamePlayDataBase.Instance.XP_DAY_TASK_BONUS_4_STARS._ValueF,
		GamePlayDataBase.Instance.XP_DAY_TASK_BONUS_5_STARS._ValueF,
		GamePlayDataBase.Instance.XP_DAY_TASK_BONUS_6_STARS._ValueF,
		GamePlayDataBase.Instance.XP_DAY_TASK_BONUS_7_STARS._ValueF,
		GamePlayDataBase.Instance.XP_DAY_TASK_BONUS_8_STARS._ValueF
	};
	/// <summary>
	/// Filled in OnEnable and emptied in OnDisable; the static resolver walks this list when
	/// loading.
	/// </summary>
	static public List<Character> m_oCharacterList = new List<Character>();

	/// <summary>
	/// Serialized with Newtonsoft JSON as one block in AddData. Fields marked JsonIgnore, such as
	/// callbacks and the stat link, are restored by GetData after deserialization.
	/// </summary>
	[System.Serializable]
	public class CharacterVital
	{
		/// <summary>
		/// Listener hooks raised by the vital setters and by Character methods; the whole holder is
		/// excluded from JSON, so GetData carries it over to the reloaded vital object.
		/// </summary>
		public class VitalCallBack
		{
			public delegate void LifeCallback(float fOldLife, float fNewLife);
			public LifeCallback m_oLifeCallBack;
			public delegate void OnDie();
			public OnDie m_oOnDie;
			public SimpleCallBack m_oFoodLevelChanged;
			public SimpleCallBack m_oMoodLevelChanged;
			public SimpleCallBack m_oSleepLevelChanged;
			public StaminaChanged StaminaChangedCallback;

			public SimpleCallBack m_oHypnoLevelChanged;

			public SimpleCallBack m_oCallEnterNearDeath;
			public SimpleCallBack m_oCallExitNearDeath;

			public SimpleCallBack m_oCallFightXPChange;
			public SimpleCallBack m_oCallFightLevelChange;
			public SimpleCallBack m_oCallPointAssigned;
		}
		public delegate void StaminaChanged();

		/// <summary>
		/// Back link to the owner's stats, set by InitVital; the life setter needs it to clamp, so
		/// it must be set before m_fLife is assigned.
		/// </summary>
		[Newtonsoft.Json.JsonIgnore]
		[HideInInspector]
		public CharacterCarac m_oCharacterCarac;

		/// <summary>
		/// Raw life value; it is serialized directly so loading does not go through the clamping
		/// setter or fire callbacks.
		/// </summary>
		[SerializeField]
		[Newtonsoft.Json.JsonProperty]
		float m_fInternalCurrentLife;
		/// <summary>
		/// Setter clamps to [0, full life]. With full life 10, setting 12 stores 10 and setting -3
		/// stores 0. The life callback fires on every set, even when the value is unchanged.
		/// </summary>
		[Newtonsoft.Json.JsonIgnore]
		public float m_fLife
		{
			get { return m_fInternalCurrentLife; }
			set
			{
				// Reads the full-life attribute, so m_oCharacterCarac must already be linked.
				if (value > m_oCharacterCarac.m_fFullLife.GetFloatValue()) value = m_oCharacterCarac.m_fFullLife.GetFloatValue();
				if (value < 0) value = 0;
				float fOldLife = m_fInternalCurrentLife;
				// On the first drop to zero the stored value is updated before m_oOnDie runs, so
				// death listeners already read zero life.
				if (value == 0 && m_fInternalCurrentLife > 0.0f)
				{
					m_fInternalCurrentLife = value;
					if (m_oCallBacks.m_oOnDie != null) m_oCallBacks.m_oOnDie();
				}
				m_fInternalCurrentLife = value;
				if (m_oCallBacks.m_oLifeCallBack != null) m_oCallBacks.m_oLifeCallBack(fOldLife, m_fInternalCurrentLife);
			}
		}
		/// <summary>
		/// Large initial value; Reset replaces it with max stamina when the character is enabled.
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		float m_fStaminaInternal = 100000f;
		[Newtonsoft.Json.JsonIgnore]
		public float m_fStamina
		{
			get { return m_fStaminaInternal; }
			// No clamping here; UpdateVitalsOften caps it at max stamina after each refill.
			set
			{
				m_fStaminaInternal = value;
				if (m_oCallBacks.StaminaChangedCallback != null) m_oCallBacks.StaminaChangedCallback();
			}
		}


		public delegate void ControlChange(bool bControl, Character oCharacter);
		/// <summary>
		/// Saved with the vital block; ControlChange listeners are not saved.
		/// </summary>
		public bool m_bControlTaken;
		[Newtonsoft.Json.JsonIgnore]
		public ControlChange m_oControlChangeCallback;

		/// <summary>
		/// Recreated by the field initializer on every new CharacterVital, which is why GetData
		/// keeps the old instance across deserialization.
		/// </summary>
		[Newtonsoft.Json.JsonIgnore]
		public VitalCallBack m_oCallBacks = new VitalCallBack();

		// value from 0 to 100
		public float m_fCurrentMood = F_FULL_MOOD;
		/// <summary>
		/// Time counters in seconds; Reset zeroes them all.
		/// </summary>
		public float m_fHiding = 0f;
		public float m_fStunnedTimeLeft = 0;
		public float m_fCocconTimeLeft = 0f;
		public float m_fFreezeInStoneTimeLeft = 0f;
		/// <summary>
		/// XP per task group, in in-game days of work scaled by the task XP bonus. Its length must
		/// match TaskManager.m_icNbTaskGroup, which Reset and GetData enforce.
		/// </summary>
		[HideInInspector]
		public float[] m_iTask_XP = new float[TaskManager.m_icNbTaskGroup];
		/// <summary>
		/// Task groups this character watches; Reset seeds it from each group's default-enabled
		/// flag.
		/// </summary>
		public List<TaskManager.TaskGroupType> m_oWatchedTaskEnable = new List<TaskManager.TaskGroupType>();
		/// <summary>
		/// Added directly into GetTaskFactorBonus, so 0.1 raises the task factor by 0.1.
		/// </summary>
		public float m_fTaskMoodBonus = 0f;
		/// <summary>
		/// Days of food left in the stomach, kept between 0 and F_NB_DAY_STOMACH_FULL by
		/// UpdateVitalsRarely.
		/// </summary>
		public float m_fTotalFoodDayLeft;
		/// <summary>
		/// Sleep reserve in hours: it drains 24 per in-game day awake and is clamped to [0, 96].
		/// </summary>
		public float m_fNeedDaySleep = 0f;
		public bool m_bSleeping = false;
		public bool m_bAllTaskStopped = false;

		/// <summary>
		/// Raised by AddTaskGroupXP on every XP gain, before any level-up check.
		/// </summary>
		[Newtonsoft.Json.JsonIgnore]
		[HideInInspector]
		public SimpleCallBack m_oOnTaskXPChange;

		/// <summary>
		/// XP toward the next fight level and the amount that level needs; any excess carries over
		/// on level-up.
		/// </summary>
		public float m_fAttackXPForCurrentLevel = 0;
		public float m_fAttackMaxXPForCurrentLevel = 0;
		public int m_iCurrentAttackLevel = 0;
		/// <summary>
		/// Fight points waiting to be spent; the assign flag stays true until PointAssigned clears
		/// it.
		/// </summary>
		public int m_iNbFightXPPointLeft = 0;
		public bool m_bNeedToAssignFightXPPoint = false;

		/// <summary>
		/// Points already spent per attribute; they are saved and re-added to stats by
		/// ApplyXPPointDistributeAfterGetData, because the stats themselves are not saved.
		/// </summary>
		public int m_iNbXPPointToMaxStamina = 0;
		public int m_iNbXPPointToStrength = 0;
		public int m_iNbXPPointToEndurance = 0;
		public int m_iNbXPPointToDexterity = 0;
		public int m_iNbXPPointToMind = 0;

		// from carpet, light temporary light
		public bool m_bGridCellChangeLight = false;

		/// <summary>
		/// Brings every vital back to its fresh-spawn values. It sets life through the setter, so
		/// m_oCharacterCarac must be linked first, and life listeners fire.
		/// </summary>
		public void Reset(Character oCharacter)
		{
			m_bControlTaken = false;
			m_fLife = m_oCharacterCarac.m_fFullLife.GetFloatValue();
			m_fStamina = m_oCharacterCarac.m_fMaxStamina.GetFloatValue();
			// Victims start at zero mood and every other family at full mood.
			if (oCharacter.m_eCharacterFamily == CharacterFamily.VICTIM)
				m_fCurrentMood = 0.0f;
			else m_fCurrentMood = F_FULL_MOOD;
			m_fTaskMoodBonus = 0.0f;
			m_fHiding = 0.0f;
			m_fStunnedTimeLeft = 0.0f;
			m_fCocconTimeLeft = 0.0f;
			m_fFreezeInStoneTimeLeft = 0.0f;
			// A fresh character starts with a full stomach (4 days) and a 48-hour sleep reserve.
			m_fTotalFoodDayLeft = F_NB_DAY_STOMACH_FULL;
			m_fNeedDaySleep = F_DAY_IN_HOUR_SLEEP;
			m_bSleeping = false;
			m_oWatchedTaskEnable.Clear();
			// Enables each task group whose default flag is set, checked by group index.
			for (int i = 0; i < TaskManager.m_icNbTaskGroup; ++i)
			{
				if (TaskManager.m_sTaskManager.IsTaskDefaultEnabled((TaskManager.TaskGroupType)i)) m_oWatchedTaskEnable.Add((TaskManager.TaskGroupType)i);
			}
			// Reallocates only when the group count changed, then zeroes every entry.
			if (m_iTask_XP.Length != TaskManager.m_icNbTaskGroup)
				m_iTask_XP = new float[TaskManager.m_icNbTaskGroup];
			for (int i = 0; i < m_iTask_XP.Length; ++i)
			{
				m_iTask_XP[i] = 0;
			}

			m_fAttackXPForCurrentLevel = 0;
			// Starts from the first-level threshold; GoNextLevel multiplies it at each level.
			m_fAttackMaxXPForCurrentLevel = GamePlayDataBase.Instance.XP_FIGHT_LEVEL_UP_FIRST._ValueF;
			m_iCurrentAttackLevel = 0;
			m_iNbFightXPPointLeft = 0;
			m_bNeedToAssignFightXPPoint = false;
			m_iNbXPPointToMaxStamina = 0;
			m_iNbXPPointToStrength = 0;
			m_iNbXPPointToEndurance = 0;
			m_iNbXPPointToDexterity = 0;
			m_iNbXPPointToMind = 0;

			m_bGridCellChangeLight = false;
		}
	};
	
	#endregion

	/// <summary>
	/// Key for cross-reference resolution in save data; OnEnable makes a new one and GetData
	/// overwrites it with the saved one.
	/// </summary>
	[HideInInspector]
	public string sUniqueID;

	public const float F_FULL_MOOD = 100.0f;
	/// <summary>
	/// Period of the two vital coroutines in seconds; the real elapsed time is measured and passed
	/// on.
	/// </summary>
	const float F_UPDATE_VITAL_OFTEN_DELTA_TIME = 0.3f;
	const float F_UPDATE_VITAL_RARELY_TIME = 1f; // Update Vital rarely ^^

	/// <summary>
	/// Stomach capacity in days; hunger thresholds below compare m_fTotalFoodDayLeft to these day
	/// values.
	/// </summary>
	public const float F_NB_DAY_STOMACH_FULL = 4f;

	/// <summary>
	/// Thresholds are strict less-than: 2.0 days left needs food but is not hungry, 1.8 is hungry,
	/// 0.5 is very hungry, and exactly 0 is starving.
	/// </summary>
	public const float F_FOOD_NB_DAY_NEED_TO_EAT = 2.1f;
	public const float F_FOOD_NB_DAY_HUNGRY = 1.9f;
	public const float F_FOOD_NB_DAY_VERY_HUNGRY = 0.6f;
	public const float F_FOOD_NB_DAY_MAX_EAT_EACH_TIME = 2f;

	/// <summary>
	/// Sleep reserve caps in hours: full at 48 or more, sleepy at 28.8 or less.
	/// </summary>
	public const float F_DAY_IN_HOUR_SLEEP = 48f;
	public const float F_DAY_IN_HOUR_IS_SLEEPY = 28.8f;
	public const float F_DAY_IN_HOUR_FIRST_SLEEP = 48f;

	public const float F_MOOD_FOOD_MAX_PENALTY = -30f;
	public const float F_MOOD_MAX_EAT_COOKED_FOOD = 5f;
	public const float F_MOOD_COOKED_FOOD_EAT_DURATION_DAY = 1f;
	public const float F_MOOD_MUSHROOM_EAT = 10f;
	public const float F_MOOD_MUSHROOM_EAT_DURATION_DAY = 1f;

	public const float F_SLIGHT_HURT_FACTOR = 0.8f;
	public const float F_HURT_FACTOR = 0.5f;
	/// <summary>
	/// Compared with a strict less-than: with full life 10, life 2.9 is near death and life 3 is
	/// not.
	/// </summary>
	private const float F_NEAR_DEATH_THRESHOLD_PERCENT = 0.3f; // 30% life or less = near death

	public const float F_MAX_LIFE_ARBITRARY = 50000;
	public const float F_MAX_MIND_ARBITRARY = 1000;

	/// <summary>
	/// Replaced in Awake by a new instance, so inspector values on this field do not carry over.
	/// </summary>
	public CharacterCarac m_oCharacterCarac;
	/// <summary>
	/// Replaced by GetData on load; InitVital must then relink its stats.
	/// </summary>
	public CharacterVital m_oCharacterVital = new CharacterVital();

	//system grab object
	public List<ObjectOnMapMoving> m_oObjectGrabbedList = new List<ObjectOnMapMoving>();

	public CharacterAI m_oCharaterAI;
	public CharacterDisplay m_oCharacterDisplay;
	public CharacterMove m_oCharacterMove;

	protected Squeesh m_oSqueesh;

	public delegate void CallbackCharacter(Character oCharacter);

	public CallbackCharacter m_oCallDisable;

	/// <summary>
	/// Raised alongside the per-character near-death hooks, from inside their null checks.
	/// </summary>
	public static CallbackCharacter m_oGlobalCallEnterNearDeath;
	public static CallbackCharacter m_oGlobalCallExitNearDeath;

	public GameSpriteColor m_oSpriteColor;

	public ObjectOnMapMonsterBed m_oBed;
	public CharacterMoodManager m_oCharacterMoodManager = new CharacterMoodManager();
	protected MoodParamSimple m_oGeneralMood = new MoodParamSimple();
	[HideInInspector]
	public List<CharacterModifierAutoAdd> m_oCharacterTempModifierList = new List<CharacterModifierAutoAdd>();
	public List<CharacterTraits> m_oCharacterTraits = new List<CharacterTraits>();

	public DrawPath m_oDisplayPath;

	public bool m_bSelected;

	public SimpleCallBack m_OnSelectedCallback, m_OnUnSelectedCallback;

	public CharacterFamily m_eCharacterFamily;
	public CharacterType m_eCharacterType;

	public CharacterVisibility m_oCharacterVisibility;

	[HideInInspector]
	public CircleCollider2D m_oBetweenCharacterCollision;

	public CharacterEquipementSlotList m_oCharacterEquipementSlots = new CharacterEquipementSlotList();

	public GameObject m_oGrabingPositionParent;

	/// <summary>
	/// Kept without duplicates by RefreshActiveList; OnDisable removes the character directly.
	/// </summary>
	static public List<Character> m_oActiveAndControlledCharacterList = new List<Character>();

	/// <summary>
	/// Per-type registry; OnEnable creates the list for a type on first use.
	/// </summary>
	static public Dictionary<CharacterType, List<Character>> m_oCharacterForCharacterType = new Dictionary<CharacterType, List<Character>>();

	public List<ObjectOnMapFuncEquipementWearable> m_oWearableShield = new List<ObjectOnMapFuncEquipementWearable>();

	public enum CharacterSituation
	{
		ON_MAP,
		MISSION,
		NOT_ACTIVE
	}
	/// <summary>
	/// What a fight point is spent on; the order is the one the random draw uses.
	/// </summary>
	public enum UpgradeFightPointType
	{
		ATTRIBUT_STRENGTH,
		ATTRIBUT_ENDURANCE,
		ATTRIBUT_DEXTERITY,
		ATTRIBUT_MIND,
		MAX_STAMINA
	}
	/// <summary>
	/// Set through SetSituation so components and registries follow; OnEnable also assigns it
	/// directly.
	/// </summary>
	public CharacterSituation m_oCharacterSituation;
	public delegate void DieCallback(Character oCharacter);
	/// <summary>
	/// Static death listener raised at the end of OnDie, after loot drops and releases.
	/// </summary>
	static public DieCallback m_sSomeOneDie;

	public delegate void OnChangeSituation(Character oCharacter);
	static public OnChangeSituation m_oOnChangeSituationCallback;
	public SimpleCallBack m_sNameChange;
	public SimpleCallBack m_sSituationChange;
	public CallBackEat m_oCallbackEat;

	public delegate void CallbackEquip(ObjectOnMapFuncEquipement oCharacter);
	public CallbackEquip m_oCallEquip;
	public CallbackEquip m_oCallRemoveEquip;

	bool m_oCharacterIsConfigure = false;
	bool m_oCharacterReady = false;
	public bool m_oCharacterPowerConfigure = false;

	/// <summary>
	/// Permanent modifier created in OnEnable and removed in OnDisable; GetData loads its values
	/// and applies it again.
	/// </summary>
	[HideInInspector]
	public CharacterModifierAttributPermanent m_oBedModifier;

	public int iSeed;

	private string m_oCharacterName;
	private string m_oFirstName;
	public LocalizeEnum m_oDescription;
	public LocalizeEnum m_oCharacterTypeDescription;

	// call when it's ready
	static public RefResolver<Character> m_sCharacterResolve = new RefResolver<Character>(oCharacter => oCharacter.sUniqueID,
		(Character oCharacter) => { oCharacter.ResolveRef(); });


	/// <summary>
	/// Builds stats, links them into the vital block and hooks life changes before OnEnable's Reset
	/// sets life. The grab anchor falls back to the head when none is assigned.
	/// </summary>
	public virtual void Awake()
	{
		// Init must follow construction so the task bonus slots exist before any lookup.
		m_oCharacterCarac = new CharacterCarac();
		m_oCharacterCarac.Init();
		m_oSqueesh = GetComponentInChildren<Squeesh>();
		// Unsubscribed in OnDestroy, so the handler stays for the component's lifetime and across
		// enable/disable cycles.
		m_oCharacterVital.m_oCallBacks.m_oLifeCallBack += OnLifeChange;
		m_oCharacterEquipementSlots.SetCharacter(this);
		// Must precede the vital Reset in OnEnable, since the life setter clamps through the
		// linked stats.
		InitVital();

		if (m_oGrabingPositionParent == null)
		{
			m_oGrabingPositionParent = m_oCharacterDisplay.m_oHead.gameObject;
		}
	}

	/// <summary>
	/// Reconnects the vital block to the stats, because that link is excluded from JSON; it is
	/// called after each load.
	/// </summary>
	void InitVital()
	{
		m_oCharacterVital.m_oCharacterCarac = m_oCharacterCarac;
	}

	/// <summary>
	/// Delegates setup to the configurator, then refreshes attack behaviour, which may depend on
	/// the configured values.
	/// </summary>
	public void ConfigureCharacter(bool bAfterLoad)
	{
		Singleton<CharacterConfigurator>.m_sInstance.Configure(this, bAfterLoad);
		m_oCharaterAI.UpdateAttackeBehave();
	}
	//all the caracteristics in relation to another
	public void ConfigureRandomCarateristic(int iNbTaskPonus, int iNbFightLevel)
	{
		Singleton<CharacterConfigurator>.m_sInstance.ConfigureRandomCaracteristic(this, iNbTaskPonus, iNbFightLevel);
	}

	/// <summary>
	/// Runs in two passes. The first undoes the current situation: leaving MISSION or NOT_ACTIVE
	/// re-enables display, visibility, movement and AI and refreshes the grid position. The second
	/// applies the new situation. Setting NOT_ACTIVE while already NOT_ACTIVE therefore re-enables
	/// and then disables everything again.
	/// </summary>
	public virtual void SetSituation(CharacterSituation oCharacterSituation)
	{
		// Switches on the old value, before it is overwritten.
		switch (m_oCharacterSituation)
		{
			case CharacterSituation.ON_MAP:
				break;
			case CharacterSituation.MISSION:
			case CharacterSituation.NOT_ACTIVE:
				m_oCharacterDisplay.Show(true);
				m_oCharacterDisplay.RefreshSpriteDepth();
				m_oCharacterDisplay.enabled = true;
				m_oCharacterVisibility.enabled = true;
				m_oCharacterMove.enabled = true;
				m_oCharaterAI.enabled = true;
				m_oCharacterMove.RefreshGridPosition();
				break;
			default:
				break;
		}

		// The second switch reads the new value assigned here.
		m_oCharacterSituation = oCharacterSituation;

		// Off-map states disable components, move the character to a far-off position, clear
		// selection and give up the bed.
		switch (m_oCharacterSituation)
		{
			case CharacterSituation.ON_MAP:

				break;
			case CharacterSituation.MISSION:
			case CharacterSituation.NOT_ACTIVE:
				m_oCharacterVisibility.enabled = false;
				m_oCharacterDisplay.enabled = false;
				m_oCharacterDisplay.Show(false);
				m_oCharacterMove.enabled = false;
				m_oCharaterAI.enabled = false;
				// A distant position keeps the hidden character away from anything that checks
				// world positions.
				transform.position = new Vector3(-100000f, -100000f, 0);
				if (m_bSelected)
				{
					MapBuilderInteraction.m_sMapEditorInteraction.UnselectGameObject(this.gameObject);
				}
				if (m_oBed != null)
				{
					m_oBed.UnAssignMonster();
					m_oBed = null;
				}

				break;
			default:
				break;
		}
		if (m_sSituationChange != null) m_sSituationChange();
		if (m_oOnChangeSituationCallback != null) m_oOnChangeSituationCallback(this);
		RefreshActiveList();
	}

	public CharacterSituation GetSituation()
	{
		return m_oCharacterSituation;
	}
	/// <summary>
	/// only use in condition never use use in Update or useless update
	/// </summary>
	/// <returns></returns>
	public bool IsActiveAndControlled()
	{
		// IsControlled is queried on the AI each call, so the result is not cached.
		return GetSituation() != CharacterSituation.NOT_ACTIVE && m_oCharaterAI.IsControlled();
	}

	/// <summary>
	/// Happen after load all character from a map possible reference to resolve etc...
	/// </summary>
	public virtual void InitCharacter()
	{
		// Marks the character ready only after its grid position matches its transform;
		// IsCharacterReady reports this flag.
		m_oCharacterMove.RefreshGridPosition();
		m_oCharacterReady = true;
	}

	/// <summary>
	/// Syncs the static active list with IsActiveAndControlled; SetSituation calls it after each
	/// change, and control changes need another call.
	/// </summary>
	public virtual void RefreshActiveList()
	{
		if (IsActiveAndControlled())
		{
			if (!m_oActiveAndControlledCharacterList.Contains(this)) m_oActiveAndControlledCharacterList.Add(this);
		}
		else
		{
			m_oActiveAndControlledCharacterList.Remove(this);
		}
	}
	/// <summary>
	/// Happen after load all character from a map possible reference to resolve etc...
	/// </summary>
	public bool IsCharacterReady()
	{
		return m_oCharacterReady;
	}

	/// <summary>
	/// Only the life hook is undone here; the other subscriptions are paired in OnEnable and
	/// OnDisable.
	/// </summary>
	public virtual void OnDestroy()
	{
		m_oCharacterVital.m_oCallBacks.m_oLifeCallBack -= OnLifeChange;
	}

	/// <summary>
	/// Spawn or re-spawn path: it resets vitals, registers in the static lists, clears temporary
	/// modifiers, starts both vital coroutines and gives the character a fresh unique ID and bed
	/// modifier.
	/// </summary>
	public virtual void OnEnable()
	{
		m_oBed = null;

		m_bInFunctionGrab = false;

		// Reset runs first so the coroutines and listeners start from fresh vitals.
		m_oCharacterVital.Reset(this);
		// Passing ON_MAP undoes any earlier off-map state and refreshes the active list.
		SetSituation(CharacterSituation.ON_MAP);
		m_oCharacterSituation = CharacterSituation.ON_MAP;
		m_oCharacterCarac.m_fWalkingSpeed.m_oOnAttributChange += OnWalkingSpeedChange;

		m_oCharacterList.Add(this);

		// Creates the per-type list on first use so the Add below has a target.
		if (m_oCharacterForCharacterType.ContainsKey(m_eCharacterType) == false)
			m_oCharacterForCharacterType.Add(m_eCharacterType, new List<Character>());
		m_oCharacterForCharacterType[m_eCharacterType].Add(this);

		//remove temp modifier
		for (int i = 0; i < m_oCharacterTempModifierList.Count; i++, i--)
		{
			// The loop's i++, i-- keeps i at 0, so each pass removes the first entry.
			// RemoveFromCharacter must take the modifier out of this list for the loop to end.
			m_oCharacterTempModifierList[i].RemoveFromCharacter();
		}
		//for enum MOOD ? -> variable mood 
		InitParamMoodList();

		// Both loops check the situation on every tick, so off-map characters keep the coroutines
		// but skip the updates.
		StartCoroutine(UpdateVitalOftenLoop());

		StartCoroutine(UpdateVitalRarely());

		m_oDisplayPath = GetComponentInChildren<DrawPath>();
		if (m_oDisplayPath != null) m_oDisplayPath.gameObject.SetActive(false);
		m_bSelected = false;
		m_oCharacterDisplay.m_oCharacter = this;
		m_oCharacterDisplay.InitAllGauge();
		m_oCharacterDisplay.PickRandomSkinIndex();
		// A new ID on each enable; GetData overwrites it when loading.
		sUniqueID = ToolExt.GetUniqueKey();
		// Fresh bed modifier each enable; OnDisable removes it and sets the field to null.
		m_oBedModifier = new CharacterModifierAttributPermanent();
		m_oBedModifier.AddToCharacter(this);

		m_oCharacterMove.m_oOnGridPosChangeCallback += OnGridPosChange;

		// Difficulty and sandbox settings apply after vitals and modifiers are set up, so they act
		// on the reset values.
		Singleton<DifficultyManager>.m_sInstance.ApplyDifficulty(this);
		Singleton<SandboxManager>.m_sInstance.ApplySandbox(this);
	}

	/// <summary>
	/// Mirrors OnEnable: it unregisters, strips modifiers and traits, goes NOT_ACTIVE, drops
	/// equipment and removes the bed modifier.
	/// </summary>
	public virtual void OnDisable()
	{
		m_oCharacterCarac.m_fWalkingSpeed.m_oOnAttributChange -= OnWalkingSpeedChange;

		m_oCharacterList.Remove(this);

		// Assumes OnEnable created this type's list; the type must not have changed since then.
		m_oCharacterForCharacterType[m_eCharacterType].Remove(this);

		//remove temp modifier
		for (int i = 0; i < m_oCharacterTempModifierList.Count; i++, i--)
		{
			// Same index pattern as in OnEnable: it relies on each removal shrinking the list.
			m_oCharacterTempModifierList[i].RemoveFromCharacter();
		}
		if (m_oCallDisable != null) m_oCallDisable(this);
		if (m_bSelected) OnUnselected();

		m_oCharacterTempModifierList.Clear();
		m_oCharacterReady = false;
		m_oCharacterDisplay.RemoveAllGauge();

		for (int i = 0; i < m_oCharacterTraits.Count; ++i)
		{
			m_oCharacterTraits[i].RemoveFromCharacter();
		}
		m_oCharacterTraits.Clear();

		// Going NOT_ACTIVE also unselects the character, releases the bed and refreshes the active
		// list.
		SetSituation(CharacterSituation.NOT_ACTIVE);

		m_oBedModifier.RemoveFromCharacter();
		m_oBedModifier = null;

		m_oCharacterEquipementSlots.DeleteAllEquipe();
		m_oCharacterEquipementSlots.ResetNbSlot();

		// Removes the character directly, since AI control may still read as active at this point.
		m_oActiveAndControlledCharacterList.Remove(this);

		m_oCharacterMove.m_oOnGridPosChangeCallback -= OnGridPosChange;

		m_oCharacterDisplay.ResetSkin();
	}

	/// <summary>
	/// Listener on the walking-speed attribute, subscribed in OnEnable, that copies the new value
	/// into movement.
	/// </summary>
	public void OnWalkingSpeedChange()
	{
		m_oCharacterMove.m_fSpeed = m_oCharacterCarac.m_fWalkingSpeed.GetFloatValue();
	}

	/// <summary>
	/// Called through the vital life callback after every life set; it reports death and crossings
	/// of the near-death threshold (30% of full life).
	/// </summary>
	public virtual void OnLifeChange(float fOldLife, float fNewLife)
	{
		float fZeroLife = 0;
		// Fires only when life moves from nonzero to zero, so repeated zero sets do not call OnDie
		// again.
		if (fOldLife != fZeroLife && fNewLife == fZeroLife) OnDie();

		// Compares old and new life with the same threshold, so the hooks fire only on a crossing.
		// With full life 10, going 4 to 2 enters near death, and 2 to 1 fires nothing.
		bool bOldNearDeath = fOldLife < m_oCharacterCarac.m_fFullLife.GetFloatValue() * F_NEAR_DEATH_THRESHOLD_PERCENT;
		bool bNewNearDeath = fNewLife < m_oCharacterCarac.m_fFullLife.GetFloatValue() * F_NEAR_DEATH_THRESHOLD_PERCENT;
		if (!bOldNearDeath && bNewNearDeath)
		{
			if (m_oCharacterVital.m_oCallBacks.m_oCallEnterNearDeath != null)
			{
				m_oCharacterVital.m_oCallBacks.m_oCallEnterNearDeath();
				if (m_oGlobalCallEnterNearDeath != null) m_oGlobalCallEnterNearDeath(this);
			}
		}
		else if (bOldNearDeath && !bNewNearDeath)
		{
			if (m_oCharacterVital.m_oCallBacks.m_oCallExitNearDeath != null)
			{
				m_oCharacterVital.m_oCallBacks.m_oCallExitNearDeath();
				if (m_oGlobalCallExitNearDeath != null) m_oGlobalCallExitNearDeath(this);
			}
		}
	}

	/// <summary>
	/// Same strict 30% test as OnLifeChange.
	/// </summary>
	public bool IsNearDeath()
	{
		return m_oCharacterVital.m_fLife < m_oCharacterCarac.m_fFullLife.GetFloatValue() * F_NEAR_DEATH_THRESHOLD_PERCENT;
	}

	/// <summary>
	/// Order matters: loot drops first, then the current task stops, grabbed objects and equipment
	/// drop, and the global death listeners run last.
	/// </summary>
	public virtual void OnDie()
	{
		OnDeadLoot();
		m_oCharaterAI.m_oTaskPool.StopCurrentTask();
		ReleaseAllGrabbedObject();
		m_oCharacterEquipementSlots.DropAll();
		if (m_sSomeOneDie != null) m_sSomeOneDie(this);
	}

	/// <summary>
	/// name of character can be First + space + Last name or just a first name
	/// </summary>
	/// <returns></returns>
	public virtual string GetName()
	{
		return m_oCharacterName;
	}

	/// <summary>
	/// Exemple "Firstname Lastname" or "Firstname"
	/// </summary>
	/// <returns></returns>
	public virtual string GetFirstName()
	{
		return m_oFirstName;
	}

	/// <summary>
	/// The first name is the text before the first space: "Ann Lee" gives "Ann". With no space, or
	/// a leading space (index 0), the whole name is used. The name-change callback fires
	/// afterwards.
	/// </summary>
	public virtual void SetName(string sName)
	{
		m_oCharacterName = sName;
		int iSpace = m_oCharacterName.IndexOf(' ');
		if (iSpace > 0)
		{
			m_oFirstName = m_oCharacterName.Substring(0, iSpace);
		}
		else
		{
			m_oFirstName = m_oCharacterName;
		}
		if(m_sNameChange != null) m_sNameChange();
	}

	/// <summary>
	/// Stores the description and passes it to the configurator.
	/// </summary>
	public virtual void SetDescription(LocalizeEnum oDescription)
	{
		m_oDescription = oDescription;
		Singleton<CharacterConfigurator>.m_sInstance.TakeDescription(m_oDescription);
	}

	public virtual void InitParamMoodList()
	{
	}

	/// <summary>
	/// Measures the real elapsed time around each wait, because WaitForSeconds uses scaled time and
	/// may run past 0.3 s; the measured delta keeps refill rates correct.
	/// </summary>
	IEnumerator UpdateVitalOftenLoop()
	{
		float fDetlatTimeOften = 0f;
		while (true)
		{
			ProfilerManager.ProfileBegin();

			float fTime = Time.time;
			// Time is read before the wait, so the delta covers the wait plus any frame overshoot.
			yield return new WaitForSeconds(F_UPDATE_VITAL_OFTEN_DELTA_TIME);
			fDetlatTimeOften = Time.time - fTime;

			// Time elapsed while not ON_MAP is dropped, not carried into the next tick.
			if (m_oCharacterSituation == CharacterSituation.ON_MAP)
			{
				UpdateVitalsOften(fDetlatTimeOften);
			}

			ProfilerManager.Profile("End Vital often");
		}
	}

	/// <summary>
	/// One-second variant of the same loop, driving food, sleep and hurt moods.
	/// </summary>
	IEnumerator UpdateVitalRarely()
	{
		float fDetlatTimeRarely = 0f;

		while (true)
		{
			ProfilerManager.ProfileBegin();

			float fTime = Time.time;
			yield return new WaitForSeconds(F_UPDATE_VITAL_RARELY_TIME);
			fDetlatTimeRarely = Time.time - fTime;

			if (m_oCharacterSituation == CharacterSituation.ON_MAP)
			{
				UpdateVitalsRarely(fDetlatTimeRarely);
			}

			ProfilerManager.Profile("End Vital Rarely");
		}
	}

	//update vital need for rest, eat etc...
	public virtual void UpdateVitalsRarely(float fDeltaTime)
	{
		//food
		m_oCharacterVital.m_fTotalFoodDayLeft -= DayNight.InGameSecondToDay(fDeltaTime);
		// Clamps the stomach reserve to [0, 4] days; food eaten beyond capacity in EatFood is cut
		// off here. The checks that follow raise exactly one food mood event per tick.
		m_oCharacterVital.m_fTotalFoodDayLeft = Mathf.Clamp(m_oCharacterVital.m_fTotalFoodDayLeft, 0f, F_NB_DAY_STOMACH_FULL);
		if (m_oCharacterVital.m_oCallBacks.m_oFoodLevelChanged != null)
		{
			m_oCharacterVital.m_oCallBacks.m_oFoodLevelChanged();
		}
		// Exact zero is reachable because of the clamp above.
		if (m_oCharacterVital.m_fTotalFoodDayLeft == 0)
		{
			m_oCharacterMoodManager.OnEvent(MoodEventType.MOOD_FOOD_STARVING);
		}
		else
		{
			if (IsVeryHungry())
				m_oCharacterMoodManager.OnEvent(MoodEventType.MOOD_FOOD_VERY_HUNGRY);
			else if (IsHungry())
				m_oCharacterMoodManager.OnEvent(MoodEventType.MOOD_FOOD_HUNGRY);
			else
				m_oCharacterMoodManager.OnEvent(MoodEventType.MOOD_FOOD_OK);
		}

		// Character need sleep
		if (m_oCharacterVital.m_bSleeping)
		{
			// A need of zero or less means sleeping gives no reserve; this also avoids dividing by
			// zero.
			if (m_oCharacterCarac.m_fSleepHourNeeded.GetFloatValue() > 0)
			{
				// A bed adds its reduce-duration factor, so a value of 0.5 makes sleep refill 1.5
				// times faster.
				float fSleepFactor = 1;
				if (m_oBed != null)
				{
					fSleepFactor += m_oBed.m_fReduceSleepDurationFactor;
				}
				// Each hour asleep adds 24 divided by the hours needed. With 8 hours needed and no
				// bed, one hour adds 3, and a full 8-hour night adds 24, one day's reserve.
				m_oCharacterVital.m_fNeedDaySleep += DayNight.IngameSecondToHour(fDeltaTime) * (24f / m_oCharacterCarac.m_fSleepHourNeeded.GetFloatValue()) * fSleepFactor;
			}
		}
		else
		{
			// Awake time drains the reserve at 24 hours per in-game day, one hour per in-game
			// hour.
			m_oCharacterVital.m_fNeedDaySleep -= DayNight.InGameSecondToDay(fDeltaTime) * 24f;
		}

		// Upper bound of 96 hours, twice the full-sleep level.
		m_oCharacterVital.m_fNeedDaySleep = Mathf.Clamp(m_oCharacterVital.m_fNeedDaySleep, 0, F_DAY_IN_HOUR_SLEEP * 2);
		// Reserve at exactly zero means not enough sleep; any positive value counts as enough.
		if (m_oCharacterVital.m_fNeedDaySleep == 0)
			m_oCharacterMoodManager.OnEvent(MoodEventType.MOOD_NOT_ENOUGH_SLEEP);
		else
			m_oCharacterMoodManager.OnEvent(MoodEventType.MOOD_ENOUGH_SLEEP);

		if (m_oCharacterVital.m_oCallBacks.m_oSleepLevelChanged != null)
		{
			m_oCharacterVital.m_oCallBacks.m_oSleepLevelChanged();
		}

		// vital mood
		if (IsHurt())
		{
			// Checks run from most severe down: below 50% life is hurt, below 80% is slightly
			// hurt, and anything else is not hurt.
			m_oCharacterMoodManager.OnEvent(MoodEventType.MOOD_HURT);
		}
		else if (IsSlightyHurt())
		{
			m_oCharacterMoodManager.OnEvent(MoodEventType.MOOD_SLIGHTLY_HURT);
		}
		else
		{
			m_oCharacterMoodManager.OnEvent(MoodEventType.MOOD_NOT_HURT);
		}
	}

	//update all time
	public virtual void UpdateVitalsOften(float fDeltaTime)
	{
		//stamina
		if (m_oCharacterVital.m_oCallBacks.m_oMoodLevelChanged != null) m_oCharacterVital.m_oCallBacks.m_oMoodLevelChanged();
		// Endurance scales refill by a percentage per point, with F_FULL_MOOD (100) as the
		// divisor. With endurance 10 and a 5% rate the factor is 1.5.
		float fEnduranceFactor = 1.0f + (m_oCharacterCarac.m_oEndurance.GetIntValue() * GamePlayDataBase.Instance.ENDURANCE_TO_STAMINA_REFIL_PERCENTAGE._ValueF / F_FULL_MOOD);
		// Continuing that example, an increase of 2.5 per second over 0.3 s gives 2.5 × 0.3 × 1.5
		// = 1.125 stamina.
		m_oCharacterVital.m_fStamina += m_oCharacterCarac.m_fStaminaIncrease.GetFloatValue() * fDeltaTime * fEnduranceFactor;
		// Capping after the add means each tick can fire the stamina callback twice.
		if (m_oCharacterVital.m_fStamina > m_oCharacterCarac.m_fMaxStamina.GetFloatValue())
		{
			m_oCharacterVital.m_fStamina = m_oCharacterCarac.m_fMaxStamina.GetFloatValue();
		}
		//modifier temp
		for (int i = 0; i < m_oCharacterTempModifierList.Count; i++)
		{
			// An Update may remove its own modifier. When the count drops, the index steps back so
			// the entry that moved into this slot is not skipped.
			int iCount = m_oCharacterTempModifierList.Count;

			m_oCharacterTempModifierList[i].Update(fDeltaTime);

			// The same pattern follows for traits.
			if (iCount != m_oCharacterTempModifierList.Count)
				i--;
		}
		for (int i = 0; i < m_oCharacterTraits.Count; i++)
		{
			int iCount = m_oCharacterTraits.Count;

			m_oCharacterTraits[i].Update(fDeltaTime);

			if (iCount != m_oCharacterTraits.Count)
				i--;
		}
		// The AI tick runs after modifiers and traits, so it sees their updated effects.
		m_oCharaterAI.UpdateVitalsOften(fDeltaTime);
	}

	/// <summary>
	/// Call when this character change of grid cell position do some apply apply when enter or quit compose grid.
	/// </summary>
	public virtual void OnGridPosChange()
	{
		// watch if new cell has light
		m_oCharacterVital.m_bGridCellChangeLight = GridMap.m_sGridMap.GetLight(m_oCharacterMove.m_oGridPos.x, m_oCharacterMove.m_oGridPos.y) > 0;
	}

	/// <summary>
	/// The trait is built against these stats, added to the list, then applied to the character.
	/// </summary>
	public void AddTraits(TraitsType eTraitsType)
	{
		CharacterTraits oTraits = Singleton<CharacterTraitsManager>.m_sInstance.CreateTraits(eTraitsType, m_oCharacterCarac);
		m_oCharacterTraits.Add(oTraits);
		oTraits.AddToCharacter(this);
	}

	/// <summary>
	/// Only takes matching traits out of the list. The count check steps back after each removal,
	/// so consecutive matches are all removed.
	/// </summary>
	public void RemoveTraits(TraitsType eTraitsType)
	{
		for (int i = 0; i < m_oCharacterTraits.Count; i++)
		{
			int iCount = m_oCharacterTraits.Count;
			if (m_oCharacterTraits[i].m_eTraitsType == eTraitsType)
			{
				m_oCharacterTraits.RemoveAt(i);
			}

			if (iCount != m_oCharacterTraits.Count)
				i--;
		}
	}

	/// <summary>
	/// Returns null when no trait of that type is present.
	/// </summary>
	public CharacterTraits GetFirstTraits(TraitsType eTraitsType)
	{
		for (int i = 0; i < m_oCharacterTraits.Count; i++)
		{
			if (m_oCharacterTraits[i].m_eTraitsType == eTraitsType) return m_oCharacterTraits[i];
		}
		return null;
	}

	/// <summary>
	/// Strict test at 80% of full life; IsHurt uses 50%.
	/// </summary>
	public bool IsSlightyHurt()
	{
		return (m_oCharacterVital.m_fLife < m_oCharacterCarac.m_fFullLife.GetFloatValue() * F_SLIGHT_HURT_FACTOR);
	}

	public bool IsHurt()
	{
		return (m_oCharacterVital.m_fLife < m_oCharacterCarac.m_fFullLife.GetFloatValue() * F_HURT_FACTOR);
	}

	/// <summary>
	/// The three food tests share m_fTotalFoodDayLeft with strict thresholds of 2.1, 1.9 and 0.6
	/// days.
	/// </summary>
	public bool NeedToEat()
	{
		return m_oCharacterVital.m_fTotalFoodDayLeft < F_FOOD_NB_DAY_NEED_TO_EAT;
	}

	public bool IsHungry()
	{
		return m_oCharacterVital.m_fTotalFoodDayLeft < F_FOOD_NB_DAY_HUNGRY;
	}

	public bool IsVeryHungry()
	{
		return m_oCharacterVital.m_fTotalFoodDayLeft < F_FOOD_NB_DAY_VERY_HUNGRY;
	}

	/// <summary>
	/// Food type the character preferes the most at first.
	/// exemple : if its sorcerer order should be ObjectOnMapType.FOOD_BRAIN, ObjectOnMapType.FOOD_FLESH etc
	/// </summary>
	/// <returns></returns>
	public List<ObjectOnMapType> GetFoodAlternativeType_PriorityDecreaseOrder()
	{
		// Each preferred base type expands into concrete types, cooked before raw for flesh, blood
		// and brain. Meatballs can appear more than once, and types outside the switch add
		// nothing.
		List<ObjectOnMapType> oTypeListEat = new List<ObjectOnMapType>();

		for (int i = 0; i < m_oCharacterCarac.m_oFoodEatPrefer.Length; ++i)
		{
			switch (m_oCharacterCarac.m_oFoodEatPrefer[i])
			{
				// Only these four base types are handled.
				case ObjectOnMapType.FOOD_FLESH:
					oTypeListEat.Add(ObjectOnMapType.FOOD_COOKED_FLESH);
					oTypeListEat.Add(ObjectOnMapType.FOOD_FLESH);
					oTypeListEat.Add(ObjectOnMapType.FOOD_MEATBALL);
					oTypeListEat.Add(ObjectOnMapType.FLESH_FOOD_SMOKED);
					break;
				case ObjectOnMapType.FOOD_BONE:
					oTypeListEat.Add(ObjectOnMapType.FOOD_BONE);
					oTypeListEat.Add(ObjectOnMapType.FOOD_MEATBALL);
					break;
				case ObjectOnMapType.FOOD_BLOOD:
					oTypeListEat.Add(ObjectOnMapType.FOOD_COOKED_BLOOD);
					oTypeListEat.Add(ObjectOnMapType.FOOD_BLOOD);
					oTypeListEat.Add(ObjectOnMapType.FOOD_MEATBALL);
					oTypeListEat.Add(ObjectOnMapType.BLOOD_FOOD_SMOKED);
					break;
				case ObjectOnMapType.FOOD_BRAIN:
					oTypeListEat.Add(ObjectOnMapType.FOOD_COOKED_BRAIN);
					oTypeListEat.Add(ObjectOnMapType.FOOD_BRAIN);
					oTypeListEat.Add(ObjectOnMapType.FOOD_MEATBALL);
					oTypeListEat.Add(ObjectOnMapType.BRAIN_FOOD_SMOKED);
					break;
			}
		}
		return oTypeListEat;
	}

	/// <summary>
	/// True if the type is among the expanded preferences or the three mushrooms. A character with
	/// no preferences can still eat mushrooms.
	/// </summary>
	public bool CanEat(ObjectOnMapQuantityType oObjectOnMapQuantity)
	{
		List<ObjectOnMapType> oTypeListEat = GetFoodAlternativeType_PriorityDecreaseOrder();
		// Mushrooms are appended after preferences, so they come last in priority.
		oTypeListEat.AddRange(SpecialFoodEat());

		for (int i = 0; i < oTypeListEat.Count; ++i)
		{
			if (oTypeListEat[i] == oObjectOnMapQuantity.m_eObjectType)
			{
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// True only for the three mushroom types listed in SpecialFoodEat.
	/// </summary>
	public bool IsSpecialFood(ObjectOnMapQuantityType oObjectOnMapQuantity)
	{
		return QuantityTypInList(SpecialFoodEat(), oObjectOnMapQuantity);
	}

	/// <summary>
	/// A new list is built on each call, so callers may change it.
	/// </summary>
	public List<ObjectOnMapType> SpecialFoodEat()
	{
		List<ObjectOnMapType> oTypeListEat = new List<ObjectOnMapType>();
		oTypeListEat.Add(ObjectOnMapType.MUSH_ROOM_DOTTIE_FOOD);
		oTypeListEat.Add(ObjectOnMapType.MUSH_ROOM_TESTIBOULE_FOOD);
		oTypeListEat.Add(ObjectOnMapType.MUSH_ROOM_VIOLET_FOOD);
		return oTypeListEat;
	}

	/// <summary>
	/// Linear match on the object's type field.
	/// </summary>
	bool QuantityTypInList(List<ObjectOnMapType> oTypeListEat, ObjectOnMapQuantityType oObjectOnMapQuantity)
	{
		foreach (ObjectOnMapType eType in oTypeListEat)
		{
			if (eType == oObjectOnMapQuantity.m_eObjectType) return true;
		}
		return false;
	}

	/// <summary>
	/// Rations to eat, capped at 2 days per meal and truncated to int. With 4 days of capacity, 1.5
	/// left and 3 rations a day: min(2.5, 2) × 3 = 6. With 3.2 left: 0.8 × 3 = 2.4, giving 2.
	/// </summary>
	public int GetQuantityToEat()
	{
		return (int)(Mathf.Min(F_NB_DAY_STOMACH_FULL - m_oCharacterVital.m_fTotalFoodDayLeft, F_FOOD_NB_DAY_MAX_EAT_EACH_TIME) * m_oCharacterCarac.m_iFoodRationEatPerDay.GetIntValue());
	}

	/// <summary>
	/// Adds days of reserve (quantity divided by rations per day), applies the food's effect, and
	/// raises a mood event if it is rotten.
	/// </summary>
	public virtual void EatFood(float fQuantity, ObjectOnMapFood oFoodObject)
	{
		// Six rations at three per day adds 2 days; the total is clamped later, in
		// UpdateVitalsRarely.
		m_oCharacterVital.m_fTotalFoodDayLeft += fQuantity / m_oCharacterCarac.m_iFoodRationEatPerDay.GetIntValue();
		ObjectOnMapFood oEatFoodObjectEffect = oFoodObject;
		oEatFoodObjectEffect.FoodEffect(this);
		if (oEatFoodObjectEffect.IsRotten())
		{
			m_oCharacterMoodManager.OnEvent(MoodEventType.MOOD_EAT_ROTTEN_FOOD);
		}

		if (m_oCharacterVital.m_oCallBacks.m_oFoodLevelChanged != null)
		{
			m_oCharacterVital.m_oCallBacks.m_oFoodLevelChanged();
		}
		if (m_oCallbackEat != null) m_oCallbackEat(fQuantity);
	}

	/// <summary>
	/// Full at 48 hours or more; IsSleepy is true at 28.8 hours or less.
	/// </summary>
	public bool HasFullSleep()
	{
		return m_oCharacterVital.m_fNeedDaySleep >= F_DAY_IN_HOUR_SLEEP;
	}

	public bool IsSleepy()
	{
		return m_oCharacterVital.m_fNeedDaySleep <= F_DAY_IN_HOUR_IS_SLEEPY;
	}

	/// <summary>
	/// Marks the character as sleeping, moves it onto the bed and disables its collider so other
	/// characters and raycasts ignore it. Mood is raised for monsters only.
	/// </summary>
	public void SleepOnBed(ObjectOnMapMonsterBed oBed)
	{
		m_oCharacterVital.m_bSleeping = true;
		transform.position = oBed.GetCenterWorldPos();
		oBed.DisplayCharacterToSleepOnBed(this);
		m_oCharacterDisplay.StartSleeping();
		if (m_eCharacterFamily == CharacterFamily.MONSTER)
			m_oCharacterMoodManager.OnEvent(MoodEventType.MOOD_SLEEP_ON_GOOD_BED);
		// deactivate collider for raycast and collision
		m_oBetweenCharacterCollision.enabled = false;
	}

	/// <summary>
	/// Same as SleepOnBed, but registers the character as sleeping on the ground.
	/// </summary>
	public void SleepOnFloor()
	{
		m_oCharacterVital.m_bSleeping = true;
		CharacterOnThings.SetOnGroundSleeping(this);
		m_oCharacterDisplay.StartSleeping();
		// deactivate collider for raycast and collision
		m_oBetweenCharacterCollision.enabled = false;
	}

	/// <summary>
	/// Undoes whichever sleep variant applied, chosen by whether a bed is assigned; it also
	/// re-shows the body and re-enables the collider.
	/// </summary>
	public void StopSleeping()
	{
		m_oCharacterVital.m_bSleeping = false;
		m_oCharacterDisplay.m_oBody.gameObject.SetActive(true);
		// Relies on m_oBed still pointing to the bed used by SleepOnBed.
		if (m_oBed != null)
		{
			m_oBed.UnDisplayMonsterToSleepOnBed(this);
		}
		else
		{
			CharacterOnThings.RemoveOnGroundSleeping(this);
		}
		m_oCharacterDisplay.StopSleeping();
		// reactivate collider for raycast and collision
		m_oBetweenCharacterCollision.enabled = true;
	}

	/// <summary>
	/// Support actions give the same XP as attacks.
	/// </summary>
	public void AddSupportXP(Character oTarget)
	{
		AddAttackingXP(oTarget);
	}

	/// <summary>
	/// XP is only granted when a controlled character hits an uncontrolled one; hunter targets use
	/// their own per-hit amount.
	/// </summary>
	public void AddAttackingXP(Character oTarget)
	{
		if (m_oCharaterAI.IsControlled() && !oTarget.m_oCharaterAI.IsControlled())
		{
			float XPPerHIT = GamePlayDataBase.Instance.XP_FIGHT_PER_HIT_DEFAULT._ValueF;
			if (oTarget.m_eCharacterFamily == CharacterFamily.HUNTER) XPPerHIT = GamePlayDataBase.Instance.XP_FIGHT_PER_HIT_HUNTER._ValueF;
			AddXPPoint(XPPerHIT);
		}
	}

	public void AddAttackingXP(ObjectOnMap oTarget)
	{
		//for the moment no exp
	}

	/// <summary>
	/// The floating text shows the session XP times the XP bonus, rounded, without the mind factor
	/// that AddXPPoint applies.
	/// </summary>
	public void AddTrainingXP()
	{
		float XPPerSession = GamePlayDataBase.Instance.TRAINING_XP_PER_SESSION._ValueF;
		AddXPPoint(XPPerSession);
		TextFeedBack.m_sTextFeedBack.DisplayText(ScriptLocalization.TRAINING_XP + " +" + Mathf.RoundToInt(XPPerSession * m_oCharacterCarac.m_fAttackXPBonusPercentage), m_oCharacterDisplay.m_oHat.transform.position + new Vector3(0, 0, 20), true, ColorManager.DarkOrange, 0.3f);
	}

	/// <summary>
	/// Shared path for fight XP: it scales the gain, then levels up at most once per call, carrying
	/// over any excess.
	/// </summary>
	private void AddXPPoint(float XPPerHIT)
	{
		// Mind adds a percentage per point. With 10 XP, mind 20 and 5% per point, the gain is 10 ×
		// (1 + 20 × 5 × 0.01) = 20, before the bonus multiplier.
		m_oCharacterVital.m_fAttackXPForCurrentLevel += XPPerHIT * (1 + m_oCharacterCarac.m_oMind.GetIntValue() * GamePlayDataBase.Instance.MIND_TO_FIGHT_XP_INCREASE._ValueF * 0.01f) * m_oCharacterCarac.m_fAttackXPBonusPercentage;

		// Strict greater-than, so XP exactly equal to the requirement does not level up.
		if (m_oCharacterVital.m_fAttackXPForCurrentLevel > m_oCharacterVital.m_fAttackMaxXPForCurrentLevel)
		{
			// level up
			m_oCharacterVital.m_fAttackXPForCurrentLevel -= m_oCharacterVital.m_fAttackMaxXPForCurrentLevel;
			// The old requirement is subtracted first, then GoNextLevel raises it. A gain above
			// two levels' worth still gives only one level now.
			GoNextLevel();
			if (m_oCharacterVital.m_oCallBacks.m_oCallFightLevelChange != null)
			{
				m_oCharacterVital.m_oCallBacks.m_oCallFightLevelChange();
			}

			m_oCharacterDisplay.BonusImproveFXFight();
			string message = ScriptLocalization.FIGHT_LEVEL.Replace("[FIGHT_LEVEL]", m_oCharacterVital.m_iCurrentAttackLevel.ToString());
			string sMessageFight = GetName() + "   " + ScriptLocalization.FIGHT_LEVEL_UP + " " + message;
			TextFeedBack.m_sTextFeedBack.DisplayText(sMessageFight,
				m_oCharacterDisplay.m_oHead.transform.position + TextFeedBack.F_DECAL_ABOVE_HEAD, false, Color.yellow, 0.5f);
			Singleton<GameUserAlert>.m_sInstance.AlertAnyInfo(GetName() + "  " + ScriptLocalization.USER_ALERT_NEW_FIGHT_LEVEL, ScriptLocalization.USER_ALERT_NEW_FIGHT_LEVEL + System.Environment.NewLine + ScriptLocalization.USER_ALERT_NEW_FIGHT_LEVEL_DESC, 120);
		}
		if (m_oCharacterVital.m_oCallBacks.m_oCallFightXPChange != null)
		{
			m_oCharacterVital.m_oCallBacks.m_oCallFightXPChange();
		}
	}
	/// <summary>
	/// Only call this function for go to next level (ignore xp left over)
	/// </summary>
	public void GoNextLevel()
	{
		// The requirement grows geometrically. With a first requirement of 100 and a factor of
		// 1.5, level 1 needs 150 and level 2 needs 225, until the level count reaches
		// XP_FIGHT_NB_LEVEL_FACTOR_1, after which factor 2 applies.
		m_oCharacterVital.m_iCurrentAttackLevel++;
		if (m_oCharacterVital.m_iCurrentAttackLevel < GamePlayDataBase.Instance.XP_FIGHT_NB_LEVEL_FACTOR_1._ValueF)
		{
			m_oCharacterVital.m_fAttackMaxXPForCurrentLevel *= GamePlayDataBase.Instance.XP_FIGHT_LEVEL_UP_FACTOR_1._ValueF;
		}
		else
		{
			m_oCharacterVital.m_fAttackMaxXPForCurrentLevel *= GamePlayDataBase.Instance.XP_FIGHT_LEVEL_UP_FACTOR_2._ValueF;
		}
		// Points unlocked per level are truncated to int; the flag marks that they wait to be
		// assigned.
		m_oCharacterVital.m_iNbFightXPPointLeft += (int)GamePlayDataBase.Instance.XP_FIGHT_NB_POINT_UNLOCKED_PER_LEVEL._ValueF;
		m_oCharacterVital.m_bNeedToAssignFightXPPoint = true;
	}

	/// <summary>
	/// Clears the pending flag and notifies; it does not check that all points were spent.
	/// </summary>
	public void PointAssigned()
	{
		m_oCharacterVital.m_bNeedToAssignFightXPPoint = false;
		if (m_oCharacterVital.m_oCallBacks.m_oCallPointAssigned != null)
		{
			m_oCharacterVital.m_oCallBacks.m_oCallPointAssigned();
		}
	}

	public float GetMaxXPCurrentLevel()
	{
		return m_oCharacterVital.m_fAttackMaxXPForCurrentLevel;
	}

	/// <summary>
	/// Rebuilds stat gains from the saved point counts, because stats are recreated in Awake and
	/// are not saved. Each stamina point adds the per-point value truncated to int.
	/// </summary>
	public void ApplyXPPointDistributeAfterGetData()
	{
		// Must run once per load; a second call would add the points again.
		m_oCharacterCarac.m_fMaxStamina.AddValue(m_oCharacterVital.m_iNbXPPointToMaxStamina * (int)GamePlayDataBase.Instance.XP_FIGHT_STAMINA_PER_POINT._ValueF);
		m_oCharacterCarac.m_oStrength.AddValue(m_oCharacterVital.m_iNbXPPointToStrength);
		m_oCharacterCarac.m_oEndurance.AddValue(m_oCharacterVital.m_iNbXPPointToEndurance);
		m_oCharacterCarac.m_oDexterity.AddValue(m_oCharacterVital.m_iNbXPPointToDexterity);
		m_oCharacterCarac.m_oMind.AddValue(m_oCharacterVital.m_iNbXPPointToMind);
	}

	/// <summary>
	/// Records spent points by matching the attribute by reference, for the four core attributes
	/// only; the attribute value itself is not changed here.
	/// </summary>
	public void AddXPointDistributToAttribut(SimpleAttribut oSimpleAttribut, int iNbPointAdded)
	{
		if (oSimpleAttribut == m_oCharacterCarac.m_oStrength)
		{
			m_oCharacterVital.m_iNbXPPointToStrength += iNbPointAdded;
		}
		else if (oSimpleAttribut == m_oCharacterCarac.m_oEndurance)
		{
			m_oCharacterVital.m_iNbXPPointToEndurance += iNbPointAdded;
		}
		else if (oSimpleAttribut == m_oCharacterCarac.m_oDexterity)
		{
			m_oCharacterVital.m_iNbXPPointToDexterity += iNbPointAdded;
		}
		else if (oSimpleAttribut == m_oCharacterCarac.m_oMind)
		{
			m_oCharacterVital.m_iNbXPPointToMind += iNbPointAdded;
		}
	}


	//grab system
	public bool m_bInFunctionGrab = false;
	/// <summary>
	/// Parents the object to this character and stacks it above the grab anchor. The reentrance
	/// flag turns nested Grab or Release calls made during CharacterGrabbed into no-ops.
	/// </summary>
	public void GrabObject(ObjectOnMapMoving oObjectToGRab)
	{
		if (!m_bInFunctionGrab)//check reentrance
		{
			m_bInFunctionGrab = true; //lock reetrance
			m_oObjectGrabbedList.Add(oObjectToGRab);
			oObjectToGRab.CharacterGrabbed(this);
			oObjectToGRab.transform.SetParent(transform);
			// Each object is offset 0.1 further along z by its position in the list: the first
			// sits at -2.1, the second at -2.2.
			oObjectToGRab.transform.position = m_oGrabingPositionParent.transform.position + new Vector3(0, 0, -2 + -0.1f * m_oObjectGrabbedList.Count);
			m_oCharacterDisplay.RefreshObjectGrabbed();
			m_oCharacterMove.SetCarryObjectSpeed(true);
			m_bInFunctionGrab = false; //unlock reentrance
		}
	}

	public void ReleaseAllGrabbedObject()
	{
		if (m_bInFunctionGrab == false)
		{
			m_bInFunctionGrab = true; //lock reentrance

			// Each object is released and its reparenting to the root is queued through
			// ChangeHierarchi, not applied right away.
			foreach (ObjectOnMap oObject in m_oObjectGrabbedList)
			{
				(oObject as ObjectOnMapMoving).CharacterRelease();
				// If ChangeHierarchi is absent, released objects stay parented to this character.
				if (Singleton<ChangeHierarchi>.m_sInstance != null)
				{
					Singleton<ChangeHierarchi>.m_sInstance.AddHierarchieUpdate(oObject.gameObject, null);
				}
			}
			if (m_oCharacterDisplay != null) m_oCharacterDisplay.ShowGrabedObject(true);
			m_oObjectGrabbedList.Clear();
			if (m_oCharacterMove != null) m_oCharacterMove.SetCarryObjectSpeed(false);

			m_bInFunctionGrab = false; //unlock reentrance
		}
	}

	/// <summary>
	/// Releases one object; an object not in the list is ignored.
	/// </summary>
	public void ReleaseGrabbedObject(ObjectOnMapMoving oObject)
	{
		if (m_bInFunctionGrab == false)
		{
			m_bInFunctionGrab = true; //lock reentrance

			foreach (ObjectOnMapMoving oObjectOnMap in m_oObjectGrabbedList)
			{
				if (oObjectOnMap == oObject)
				{
					oObjectOnMap.CharacterRelease();
					if (oObjectOnMap.gameObject.activeInHierarchy)
					{
						oObjectOnMap.transform.SetParent(null, true);
					}

					m_oCharacterDisplay.ShowGrabbedObjectOnRelease(oObjectOnMap);

					// Removing from the list inside the foreach is only allowed because of the
					// break, since continuing the enumeration after changing the list throws.
					m_oObjectGrabbedList.Remove(oObjectOnMap);
					break;
				}
			}
			// Carry speed ends only when nothing is left grabbed.
			if (m_oObjectGrabbedList.Count == 0) m_oCharacterMove.SetCarryObjectSpeed(false);

			m_bInFunctionGrab = false; //unlock reentrance
		}
	}
	//explicit copy list
	/// <summary>
	/// Return explicit copyt list see if there is pocket container we have to make a data filter
	/// </summary>
	/// <returns></returns>
	public List<ObjectOnMapMoving> GetObjectGrabbedCopyList()
	{
		// A copy, so callers can grab or release while iterating it.
		return new List<ObjectOnMapMoving>(m_oObjectGrabbedList);
	}

	/// <summary>
	/// Monsters are green when controlled and red otherwise; unlisted families fall back to green.
	/// </summary>
	public static Color GetColorType(CharacterFamily eCharacterType, bool bIsControlled)
	{
		Color oReturn = Color.green;
		switch (eCharacterType)
		{
			case CharacterFamily.VICTIM:
				oReturn = Color.white;
				break;
			case CharacterFamily.MONSTER:
				if (bIsControlled) oReturn = Color.green;
				else oReturn = Color.red;
				break;
			case CharacterFamily.HUNTER:
				oReturn = Color.red;
				break;
			case CharacterFamily.FOREST_CREATURE:
				oReturn = Color.red;
				break;
			case CharacterFamily.ALL_ENNEMIE:
				oReturn = Color.black;
				break;
			default:
				break;
		}

		return oReturn;
	}

	/// <summary>
	/// Returns an empty string for families without a label, including ALL_ENNEMIE.
	/// </summary>
	public static string GetFamillyName(CharacterFamily eCharacterType)
	{
		switch (eCharacterType)
		{
			case CharacterFamily.VICTIM:
				return ScriptLocalization.CHARACTER_FAMILLY_VICTIM;
			case CharacterFamily.MONSTER:
				return ScriptLocalization.CHARACTER_FAMILLY_MINION;
			case CharacterFamily.HUNTER:
				return ScriptLocalization.CHARACTER_FAMILLY_HUNTER;
			case CharacterFamily.FOREST_CREATURE:
				return ScriptLocalization.CHARACTER_FAMILLY_FOREST_CREATURE;
			default:
				break;
		}
		return string.Empty;
	}

	#region save load system
	/// <summary>
	/// Writes everything GetData reads back; the key names must match in both methods.
	/// Cross-references (grabbed objects and bed) are stored as unique IDs for later resolution.
	/// </summary>
	public virtual void AddData(JObject oData)
	{
		oData["Name"] = this.gameObject.name;
		oData["Position"] = JToken.FromObject(this.transform.position);
		// Serializes the whole vital block; JsonIgnore fields such as callbacks and the stat link
		// are left out.
		oData["CharacterVital"] = JToken.FromObject(m_oCharacterVital);

		oData["CharacterType"] = (int)m_eCharacterType;

		JArray oObjectGrabbedList = new JArray();
		oData.Add("ObjectGrabbedList", oObjectGrabbedList);

		foreach (ObjectOnMapMoving oObject in m_oObjectGrabbedList)
		{
			JObject oObjectGrabbed = new JObject();
			// Stores only the object's unique ID; ResolveRef turns it back into the object after
			// all objects load.
			oObjectGrabbed["ObjectGrabbedName"] = oObject.m_sUniqueID;
			oObjectGrabbedList.Add(oObjectGrabbed);
		}

		JObject oMoodListData = new JObject();
		// Written as an empty object; mood data itself is added by the mood manager below.
		oData.Add("MoodList", oMoodListData);

		oData["CharacterName"] = m_oCharacterName;
		oData["Description"] = JToken.FromObject(m_oDescription);
		oData["UniqueID"] = sUniqueID;

		oData["Controlled"] = m_oCharaterAI.IsControlled();

		m_oCharacterDisplay.AddData(oData);

		// Saves temporary modifiers under a key that GetData reads as CharacterModifierTemporary.
		MonoExt.AddListData<CharacterModifierAutoAdd>(oData, m_oCharacterTempModifierList, "CharacterModifierTemporaryList");

		JObject oBedModifierRoot = new JObject();
		oData.Add("BedModifierRoot", oBedModifierRoot);

		m_oBedModifier.AddData(oBedModifierRoot);

		JArray oTraitsArray = new JArray();
		oData.Add("TraitsList", oTraitsArray);

		foreach (CharacterTraits oCharacterTraits in m_oCharacterTraits)
		{
			JObject oTraitsObject = new JObject();
			oTraitsObject["TraitsType"] = JToken.FromObject(oCharacterTraits.m_eTraitsType);
			oCharacterTraits.AddData(oTraitsObject);
			oTraitsArray.Add(oTraitsObject);
		}

		JArray oTaskBonusList = new JArray();
		oData.Add("TaskBonusList", oTaskBonusList);

		foreach (SimpleAttribut oTaskBonus in m_oCharacterCarac.m_iTask_Bonus)
		{
			JObject oTaskBonusObject = new JObject();
			oTaskBonusObject["TaskBonus"] = JToken.FromObject(oTaskBonus);
			oTaskBonusList.Add(oTaskBonusObject);
		}

		// The bed reference is saved as an ID or a placeholder string; ResolveRef maps the ID
		// back.
		if (m_oBed != null)
		{
			oData["oBed"] = m_oBed.m_sUniqueID;
		}
		else
		{
			oData["oBed"] = "_null_";
		}

		m_oCharaterAI.AddData(oData);
		oData["m_oCharacterSituation"] = JToken.FromObject(m_oCharacterSituation);

		m_oCharacterMoodManager.AddData(oData);

		m_oCharacterEquipementSlots.AddData(oData);
	}

	/// <summary>
	/// Restores state from AddData's keys and queues references to resolve. The order matters:
	/// vitals before the task arrays, modifiers and traits before InitCharacter, AI before
	/// situation and equipment, and the fight-point distribution near the end.
	/// </summary>
	public virtual void GetData(JObject oData)
	{
		this.gameObject.name = oData["Name"].ToObject<string>();
		Vector3 oPosition = oData["Position"].ToObject<Vector3>();
		// Places the character on the grid before the display depth and visibility refresh.
		m_oCharacterMove.InitGridPosition(oPosition);

		// update sprite
		m_oCharacterDisplay.RefreshSpriteDepth();
		m_oCharacterVisibility.Refresh();

		m_eCharacterType = (CharacterType)oData["CharacterType"].ToObject<int>();

		// Keeps the live callback holder, because deserialization creates a new vital object with
		// empty callbacks.
		CharacterVital.VitalCallBack oSaved = m_oCharacterVital.m_oCallBacks;
		oData.GetDataVerif<CharacterVital>("CharacterVital", ref m_oCharacterVital);
		m_oCharacterVital.m_oCallBacks = oSaved;
		InitVital();

		// sanity
		if (m_eCharacterFamily == CharacterFamily.HUNTER && m_oCharacterVital.m_fLife <= 0f)
		{
			// A hunter loaded with no life is disabled and loading stops here, so its later data
			// is not read.
			Debug.Log("SAFETY! Hunter " + m_oCharacterName + " loaded with 0 health - disabling object");
			this.gameObject.SetActive(false);
			return;
		}

		// Save data with loading version 3 or below gets the FEED and SLEEP tasks watched and 24
		// extra hours of sleep reserve.
		if (MapSaveLoad.m_oVersionLoading <= 3)
		{
			m_oCharacterVital.m_oWatchedTaskEnable.Add(TaskManager.TaskGroupType.FEED);
			m_oCharacterVital.m_oWatchedTaskEnable.Add(TaskManager.TaskGroupType.SLEEP);
			m_oCharacterVital.m_fNeedDaySleep += 24f;
		}
		//cut if we have not the right number of task -> update from previous version if no cut (yes because we test if length is !=)
		if (m_oCharacterVital.m_iTask_XP.Length < TaskManager.m_icNbTaskGroup)
		{
			// Pads a shorter saved XP array with zeros up to the current task group count; a
			// longer one is kept as is.
			float[] oTaskXPUpdated = new float[TaskManager.m_icNbTaskGroup];
			for (int i = 0; i < oTaskXPUpdated.Length; i++)
			{
				if (i < m_oCharacterVital.m_iTask_XP.Length)
				{
					oTaskXPUpdated[i] = m_oCharacterVital.m_iTask_XP[i];
				}
				else
				{
					oTaskXPUpdated[i] = 0;
				}
			}
			m_oCharacterVital.m_iTask_XP = oTaskXPUpdated;
		}


		// Grabbed objects are only queued as references here; AfterAllCharacterLoad re-grabs them
		// once resolved.
		m_oObjectGrabbedList.Clear();
		JToken oToken;
		if (oData.TryGetValue("ObjectGrabbedList", out oToken))
		{
			JArray oObjectGrabbedList = oData["ObjectGrabbedList"] as JArray;

			for (int i = 0; i < oObjectGrabbedList.Count; i++)
			{
				JObject oObjectGrabbed = oObjectGrabbedList[i] as JObject;
				// Records the saved ID against this character for ResolveList to look up later.
				ObjectOnMap.m_sObjectOnMapResolve.ReadRefTokenTemp(this, oObjectGrabbed, "ObjectGrabbedName");
			}
		}

		oData.GetDataVerif<string>("CharacterName", ref m_oCharacterName);
		oData.GetDataVerif<LocalizeEnum>("Description", ref m_oDescription);
		// Passes the loaded description to the configurator, as when it is set at spawn.
		SetDescription(m_oDescription);
		oData.GetDataVerif<string>("UniqueID", ref sUniqueID);
		// The current control state is the default when the save has no Controlled key.
		bool bControlled = m_oCharaterAI.IsControlled();
		oData.GetDataVerif<bool>("Controlled", ref bControlled);
		if (bControlled)
		{
			m_oCharaterAI.TakeControl(true);
		}
		else
		{
			m_oCharaterAI.ReleaseControl(true);
		}

		m_oCharacterDisplay.GetData(oData);

		// Loaded modifiers apply themselves to the character, which is expected to add them to the
		// temporary list.
		List<CharacterModifierTemporary> oModifierList = new List<CharacterModifierTemporary>();
		MonoExt.GetListData<CharacterModifierTemporary>(oData, ref oModifierList, "CharacterModifierTemporaryList", false);
		foreach (CharacterModifierTemporary oModifier in oModifierList)
		{
			oModifier.AddToCharacter(this);
		}

		if (oData.TryGetValue("BedModifierRoot", out oToken))
		{
			m_oBedModifier.GetData(oToken as JObject);
			m_oBedModifier.AddToCharacter(this);
		}

		//add bonus task ect
		m_oCharacterCarac.m_iTask_Bonus = new SimpleAttribut[TaskManager.m_icNbTaskGroup];
		// Saved bonuses fill the slots in order; slots with no saved entry stay null until the
		// pass below.
		if (oData.TryGetValue("TaskBonusList", out oToken))
		{
			JArray oTaskBonusList = oData["TaskBonusList"] as JArray;

			for (int i = 0; i < oTaskBonusList.Count; i++)
			{
				JObject oTaskBonusObject = oTaskBonusList[i] as JObject;
				m_oCharacterCarac.m_iTask_Bonus[i] = oTaskBonusObject["TaskBonus"].ToObject<SimpleAttribut>();
			}
		}
		//for not refresh to zero bonus task array
		for (int i = 0; i < m_oCharacterCarac.m_iTask_Bonus.Length; ++i)
		{
			// Missing slots get base level 1, which gives a neutral task factor of 1.0 in
			// GetTaskFactorBonus.
			if (m_oCharacterCarac.m_iTask_Bonus[i] == null) m_oCharacterCarac.m_iTask_Bonus[i] = new SimpleAttribut(1, null);
		}

		m_oCharacterTraits.Clear();
		if (oData.TryGetValue("TraitsList", out oToken))
		{
			JArray oTraitsList = oData["TraitsList"] as JArray;
			for (int i = 0; i < oTraitsList.Count; i++)
			{
				JObject oTraitsObject = oTraitsList[i] as JObject;
				TraitsType eTraitsType = oTraitsObject["TraitsType"].ToObject<TraitsType>();

				// Traits are rebuilt from their type and then loaded; unknown types are logged and
				// skipped.
				CharacterTraits oTraits = Singleton<CharacterTraitsManager>.m_sInstance.CreateTraits(eTraitsType, m_oCharacterCarac);
				if (oTraits != null)
				{
					oTraits.GetData(oTraitsObject);
					oTraits.AddToCharacter(this);
					m_oCharacterTraits.Add(oTraits);
				}
				else
				{
					Debug.LogError("Unknow traits during load: " + eTraitsType.ToString());
				}
			}
		}

		// The bed ID is queued for ResolveRef; the placeholder saved for no bed is not a valid
		// object ID.
		ObjectOnMap.m_sObjectOnMapResolve.ReadRefTokenTemp(this, oData, "oBed");

		// Marks the character ready after grid position is set, before AI and situation are
		// restored.
		InitCharacter();

		m_oCharaterAI.GetData(oData);

		oData.GetDataVerif<CharacterSituation>("m_oCharacterSituation", ref m_oCharacterSituation);
		// SetSituation applies the saved situation, hiding the character and releasing its bed if
		// it is off-map.
		SetSituation(m_oCharacterSituation);

		// Mood restores before the fight-point distribution and equipment restore.
		m_oCharacterMoodManager.GetData(oData);
		//apply fight point distribution
		ApplyXPPointDistributeAfterGetData();

		m_oCharacterEquipementSlots.GetData(oData);//after ai 
	}

	/// <summary>
	/// Second load pass, run through the static resolver after every object exists. It fills
	/// grabbed objects and the bed from saved IDs, then the AI, then equipment, which depends on
	/// the AI.
	/// </summary>
	public virtual void ResolveRef()
	{
		ObjectOnMap.m_sObjectOnMapResolve.ResolveList<ObjectOnMapMoving>(this, "ObjectGrabbedName", ref m_oObjectGrabbedList);
		ObjectOnMap.m_sObjectOnMapResolve.ResolveOnObject<ObjectOnMapMonsterBed>(this, "oBed", ref m_oBed);
		
		m_oCharaterAI.ResolveRef();

		m_oCharacterEquipementSlots.ResolveRef();//after ai 
	}

	/// <summary>
	/// Final load pass. Grabbed objects go through GrabObject again so parenting, stacking and
	/// carry speed are rebuilt, and the bed gets this character assigned.
	/// </summary>
	public virtual void AfterAllCharacterLoad()
	{
		// Works from a copy because GrabObject appends to the live list.
		List<ObjectOnMapMoving> oBufferGrabbedCharacterCopy = new List<ObjectOnMapMoving>(m_oObjectGrabbedList);
		// Without this clear, each re-grab would add a duplicate entry.
		m_oObjectGrabbedList.Clear(); //don't good idea in fact resolve ref before
		foreach (ObjectOnMapMoving oObjectGrabbed in oBufferGrabbedCharacterCopy)
		{
			GrabObject(oObjectGrabbed);
		}

		if (m_oBed != null)
		{
			// Assigns as a Monster, so for other character classes the bed receives null.
			m_oBed.AssignMonster(this as Monster);
		}

		m_oCharaterAI.Enload();

		// Only the full name is saved, so this rebuilds the first name and fires the name-change
		// callback.
		SetName(GetName());

		m_oCharacterEquipementSlots.AfterAllCharacterLoad(this);
	}

	/// <summary>
	/// The resolver is keyed by sUniqueID and calls ResolveRef per character. It works over
	/// m_oCharacterList, so characters must be enabled to take part.
	/// </summary>
	static public void InitAllRef()
	{
		m_sCharacterResolve.InitAllRef(m_oCharacterList);
	}

	/// <summary>
	/// Triggers ResolveRef on each registered character.
	/// </summary>
	static public void ResolveAllRef()
	{
		m_sCharacterResolve.ResolveAllRef(m_oCharacterList);
	}

	/// <summary>
	/// Clears the references the resolver collected during loading.
	/// </summary>
	static public void CleanRefSave()
	{
		m_sCharacterResolve.CleanRefSave();
	}
	#endregion

	#region SelectionPanel

	/// <summary>
	/// Idempotent: a second call while selected does nothing. The path display is only set up for
	/// controlled characters.
	/// </summary>
	public virtual void OnSelected()
	{
		if (m_bSelected == false)
		{
			m_bSelected = true;
			m_oCharacterDisplay.OnSelected();
			// Replaces the child DrawPath found in OnEnable with the one supplied by the GUI.
			if (m_oCharaterAI.IsControlled())
				m_oDisplayPath = CharacterGUI.m_sCharacterGUI.SetDisplayPath(this);
			if (m_OnSelectedCallback != null)
				m_OnSelectedCallback();
		}
	}

	/// <summary>
	/// Also idempotent; it hides the path and clears queued action icons when their manager exists.
	/// </summary>
	public virtual void OnUnselected()
	{
		if (m_bSelected == true)
		{
			m_bSelected = false;
			m_oCharacterDisplay.OnUnselected();
			if (m_oDisplayPath != null) m_oDisplayPath.gameObject.SetActive(false);

			//avoid bug when no more minion arg
			if (ActionIconManager.m_sActionIconManager != null)
			{
				// Skipped when the action icon manager is absent, so unselecting still works.
				ActionIconManager.m_sActionIconManager.RemoveCharacterActionQueue(this);
			}
			if (m_OnUnSelectedCallback != null)
				m_OnUnSelectedCallback();
		}
	}

	#endregion

	/// <summary>
	/// Productivity gained per task level above 1.
	/// </summary>
	const float F_TASK_BONUS_PERCENTAGE = 0.2f;

	/// <summary>
	/// Adds the level bonus, the mood bonus and the light bonus to a base of 1. At level 3, mood
	/// bonus 0.1 and no light: 1 + 2 × 0.2 + 0.1 = 1.5. Level 0 gives 0.8.
	/// </summary>
	public float GetTaskFactorBonus(TaskManager.TaskGroupType oTaskGroupType)
	{
		float fLightBonus = 0;
		if (m_oCharacterVital.m_bGridCellChangeLight)
			fLightBonus = GamePlayDataBase.Instance.LIGHT_PRODUCTIVITY_INCREASE._ValueF;

		// The light bonus applies only when the current grid cell had light above zero at the last
		// cell change.
		return 1.0f + (m_oCharacterCarac.m_iTask_Bonus[(int)oTaskGroupType].GetIntValue() - 1) * F_TASK_BONUS_PERCENTAGE + m_oCharacterVital.m_fTaskMoodBonus + fLightBonus;
	}

	/// <summary>
	/// Returns the live attribute, so changes to it alter the character's bonus.
	/// </summary>
	public SimpleAttribut GetTaskLevelBonus(TaskManager.TaskGroupType oTaskGroupType)
	{
		return m_oCharacterCarac.m_iTask_Bonus[(int)oTaskGroupType];
	}

	/// <summary>
	/// Task XP accrues in in-game days of work. Passing the threshold raises the base level by one
	/// and resets XP to 0, discarding any overshoot.
	/// </summary>
	public void AddTaskGroupXP(TaskManager.TaskGroupType oTaskGroupType, float fDeltaTime)
	{
		// The group index must be below TaskManager.m_icNbTaskGroup, the size of both task arrays.
		m_oCharacterVital.m_iTask_XP[(int)oTaskGroupType] += DayNight.InGameSecondToDay(fDeltaTime) * m_oCharacterCarac.m_fTaskXPBonusPercentage;
		if (m_oCharacterVital.m_oOnTaskXPChange != null)
		{
			m_oCharacterVital.m_oOnTaskXPChange();
		}

		float fTaskMaxXpForNextLevel = GetXPForNextLevel(oTaskGroupType);
		// Strict greater-than; at level 0 the threshold is 0, so any positive XP levels up.
		if (m_oCharacterVital.m_iTask_XP[(int)oTaskGroupType] > fTaskMaxXpForNextLevel)
		{
			// Raises the base value, leaving modifiers on the attribute as they are.
			m_oCharacterCarac.m_iTask_Bonus[(int)oTaskGroupType].SetBasicValue(m_oCharacterCarac.m_iTask_Bonus[(int)oTaskGroupType].GetIntBasicValue() + 1);
			m_oCharacterVital.m_iTask_XP[(int)oTaskGroupType] = 0;

			m_oCharacterDisplay.TaskBonusImproveFXTask();

			string sMessage = GetName() + "   " + ScriptLocalization.TASK_IMPROVE.Replace("[JOB_NAME]", TaskManager.m_sTaskManager.GetTakGroupName(oTaskGroupType));
			TextFeedBack.m_sTextFeedBack.DisplayText(sMessage, m_oCharacterDisplay.m_oHead.transform.position + TextFeedBack.F_DECAL_ABOVE_HEAD, false, Color.yellow, 0.5f);
			UserAlertManager.m_sUserAlertManager.AddLogMessage(sMessage);
			if (SoundManager.m_sSoundManager != null)
				SoundManager.m_sSoundManager.PlayGameSound(SoundName.MINION_JOB_IMPROVE, transform.position);
		}
	}

	public float GetXPCurrentLevel(TaskManager.TaskGroupType oTaskGroupType)
	{
		return m_oCharacterVital.m_iTask_XP[(int)oTaskGroupType];
	}

	/// <summary>
	/// Levels outside the table are clamped into it: negative levels use index 0, and level 7 or
	/// above uses the last threshold.
	/// </summary>
	public float GetXPForNextLevel(TaskManager.TaskGroupType oTaskGroupType)
	{
		int iCurrentLevel = m_oCharacterCarac.m_iTask_Bonus[(int)oTaskGroupType].GetIntBasicValue();

		return F_XP_NB_DAY_LEVEL[ToolExt.Clamp(iCurrentLevel, 0, F_XP_NB_DAY_LEVEL.Length - 1)];
	}

	/// <summary>
	/// Compares squared distances to avoid a square root: with a see distance of 100, a target 99
	/// units away is in sight and one 100 away is not.
	/// </summary>
	public bool IsSightDistance(Character oCharacter)
	{
		return (oCharacter.transform.position - this.gameObject.transform.position).sqrMagnitude < m_oCharacterCarac.m_fSeeDistance.GetFloatValue() * m_oCharacterCarac.m_fSeeDistance.GetFloatValue();
	}

	/// <summary>
	/// Always-drops go out first. Then one random value walks the weighted loot list and drops at
	/// most one entry.
	/// </summary>
	public virtual void OnDeadLoot()
	{
		if (!m_oCharacterCarac.m_oCraftAlways.IsEmpty())
		{
			Inventory.m_sInventory.Drop(m_oCharacterCarac.m_oCraftAlways, m_oCharacterMove.m_oGridPos, 100f);
		}

		if (m_oCharacterCarac.m_oPossibleLootCraftList.Count > 0)
		{
			// A single draw in [0, 1] is shared across all entries.
			float fRandomValueLootChance = UnityEngine.Random.value;
			foreach (LootProba p in m_oCharacterCarac.m_oPossibleLootCraftList)
			{
				// Each failed entry subtracts its probability. With 0.2 and 0.3 and a draw of
				// 0.45, the first fails and leaves 0.25, which is at most 0.3, so the second
				// drops; probabilities summing below 1 can drop nothing.
				if (fRandomValueLootChance <= p.m_fProbability)
				{
					Inventory.m_sInventory.Drop(p.m_oCraftLoot, m_oCharacterMove.m_oGridPos, 100f);
					break;
				}
				else
				{
					fRandomValueLootChance -= p.m_fProbability;
				}
			}
		}
	}
}
