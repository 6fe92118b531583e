/*
 * Drives a victim character: it tracks how scared and how happy the victim is, turns scares into
 * stat changes, feedback icons, sounds and tinting, and reports deaths and escapes to the game's
 * managers. Vital stats live in the nested VictimVital, whose level properties fire change
 * callbacks and whose private backing fields are what gets saved, while VictimCarac holds traits
 * such as the virgin flag. Enabling resets the vitals and registers the victim in a static set;
 * RefreshActiveList keeps a second set of victims that are not NOT_ACTIVE, and disabling removes
 * it from both. InitCharacter sets the category and the scare ceiling that every scare threshold
 * is measured against. Saving writes vitals, attitude, virgin flag and crossed door ids, and
 * loading restores them, with the door ids turned back into objects in ResolveRef.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

public class Victim : Character {
	// Static data

	public static float F_SCARED_MAX_DURATION = DayNight.HourToInGameSecond(0.5f);
	/// <summary>
	/// Single barks picked for a dog's death: the display's alternate head index modulo the length
	/// picks the entry, and -1 picks the first.
	/// </summary>
	public static SoundName[] m_oDogBarkArray = new SoundName[] { SoundName.DOG_BARK_SINGLE_1, SoundName.DOG_BARK_SINGLE_2, SoundName.DOG_BARK_SINGLE_3, SoundName.DOG_BARK_SINGLE_4,
		SoundName.DOG_BARK_SINGLE_5, SoundName.DOG_BARK_SINGLE_6, SoundName.DOG_BARK_SINGLE_7, SoundName.DOG_BARK_SINGLE_8 };
	public static SoundName[] m_oDogBarkLoopingArray = new SoundName[] { SoundName.DOG_BARK_1, SoundName.DOG_BARK_2, SoundName.DOG_BARK_3, SoundName.DOG_BARK_4,
		SoundName.DOG_BARK_5, SoundName.DOG_BARK_6, SoundName.DOG_BARK_7, SoundName.DOG_BARK_8 };

	// Enum

	public enum ScareType {
		/// <summary>
		/// Each value is an index into VictimVital.m_bScareDone, and NB_SCARED is the count that
		/// sizes it, so a new scare type must go before NB_SCARED.
		/// </summary>
		SEE_MONSTER,
		SEE_BLOOD,
		SEE_BODY_PART,
		BE_ATTACKED,
		ROOM_TOO_SMALL,
		ROOM_NOT_COSED,
		AFRAID_OUTSIDE,
		NO_LIGHT_ROOM,
		NB_SCARED
	}

	// Data

	public VictimCategory m_eVictimCategorie;

	public VictimCarac m_oVictimCarac = new VictimCarac();
	public VictimVital m_oVictimVital = new VictimVital();

	/// <summary>
	/// Default ceiling, replaced in InitCharacter by the category's _ScaredLevel; IsScared,
	/// GetScareFactor and GetScarePhone all read it.
	/// </summary>
	private float m_fMaxAfraid = 20.0f; // Based on Category

	/// <summary>
	/// Doors this victim has passed through, kept free of duplicates by AddDoorCrossed; each entry
	/// is subscribed to DoorCrossedDisable so a disabled door drops out on its own.
	/// </summary>
	public List<ObjectOnMapDoor> m_oDoorCrossed = new List<ObjectOnMapDoor>();

	public CharacterTalk m_oCharacterTalk;

	// Const

	public const float F_MAX_HAPPY = 10.0f;

	// Some static

	[HideInInspector]
	public static HashSet<Victim> m_sVictimeList = new HashSet<Victim>(); // For manager
	/// <summary>
	/// Filled by RefreshActiveList while the situation is not NOT_ACTIVE, and emptied of this
	/// victim in OnDisable.
	/// </summary>
	public static HashSet<Victim> m_sVictimeActiveList = new HashSet<Victim>(); // For manager

	/// <summary>
	/// Invoked from OnDie with the dying victim, after its death sound is played.
	/// </summary>
	public static Victim.VictimDied m_oVictimDiedCallback;

	// Internal member

	private GameObject m_oFxHypno;

	// Some enum

	public delegate void VictimDied(Victim oVictim);

	// Class

	[Serializable]
	public class VictimCarac {
		public bool m_bVirgin = false;
		/// <summary>
		/// A count, not a flag, despite its prefix.
		/// </summary>
		public int m_bMobilePhoneJammers = 0; // number of mobile phone jammer on the target
		public float m_fGettingCalm = 0.01f; // (in % health per second)
		public float m_fCharisma = 1;
		public float m_fIntellect = 1;

		// Ctor

		public VictimCarac() {
		}
	}

	[Serializable]
	public class VictimVital {
		// Callback declarations
		public enum Phone { PHONE_HAPPY, PHONE_SCARED };

		public class VictimVitalCallBack {
			public delegate void VirginDetected(Character oCharacter);

			public ToolExt.SimpleCallBack m_oScareLevelChanged;
			public ToolExt.SimpleCallBack m_oHappyLevelChanged;
			public VirginDetected m_oVirginDetectedCallback;
		}

		public delegate void ScareChanged();

		// some bool
		public bool[] m_bScareDone; // Shoudl be an enum, but can't be serialized

		// Data
		public float m_fScareFreezeTimeLeft; // The time when the victim scare factor is freezed, when it got scared (and play scream)
		/// <summary>
		/// The private backing fields carry JsonProperty so the levels are saved; the public
		/// properties are ignored by the serializer, so loading writes the fields directly and
		/// fires no change callbacks. The 100000 start value lasts only until Reset sets both
		/// levels to 0.
		/// </summary>
		[JsonProperty]
		private float m_fScareLevelInternal = 100000; // The system save m_fScareLevel
		[JsonProperty]
		private float m_fHappyLeveInternal = 100000;
		public bool m_bVirginDetected = false;
		public bool m_bDistracted = false; // can be scare, if coming back

		public bool m_bHasPhoneHappy = false;
		public bool m_bHasPhoneScared = false;

		/// <summary>
		/// Not serialized, so a VictimVital built by deserialization in GetData starts with an
		/// empty callback holder, and handlers set on the previous instance are not carried over.
		/// </summary>
		[JsonIgnore]
		public VictimVitalCallBack m_oVictimCallBacks = new VictimVitalCallBack();

		// Ignore property, or not set it in Ctor so victim can be fed with data
		[JsonIgnore]
		public float m_fScareLevel { get { return m_fScareLevelInternal; } set { m_fScareLevelInternal = value; if (m_oVictimCallBacks.m_oScareLevelChanged != null) m_oVictimCallBacks.m_oScareLevelChanged(); } }
		[JsonIgnore]
		public float m_fHappyLevel { get { return m_fHappyLeveInternal; } set { m_fHappyLeveInternal = value; if (m_oVictimCallBacks.m_oHappyLevelChanged != null) m_oVictimCallBacks.m_oHappyLevelChanged(); } }

		// Methods

		public void SetPhone(Phone ePhone) {
			// Only sets a flag and never clears it; Reset is what clears both phone flags.
			switch (ePhone) {
				case Phone.PHONE_HAPPY:
					m_bHasPhoneHappy = true;
					break;
				case Phone.PHONE_SCARED:
					m_bHasPhoneScared = true;
					break;
			}
		}

		public void Reset() {
			// The levels are assigned through the properties, so Reset fires both the scare and
			// happy changed callbacks.
			m_fScareFreezeTimeLeft = Victim.F_SCARED_MAX_DURATION;
			m_fScareLevel = 0;
			m_fHappyLevel = 0;
			m_bVirginDetected = false;
			m_bDistracted = false;
			m_bHasPhoneHappy = false;
			m_bHasPhoneScared = false;
			this.ResetEvent();
		}

		public void ResetEvent() {
			// Reallocates when the array is missing or sized for a different number of scare
			// types, as with saved data from a different enum, then clears every entry so each
			// scare type can apply once more.
			if ((m_bScareDone == null) || (m_bScareDone.Length != ((int)Victim.ScareType.NB_SCARED)))
				m_bScareDone = new bool[(int)Victim.ScareType.NB_SCARED];
			// fill with empty data
			for (int nIndex = 0; nIndex < m_bScareDone.Length; nIndex++)
				m_bScareDone[nIndex] = false;
		}
	}

	// Mono method (initialize, update, etc)

	public override void OnEnable() {
		// A re-enabled victim starts calm: vitals are reset, it is registered, its door list
		// emptied and its tint and speed refreshed for a scare factor of 0.
		base.OnEnable();

		// Reset stuff
		m_oVictimVital.Reset();
		m_sVictimeList.Add(this);

		m_oDoorCrossed.Clear();

		this.RefreshAfraidEffect();
	}

	/// <summary>
	/// Leaves both static sets before the base disable, hides the hypnosis effect if it exists, and
	/// unsubscribes from every crossed door so disabled victims receive no door callbacks.
	/// </summary>
	public override void OnDisable() {
		m_sVictimeList.Remove(this);
		m_sVictimeActiveList.Remove(this);
		base.OnDisable();
		if (m_oFxHypno != null)
			m_oFxHypno.SetActive(false);

		this.ClearDoorCrossed();
	}

	public override void OnDie() {
		// The kill is reported to the rules before the base death handling runs.
		RulesManager.m_sInstance.MakeKill(this);
		base.OnDie();

		BodyPartManager.m_sBodyPartManager.CreateBodyPart(this);
		// Deactivating runs OnDisable here, so the victim leaves the static sets and its door
		// subscriptions before the sounds, callback and mood events below.
		gameObject.SetActive(false);
		SuspicionManager.m_sSuspicionManager.VictimKilled(this);

		if (m_eCharacterType == CharacterType.DOG) {
			SoundName eSoundName;
			// Example: an alternate head index of 10 gives 10 % 8 = 2, the third single bark.
			if (m_oCharacterDisplay.m_iAlternateBodyHeadIndex == -1)
				eSoundName = m_oDogBarkArray[0];
			else
				eSoundName = m_oDogBarkArray[m_oCharacterDisplay.m_iAlternateBodyHeadIndex % m_oDogBarkArray.Length];
			SoundManager.m_sSoundManager.PlayGameSound(eSoundName, transform.position);
		}
		else if (m_oCharacterDisplay.m_bMale) {
			SoundManager.m_sSoundManager.PlayGameSound(SoundName.VICTIM_DEATH_MALE, transform.position);
		} else {
			SoundManager.m_sSoundManager.PlayGameSound(SoundName.VICTIM_DEATH_FEMALE, transform.position);
		}

		if (m_oVictimDiedCallback != null) {
			m_oVictimDiedCallback(this);
		}

		// Let the victim still in view mood : needConfirmation
		if (m_oCharaterAI.m_oLastCharacterAttacker != null) {
			// The killer gets the kill event, and each other character nearby gets the saw-die
			// event; the attacker is skipped in the loop so it never receives both.
			m_oCharaterAI.m_oLastCharacterAttacker.m_oCharacterMoodManager.OnEvent(MoodEventType.MOOD_KILL_VICTIM);
		}

		foreach (Character oCharacterSeeMake in m_oCharaterAI.m_oCharacterInProximity) {
			if (oCharacterSeeMake != m_oCharaterAI.m_oLastCharacterAttacker)
				oCharacterSeeMake.m_oCharacterMoodManager.OnEvent(MoodEventType.MOOD_SAW_VICTIM_DIE);
		}
	}

	public override void UpdateVitalsRarely(float fDeltaTime) {
		base.UpdateVitalsRarely(fDeltaTime);
	}

	public override void UpdateVitalsOften(float fDeltaTime) {
		base.UpdateVitalsOften(fDeltaTime);
	}

	public override void RefreshActiveList() {
		base.RefreshActiveList();

		// Adding to a HashSet is idempotent, so calling this every refresh leaves one entry per
		// victim.
		if (this.GetSituation() != Character.CharacterSituation.NOT_ACTIVE)
			m_sVictimeActiveList.Add(this);
		else
			m_sVictimeActiveList.Remove(this);
	}

	// Victim getter

	public bool IsScared() {
		// Reaching the ceiling counts as scared: with a ceiling of 20, a level of exactly 20
		// returns true.
		return (m_oVictimVital.m_fScareLevel >= GetMaxScare());
	}

	public float GetScareFactor() {
		// Gives 0 to 1: with a ceiling of 20, a level of 10 gives 0.5, 35 clamps to 1 and a
		// negative level clamps to 0.
		return Mathf.Clamp(m_oVictimVital.m_fScareLevel, 0.0f, GetMaxScare()) / GetMaxScare();
	}

	public float GetMaxScare() {
		return m_fMaxAfraid;
	}

	public float GetScarePhone() {
		// The ceiling is truncated before halving: 20 gives 10, and 15.7 gives 15 * 0.5 = 7.5.
		return ((int)m_fMaxAfraid) * 0.5f;
	}

	public bool IsScarePhone() {
		return (m_oVictimVital.m_fScareLevel >= GetScarePhone());
	}

	public void RefreshAfraidEffect() {
		// A controlled victim is shown at plain white and normal speed whatever its scare level,
		// and its squash speed is left as it was.
		if (m_oCharaterAI.IsControlled()) {
			// Big hack
			m_oSpriteColor.SetMultColor(Color.white);
			m_oCharacterMove.m_fMoodModifSpeed = 1.00f;
		} else {
			// With factor 0.5, move speed becomes 1.5, squash speed 1 + 3.5 = 4.5, and the tint
			// moves 25% from the default toward blue; at full fear it is 2, 8 and 50%.
			float fFactor = GetScareFactor();
			// Compute fields
			m_oCharacterMove.m_fMoodModifSpeed = 1.00f + fFactor;
			m_oSqueesh.m_fScalSpeed = 1.00f + fFactor * 7;
			m_oSpriteColor.SetMultColor(Color.Lerp(GameSpriteColor.C_COLOR_MULT_DEFAULT, Color.blue, fFactor * 0.5f));
		}
	}

	/// <summary>
	/// Each scare type applies at most once until ResetEvent clears its flag. While distracted
	/// nothing happens and the flag stays unset, so the same type can still apply later.
	/// </summary>
	public void AddScare(ScareType eScareType) {
		// Can't be scared if in distracted mod
		if ((!m_oVictimVital.m_bScareDone[(int)eScareType]) && (!m_oVictimVital.m_bDistracted)) {
			// Title (title Scared by), Name of source subject, Did he understand like this, how much it impact, (color and icon of change)
			switch (eScareType) {
				case ScareType.SEE_MONSTER:
					this.DoScareChange(ScriptLocalization.GUI_VICTIM_SCARED, ScriptLocalization.GUI_MOOD_VICTIM_SEEN_MONSTER, GamePlayDataBase.Instance.F_AFRAID_SEEN_MONSTER._ValueF);
					break;
				case ScareType.SEE_BLOOD:
					this.DoScareChange(ScriptLocalization.GUI_VICTIM_SCARED, ScriptLocalization.GUI_MOOD_VICTIM_SEE_BLOOD, GamePlayDataBase.Instance.F_AFRAID_SEE_BLOOD._ValueF);
					break;
				case ScareType.SEE_BODY_PART:
					this.DoScareChange(ScriptLocalization.GUI_VICTIM_SCARED, ScriptLocalization.GUI_MOOD_VICTIM_SEE_BODY_PART, GamePlayDataBase.Instance.F_AFRAID_SEE_BODY_PART._ValueF);
					break;
				case ScareType.BE_ATTACKED:
					this.DoScareChange(ScriptLocalization.GUI_VICTIM_SCARED, ScriptLocalization.GUI_MOOD_VICTIM_BE_ATTACKED, GamePlayDataBase.Instance.F_AFRAID_BE_ATTACKED._ValueF);
					break;
				case ScareType.ROOM_TOO_SMALL:
					this.DoScareChange(ScriptLocalization.GUI_VICTIM_SCARED, ScriptLocalization.GUI_MOOD_VICTIM_IN_ROOM_TOO_SMALL, GamePlayDataBase.Instance.F_AFRAID_ROOM_TOO_SMALL._ValueF);
					break;
				case ScareType.ROOM_NOT_COSED:
					this.DoScareChange(ScriptLocalization.GUI_VICTIM_SCARED, ScriptLocalization.GUI_MOOD_VICTIM_IN_ROOM_NOT_CLOSED, GamePlayDataBase.Instance.F_AFRAID_ROOM_NOT_CLOSED._ValueF);
					break;
				case ScareType.AFRAID_OUTSIDE:
					this.DoScareChange(ScriptLocalization.GUI_VICTIM_SCARED, ScriptLocalization.GUI_MOOD_VICTIM_WALKING_OUTSIDE, GamePlayDataBase.Instance.F_AFRAID_IS_OUTSIDE._ValueF);
					break;
				case ScareType.NO_LIGHT_ROOM:
					this.DoScareChange(ScriptLocalization.GUI_VICTIM_SCARED, ScriptLocalization.GUI_MOOD_VICTIM_NO_LIGHT, GamePlayDataBase.Instance.F_AFRAID_ROOM_NO_LIGHT._ValueF);
					break;
				default:
					break;
			}
			m_oVictimVital.m_bScareDone[(int)eScareType] = true;
		}
	}

	public bool IsHappy() {
		// Equal to the cap counts as happy, and DoHappyChange never lets the level exceed the cap,
		// so IsHappy is true exactly when the level sits at the cap.
		return (m_oVictimVital.m_fHappyLevel >= GetMaxHappy());
	}

	public int GetMaxHappy() {
		// The tuning value is truncated, so 7.9 gives a cap of 7.
		return ((int)GamePlayDataBase.Instance.F_HAPPY_TO_PHONE._ValueF);
	}

	public void Happy(string sDistractReason, float fDistractedLevel) {
		// Happiness is added whatever the scare or distraction state, unlike DoScareChange.
		this.DoHappyChange(ScriptLocalization.GUI_VICTIM_DISTRACTED, sDistractReason, fDistractedLevel);
	}

	/// <summary>
	/// While distracted the call does nothing, not even the icon. The penalty is added with no
	/// clamp, and once the level reaches the ceiling the happy level is wiped to 0.
	/// </summary>
	public void DoScareChange(string sTitle, string sScareChangeReason, float fScarePenalty) {
		// Can't be scared if distracted
		if (!m_oVictimVital.m_bDistracted) {
			// simply add data
			m_oVictimVital.m_fScareLevel += fScarePenalty;
			// Remove all happiness if scared
			if (IsScared())
				m_oVictimVital.m_fHappyLevel = 0;
			// Observer mechanique
			// Update Icone
			GameObject oGUI = GUIProvider.m_sGUIProvider.GetGUIIngameNotRecycle(GUIProvider.GUIType.VICTIM_FEEL);
			FeedbackIcon oFeedbackIcon = oGUI.GetComponent<FeedbackIcon>();
			// The amount is truncated for display: a penalty of 2.7 shows as +2 and -3.9 as -3.
			oFeedbackIcon.SetInfo(sTitle, sScareChangeReason, ((int)fScarePenalty).ToString("+#;-#"), 355, ColorManager.m_sInstance.VICTIM_AFRAID, m_oCharacterDisplay.m_oHead.transform);

			// Screaming sound
			if (!IsScared()) {
				if (m_eCharacterType == CharacterType.DOG) {
					// Same barks in the same order as m_oDogBarkArray, chosen by the same
					// head-index rule as in OnDie.
					SoundName[] TempDogBarkArray = new SoundName[] { SoundName.DOG_BARK_SINGLE_1, SoundName.DOG_BARK_SINGLE_2, SoundName.DOG_BARK_SINGLE_3, SoundName.DOG_BARK_SINGLE_4,
					SoundName.DOG_BARK_SINGLE_5, SoundName.DOG_BARK_SINGLE_6, SoundName.DOG_BARK_SINGLE_7, SoundName.DOG_BARK_SINGLE_8 };
					SoundName eDogSoundName;
					if (m_oCharacterDisplay.m_iAlternateBodyHeadIndex == -1)
						eDogSoundName = TempDogBarkArray[0];
					else
						eDogSoundName = TempDogBarkArray[m_oCharacterDisplay.m_iAlternateBodyHeadIndex % TempDogBarkArray.Length];
					SoundManager.m_sSoundManager.PlayGameSound(eDogSoundName, transform.position);
				}
				else if (m_oCharacterDisplay.m_bMale)
					SoundManager.m_sSoundManager.PlayGameSound(SoundName.VICTIM_LITTLE_SCREAM_MEN, gameObject);
				else
					SoundManager.m_sSoundManager.PlayGameSound(SoundName.VICTIM_LITTLE_SCREAM_WOMEN, gameObject);
			}

			// Runs last so the tint and speeds match the level just added.
			RefreshAfraidEffect();
		}
	}

	private void DoHappyChange(string sTitle, string sHappyChangeReason, float fHappyness) {
		m_oVictimVital.m_fHappyLevel += fHappyness;
		// Capped above only; negative amounts can take the level below 0.
		m_oVictimVital.m_fHappyLevel = Mathf.Min(m_oVictimVital.m_fHappyLevel, GetMaxHappy());

		// Update Icone
		GameObject oGUI = GUIProvider.m_sGUIProvider.GetGUIIngameNotRecycle(GUIProvider.GUIType.VICTIM_FEEL);
		FeedbackIcon oFeedbackIcon = oGUI.GetComponent<FeedbackIcon>();
		oFeedbackIcon.SetInfo(sTitle, sHappyChangeReason, ((int)fHappyness).ToString("+#;-#"), 353, ColorManager.m_sInstance.VICTIME_HAPPY, m_oCharacterDisplay.m_oHead.transform);
	}

	// Keep here, why not ?

	private void SetVirgin(bool bVirgin) {
		m_oVictimCarac.m_bVirgin = bVirgin;
		// The badge shows only when the victim is a virgin and has been detected, so restoring a
		// loaded victim keeps it hidden until detection.
		if (bVirgin && m_oVictimVital.m_bVirginDetected)
			m_oCharacterDisplay.AddUIVirgin();
		else
			m_oCharacterDisplay.RemoveUIVirgin();
	}

	public void VirginDetected() {
		// Only a virgin sets the detected flag and fires the callback; for any other victim the
		// call just makes sure the badge is removed.
		if (m_oVictimCarac.m_bVirgin) {
			// Callback
			m_oVictimVital.m_bVirginDetected = true;
			if (m_oVictimVital.m_oVictimCallBacks.m_oVirginDetectedCallback != null)
				m_oVictimVital.m_oVictimCallBacks.m_oVirginDetectedCallback(this);
			m_oCharacterDisplay.AddUIVirgin();
		} else {
			m_oCharacterDisplay.RemoveUIVirgin();
		}
	}

	public void HideVirginDetected() {
		// Has no effect on a victim that is not a virgin.
		if (m_oVictimCarac.m_bVirgin) {
			m_oVictimVital.m_bVirginDetected = false;
			m_oCharacterDisplay.RemoveUIVirgin();
		}
	}

	public void AddDoorCrossed(ObjectOnMapDoor oDoor) {
		// Contains keeps one entry and one disable subscription per door, so a door crossed twice
		// is neither listed nor subscribed twice.
		if (!m_oDoorCrossed.Contains(oDoor)) {
			m_oDoorCrossed.Add(oDoor);
			oDoor.m_oCallbackOnDisable += this.DoorCrossedDisable;
		}

		// AI optimisation : add it to all other victim in the same group
		if ((((m_oCharaterAI as VictimAI).m_oGroupAIBelonging != null)) && ((m_oCharaterAI as VictimAI).m_oGroupAIBelonging.m_oFormationLeader == this.m_oCharaterAI)) {
			foreach (CharacterAI oCharaterAI in ((m_oCharaterAI as VictimAI).m_oGroupAIBelonging.m_oCharacterAIInGroup)) {
				if (oCharaterAI != m_oCharaterAI) {
					(oCharaterAI.m_oCharacter as Victim).AddDoorCrossed(oDoor);
				}
			}
		}
	}

	private void DoorCrossedDisable(ObjectOnMap oObjectOnMap) {
		// Unsubscribes as well, so a door disabled once stops calling this victim.
		m_oDoorCrossed.Remove((oObjectOnMap as ObjectOnMapDoor));
		oObjectOnMap.m_oCallbackOnDisable -= this.DoorCrossedDisable;
	}

	private void ClearDoorCrossed() {
		// Each door must drop this handler before the list is emptied, or disabled doors would
		// keep calling into a victim that no longer lists them.
		foreach (ObjectOnMapDoor oDoor in m_oDoorCrossed) {
			oDoor.m_oCallbackOnDisable -= this.DoorCrossedDisable;
		}

		m_oDoorCrossed.Clear();
	}

	//
	// Victim is escaping
	//
	public void VictimEscapeed() {
		// Suspicion rises only when the escaping victim is scared; the rules are notified either
		// way.
		if (this.IsScared()) {
			// Victim is scared, the police will know
			SuspicionManager.m_sSuspicionManager.VictimEscape(this);
		}

		RulesManager.m_sInstance.VictimEscape(this);
	}

	// Serisalisation
	public override void AddData(JObject oData) {
		base.AddData(oData);

		// Serializes the whole VictimVital through its JsonProperty fields; its callbacks are not
		// part of the saved data.
		oData["VictimVital"] = JToken.FromObject(m_oVictimVital);
		oData["AfraidAttitude"] = JToken.FromObject((m_oCharaterAI as VictimAI).m_eAfraidAttitude);
		oData["m_bVirgin"] = JToken.FromObject(m_oVictimCarac.m_bVirgin);

		// Add Door List
		{
			JArray dDoorCrossedList = new JArray();
			oData.Add("dDoorCrossedList", dDoorCrossedList);

			// Each door is saved as an object holding only its m_sUniqueID under "DoorId"; two
			// doors give an array of two such objects.
			for (int iStep = 0; iStep < m_oDoorCrossed.Count; ++iStep) {
				JObject oRefHead = new JObject();

				oRefHead["DoorId"] = m_oDoorCrossed[iStep].m_sUniqueID;
				dDoorCrossedList.Add(oRefHead);
			}
		}
	}

	public override void GetData(JObject oData) {
		base.GetData(oData);

		// Replaces the VictimVital instance with the deserialized one, so any reference to the old
		// instance is stale afterwards.
		m_oVictimVital = oData["VictimVital"].ToObject<VictimVital>();
		oData.GetDataVerif<VictimAI.AfraidAttitude>("AfraidAttitude", ref (m_oCharaterAI as VictimAI).m_eAfraidAttitude);
		// Saved data without the scare flags gets a fresh all-false array, so every scare type can
		// apply again.
		if (m_oVictimVital.m_bScareDone == null) {
			m_oVictimVital.m_bScareDone = new bool[(int)ScareType.NB_SCARED];
		}
		RefreshAfraidEffect();

		oData.GetDataVerif<bool>("m_bVirgin", ref m_oVictimCarac.m_bVirgin);
		// Reapplies the badge from the loaded virgin and detected flags.
		SetVirgin(m_oVictimCarac.m_bVirgin);
		{
			JToken dDoorCrossedList;
			if (oData.TryGetValue("dDoorCrossedList", out dDoorCrossedList)) {
				JArray dArray = dDoorCrossedList as JArray;
				for (int iStep = 0; iStep < dArray.Count; ++iStep) {
					JObject oRefHead = dArray[iStep] as JObject;
					// Only records each saved id under "DoorId"; the door list is filled from
					// those records in ResolveRef.
					ObjectOnMap.m_sObjectOnMapResolve.ReadRefTokenTemp(this, oRefHead, "DoorId");
				}
			}
		}
	}

	public override void ResolveRef() {
		base.ResolveRef();

		// Turns the ids recorded in GetData into door objects inside m_oDoorCrossed.
		ObjectOnMap.m_sObjectOnMapResolve.ResolveList<ObjectOnMapDoor>(this, "DoorId", ref m_oDoorCrossed);
	}

	// Checking

	public static Color GetVictimCatColor(VictimCategory eCategory) {
		// Categories without a case here, GENERIC among them, fall through to white.
		switch (eCategory) {
			case VictimCategory.ANY_TYPE:
				return Color.white;
			case VictimCategory.GEEK:
				return Color.blue;
			case VictimCategory.SPORT:
				return Color.grey;
			case VictimCategory.BANKER:
				return Color.yellow;
			case VictimCategory.DENTIST:
				return ColorManager.Gray;
			case VictimCategory.TOURIST:
				return ColorManager.Orange;
			case VictimCategory.DOG:
				return ColorManager.Olive;
			default:
				break;
		}

		return Color.white;
	}

	public static VictimCategory GetVictimCat(CharacterType eType) {
		return VictimDataBase.Instance.Rows[eType]._VictimCat;
	}

	public static string GetVictimCatName(CharacterType eType) {
		return GetVictimCatName(GetVictimCat(eType));
	}

	public static string GetVictimCatName(VictimCategory eCategory) {
		// GENERIC and ANY_TYPE map to different strings; any category without a case gives an
		// empty string.
		switch (eCategory) {
			case VictimCategory.GENERIC:
				return ScriptLocalization.VICTIM_TYPE_ANY;
			case VictimCategory.ANY_TYPE:
				return ScriptLocalization.EVERY_VICTIM;
			case VictimCategory.GEEK:
				return ScriptLocalization.VICTIM_TYPE_GEEK;
			case VictimCategory.SPORT:
				return ScriptLocalization.VICTIM_TYPE_SPORT;
			case VictimCategory.BANKER:
				return ScriptLocalization.VICTIM_TYPE_BANKER;
			case VictimCategory.DENTIST:
				return ScriptLocalization.VICTIM_TYPE_DENTIST;
			case VictimCategory.TOURIST:
				return ScriptLocalization.VICTIM_TYPE_TOURIST;
			case VictimCategory.DOG:
				return ScriptLocalization.VICTIM_TYPE_DOG;
			default:
				break;
		}

		return string.Empty;
	}

	public static string GetVictimCatDesc(CharacterType eType) {
		return GetVictimCatDesc(VictimDataBase.Instance.Rows[eType]._VictimCat);
	}

	public static string GetVictimCatDesc(VictimCategory eCategory) {
		// DOG and ANY_TYPE have no case here and give an empty string.
		switch (eCategory) {
			case VictimCategory.GENERIC:
				return ScriptLocalization.ADVERT_DESC_VICTIM_BASIC;
			case VictimCategory.GEEK:
				return ScriptLocalization.ADVERT_DESC_VICTIM_GEEK;
			case VictimCategory.SPORT:
				return ScriptLocalization.ADVERT_DESC_VICTIM_JOKE;
			case VictimCategory.BANKER:
				return ScriptLocalization.ADVERT_DESC_VICTIM_BANKER;
			case VictimCategory.DENTIST:
				return ScriptLocalization.ADVERT_DESC_VICTIM_DENTIST;
			case VictimCategory.TOURIST:
				return ScriptLocalization.ADVERT_DESC_VICTIM_TOURIST;
			default:
				break;
		}

		return string.Empty;
	}

	/// <summary>
	/// Treats the category as a flag set and builds two comma lists, one of the categories it
	/// contains and one of those it lacks, counting only values above NO_TYPE and below LAST_TYPE.
	/// No missing flags gives the "every victim" text; more present than missing gives the "every
	/// victim except" text filled with the missing list; otherwise the present list is returned, so
	/// an empty mask yields an empty string.
	/// </summary>
	public static string GetVictimCatNameComposite(VictimCategory eCategory) {
		int iFlagNo = 0, iFlagYes = 0;

		foreach (VictimCategory iValue in Enum.GetValues(typeof(VictimCategory))) {
			if (iValue == VictimCategory.NO_TYPE)
				continue;
			// Values at or above LAST_TYPE (it and the mask ANY_TYPE) are left out of the count, as
			// is NO_TYPE.
			if (iValue >= VictimCategory.LAST_TYPE)
				continue;
			if ((eCategory & iValue) != 0)
				++iFlagYes;
			else
				++iFlagNo;
		}

		StringBuilder oSB_Yes = new StringBuilder();
		StringBuilder oSB_No = new StringBuilder();

		bool bFirstYes = true, bFirstNo = true;
		foreach (VictimCategory iValue in Enum.GetValues(typeof(VictimCategory))) {
			if (iValue == VictimCategory.NO_TYPE)
				continue;
			if (iValue >= VictimCategory.LAST_TYPE)
				continue;

			if ((eCategory & iValue) != 0) {
				if (!bFirstYes)
					oSB_Yes.Append(", ");
				oSB_Yes.Append(GetVictimCatName(iValue));
				bFirstYes = false;
			} else {
				if (!bFirstNo)
					oSB_No.Append(", ");
				oSB_No.Append(GetVictimCatName(iValue));
				bFirstNo = false;
			}
		}

		// With six counted categories, four set gives the except text listing the two missing,
		// while three set lists the three present, since a tie goes to the positive list.
		if (iFlagNo == 0) {
			return ScriptLocalization.EVERY_VICTIM;
		} else if (iFlagYes > iFlagNo) {
			return ScriptLocalization.EVERY_VICTIM_EXCEPT.Replace("[VICTIM_LIST]", oSB_No.ToString());
		} else {
			return oSB_Yes.ToString();
		}
	}

	//
	// Init utils
	//

	public override void InitCharacter() {
		base.InitCharacter();
		// Custom InitCharacter management here

		m_eVictimCategorie = GetVictimCat(m_eCharacterType);
		// The category is derived from the character type first, because the scare ceiling is
		// looked up by category.
		m_fMaxAfraid = VictimCatDataBase.Instance.Rows[m_eVictimCategorie]._ScaredLevel;
	}
}
