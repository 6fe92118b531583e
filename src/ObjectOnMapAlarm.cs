/*
 * Alarm building that, while powered, takes control of the monsters inside its circular trigger
 * zone and restores them when it switches off. The energy component's refresh event drives
 * BeginAlarm and StopAlarm. BeginAlarm records each monster's current behaviour before changing
 * it, and monsters entering the zone during the alarm go through the same path. The lights, sprite
 * swap, rotating light cones and sound run only while the alarm flag is set. Selecting the alarm
 * draws a line to its rally point and shows the zones of the other alarms through the shared
 * static list, and save data keeps monster ids and saved behaviours, which are rebuilt through
 * GetData and then ResolveRef.
 */
using System.Collections;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using UnityEngine;

public class ObjectOnMapAlarm : ObjectOnMapBuildGround
{
	/// <summary>
	/// Registry of enabled alarms, filled in OnEnable and emptied in OnDisable, used to show and
	/// hide the other alarms' zones.
	/// </summary>
	public static List<ObjectOnMapAlarm> m_oObjectOnMapAlarmList = new List<ObjectOnMapAlarm>();

	public tk2dSprite m_oSpriteObjectOff;

	public tk2dSprite m_oSpriteObjectOn;

	public GameObject m_oRallyPoint;

	private ObjectOnMapFuncCircularZoneTrigger m_oObjectOnMapFuncCircularZoneTrigger;

	private ObjectOnMapFuncActiveOnEnergy m_oObjectOnMapFuncActiveOnEnergy;

	/// <summary>
	/// Monsters affected by the current alarm, each mapped to the behaviour it had before the
	/// alarm; StopAlarm restores these values.
	/// </summary>
	private Dictionary<Character, AttackerAI.Behave> m_oCharacterInZoneList = new Dictionary<Character, AttackerAI.Behave>();

	private Vector3 m_oRallyVPosition;

	public bool m_bStopMonsterTaskOnAlarm = true;

	public bool m_bResumeMonsterTaskOnStop = true;

	public bool m_bRallyMonsterOnAlarm = true;

	public AttackerAI.Behave m_eSetBehave = AttackerAI.Behave.NICE_MONSTER_ATTACKING;

	public bool m_bSetMonsterBehaveOnAlarm = true;

	public bool m_bUsePreviousBehaveOnStop = true;

	public bool m_bSilentAlarm;

	public AttackerAI.Behave m_eStopBehave;

	/// <summary>
	/// Lets BeginAlarm and StopAlarm act only on a real change of state, and keeps the RotateLight
	/// loop running.
	/// </summary>
	private bool m_bAlarmActivated;

	public float m_fLightRotationSpeed = 12f;

	public DrawLineSegment m_oDrawLineSegment;

	private List<Light2D> m_oLight2DList = new List<Light2D>();

	private SoundInfo m_oSoundInfoAlarm;

	/// <summary>
	/// Saved behaviours read in GetData, held in save-array order until ResolveRef pairs them with
	/// the resolved characters.
	/// </summary>
	private List<AttackerAI.Behave> m_oCharacterBehaveTempList = new List<AttackerAI.Behave>();

	public override void Awake()
	{
		base.Awake();
		// Collected here, before OnEnable switches the lights off, because GetComponentsInChildren
		// without the includeInactive flag skips inactive objects.
		m_oLight2DList = new List<Light2D>(GetComponentsInChildren<Light2D>());
	}

	public override void OnEnable()
	{
		base.OnEnable();
		m_oObjectOnMapFuncCircularZoneTrigger = GetComponent<ObjectOnMapFuncCircularZoneTrigger>();
		m_oObjectOnMapFuncActiveOnEnergy = GetComponent<ObjectOnMapFuncActiveOnEnergy>();
		m_oDrawLineSegment = GetComponentInChildren<DrawLineSegment>();
		// The line and rally marker stay hidden until the alarm is selected after its build
		// finishes.
		m_oDrawLineSegment.Hide();
		m_oRallyPoint.SetActive(false);
		m_oObjectOnMapAlarmList.Add(this);
		SetLightsActive(false);
	}

	public override void OnDisable()
	{
		base.OnDisable();
		// Undoes the subscriptions made in OnBuildFinished.
		m_oObjectOnMapFuncActiveOnEnergy.m_oOnActiveRefreshWhenChanged -= ActiveRefresh;
		m_oObjectOnMapFuncCircularZoneTrigger.m_oCharacterEnterZone -= EnterZone;
		// The sound is stopped here as well, because StopAlarm returns early and leaves the sound
		// alone when the alarm is not active.
		if (m_oSoundInfoAlarm != null && SoundManager.m_sSoundManager != null)
		{
			SoundManager.m_sSoundManager.StopSound(m_oSoundInfoAlarm);
		}
		m_oSoundInfoAlarm = null;
		StopAlarm();
		m_oObjectOnMapAlarmList.Remove(this);
		// Drops disable callbacks for any entries still tracked when StopAlarm returned early.
		foreach (Character key in m_oCharacterInZoneList.Keys)
		{
			key.m_oCallDisable -= OnCharacterDisable;
		}
		m_oCharacterInZoneList.Clear();
	}

	private void ActiveRefresh()
	{
		if (m_bIsFunctionActive)
		{
			BeginAlarm();
		}
		else
		{
			StopAlarm();
		}
	}

	private void SetLightsActive(bool bLightsActive)
	{
		m_oSpriteObjectOn.gameObject.SetActive(bLightsActive);
		m_oSpriteObjectOff.gameObject.SetActive(!bLightsActive);
		foreach (Light2D oLight in m_oLight2DList)
		{
			oLight.gameObject.SetActive(bLightsActive);
		}
	}

	public override void OnBuildFinished()
	{
		base.OnBuildFinished();
		m_oObjectOnMapFuncActiveOnEnergy.m_oOnActiveRefreshWhenChanged += ActiveRefresh;
		m_oObjectOnMapFuncCircularZoneTrigger.m_oCharacterEnterZone += EnterZone;
		// A zero rally position means none was set or loaded, so the rally point defaults to the
		// alarm's own position.
		if (m_oRallyVPosition == Vector3.zero)
		{
			HitPosition(base.transform.position);
		}
		// During map loading, the state restored by GetData applies instead, so ActiveRefresh runs
		// only for builds that finish on a loaded map.
		if (MapManager.m_bIsMapLoaded)
		{
			ActiveRefresh();
		}
		if (m_bSelected)
		{
			OnSelected();
		}
	}

	public void BeginAlarm()
	{
		if (!m_bAlarmActivated)
		{
			m_bAlarmActivated = true;
			// Monsters already inside the zone are captured now; later arrivals come through
			// EnterZone.
			HashSet<Character> characterInside = m_oObjectOnMapFuncCircularZoneTrigger.GetCharacterInside();
			foreach (Character oCharacter in characterInside)
			{
				// AddCharacter must run first so that the saved behaviour is the one in place
				// before AlarmEffectOnCharacter changes it.
				AddCharacter(oCharacter);
				AlarmEffectOnCharacter(oCharacter);
			}
			StartDisplayAndSound();
		}
	}

	private void StartDisplayAndSound()
	{
		RefreshSound();
		SetLightsActive(true);
		StartCoroutine(RotateLight());
	}

	public void RefreshSound()
	{
		// Restarts the sound so that a changed m_bSilentAlarm takes effect; when the silent flag
		// is set, the old sound is stopped and no new one is started.
		if (m_bAlarmActivated)
		{
			if (m_oSoundInfoAlarm != null)
			{
				SoundManager.m_sSoundManager.StopSound(m_oSoundInfoAlarm);
			}
			if (!m_bSilentAlarm)
			{
				m_oSoundInfoAlarm = SoundManager.m_sSoundManager.PlayGameSound(SoundName.ALARM, base.transform.position);
			}
		}
	}

	private void AddCharacter(Character oCharacter)
	{
		// Only monsters are tracked, and a monster already present keeps its first saved
		// behaviour.
		if (oCharacter is Monster)
		{
			if (!m_oCharacterInZoneList.ContainsKey(oCharacter))
			{
				m_oCharacterInZoneList.Add(oCharacter, (oCharacter.m_oCharaterAI as AttackerAI).m_eBehave);
				// Removing before adding keeps a single OnCharacterDisable subscription per
				// monster.
				oCharacter.m_oCallDisable -= OnCharacterDisable;
				oCharacter.m_oCallDisable += OnCharacterDisable;
			}
		}
	}

	private void AlarmEffectOnCharacter(Character oCharacter)
	{
		if (!(oCharacter is Monster))
		{
			return;
		}
		if (m_bStopMonsterTaskOnAlarm)
		{
			oCharacter.m_oCharaterAI.StopAllTask();
		}
		if (m_bSetMonsterBehaveOnAlarm)
		{
			(oCharacter.m_oCharaterAI as AttackerAI).SetBehave(m_eSetBehave);
		}
		if (m_bRallyMonsterOnAlarm)
		{
			// The move order covers every tracked monster, not just this one. With three monsters
			// inside at BeginAlarm, moves are issued for one, then two, then three monsters.
			List<Character> oListToMove = new List<Character>(m_oCharacterInZoneList.Keys);
			MapBuilderInteraction.m_sMapEditorInteraction.CharacterListMoveTo(oListToMove, m_oRallyVPosition);
		}
	}

	public void StopAlarm()
	{
		if (!m_bAlarmActivated)
		{
			return;
		}
		m_bAlarmActivated = false;
		// For each monster, its tasks are restarted if that option is set, and it then gets either
		// its saved pre-alarm behaviour or m_eStopBehave.
		foreach (Character key in m_oCharacterInZoneList.Keys)
		{
			if (m_bResumeMonsterTaskOnStop)
			{
				key.m_oCharaterAI.RestartAllTask();
			}
			if (m_bUsePreviousBehaveOnStop)
			{
				(key.m_oCharaterAI as AttackerAI).SetBehave(m_oCharacterInZoneList[key]);
			}
			else
			{
				(key.m_oCharaterAI as AttackerAI).SetBehave(m_eStopBehave);
			}
			key.m_oCallDisable -= OnCharacterDisable;
		}
		// The dictionary is cleared after the loop because it cannot change while its keys are
		// being enumerated.
		m_oCharacterInZoneList.Clear();
		SetLightsActive(false);
		if (m_oSoundInfoAlarm != null && SoundManager.m_sSoundManager != null)
		{
			SoundManager.m_sSoundManager.StopSound(m_oSoundInfoAlarm);
		}
		m_oSoundInfoAlarm = null;
	}

	public void HitPosition(Vector3 vPosition)
	{
		// The stored value is what rallying, OnSelected and save data use; the marker and the line
		// end follow it at once.
		m_oRallyVPosition = vPosition;
		m_oRallyPoint.transform.position = m_oRallyVPosition;
		m_oDrawLineSegment.m_oSegmentEnd = vPosition;
		m_oDrawLineSegment.Refresh();
	}

	private void ShowOtherAlarmZones()
	{
		foreach (ObjectOnMapAlarm oAlarm in m_oObjectOnMapAlarmList)
		{
			if (oAlarm != this)
			{
				oAlarm.m_oObjectOnMapFuncCircularZoneTrigger.ShowDisplayZone();
			}
		}
	}

	private void HideOtherAlarmZones()
	{
		foreach (ObjectOnMapAlarm oAlarm in m_oObjectOnMapAlarmList)
		{
			if (oAlarm != this)
			{
				oAlarm.m_oObjectOnMapFuncCircularZoneTrigger.HideDisplayZone();
			}
		}
	}

	public void EnterZone(Character oCharacter, int iX, int iy)
	{
		// The grid coordinates from the zone event are not used, and monsters already tracked are
		// not alarmed twice.
		if (m_bAlarmActivated && !m_oCharacterInZoneList.ContainsKey(oCharacter))
		{
			AddCharacter(oCharacter);
			AlarmEffectOnCharacter(oCharacter);
		}
	}

	public override void OnSelected()
	{
		base.OnSelected();
		ShowOtherAlarmZones();
		// The rally line runs from the alarm to the rally point; before the build finishes, only
		// the other alarms' zones are shown.
		if (m_bBuildFinished)
		{
			m_oDrawLineSegment.Show();
			m_oDrawLineSegment.m_oSegmentStart = base.transform.position;
			m_oDrawLineSegment.m_oSegmentEnd = m_oRallyVPosition;
			m_oDrawLineSegment.Refresh();
			m_oRallyPoint.SetActive(true);
			m_oRallyPoint.transform.position = m_oRallyVPosition;
		}
	}

	public override void OnUnselected()
	{
		base.OnUnselected();
		HideOtherAlarmZones();
		m_oDrawLineSegment.Hide();
		m_oRallyPoint.SetActive(false);
	}

	public override void ShowGUIHelperOnSetting()
	{
		base.ShowGUIHelperOnSetting();
		ShowOtherAlarmZones();
	}

	public override void HideGUIHelperOnSetting()
	{
		base.HideGUIHelperOnSetting();
		HideOtherAlarmZones();
	}

	private IEnumerator RotateLight()
	{
		if (m_oLight2DList.Count <= 0)
		{
			yield break;
		}
		// Each fixed step advances every cone start by the speed times the fixed step: with a
		// speed of 12 and a step of 0.02, that is 0.24 per step, or 12 per second. The loop ends
		// on the first step after StopAlarm clears the flag.
		while (m_bAlarmActivated)
		{
			foreach (Light2D oLight in m_oLight2DList)
			{
				oLight.LightConeStart += m_fLightRotationSpeed * Time.fixedDeltaTime;
			}
			yield return new WaitForFixedUpdate();
		}
	}

	public void OnCharacterDisable(Character oCharacter)
	{
		// Forgets monsters that are disabled while tracked, so StopAlarm does not touch them.
		m_oCharacterInZoneList.Remove(oCharacter);
	}

	public override void AddData(JObject oData)
	{
		base.AddData(oData);
		JArray jArray = new JArray();
		// Holds one object per tracked monster, with its id under an index-suffixed key and its
		// saved behaviour; for example, the second monster's id goes under "CharacherId1".
		oData.Add("CharacterAlarmedList", jArray);
		int iIndex = 0;
		foreach (KeyValuePair<Character, AttackerAI.Behave> oCharacterBehave in m_oCharacterInZoneList)
		{
			JObject oCharacterData = new JObject();
			oCharacterData["CharacherId" + iIndex] = JToken.FromObject(oCharacterBehave.Key.sUniqueID);
			oCharacterData["BehaveSaved"] = JToken.FromObject(oCharacterBehave.Value);
			jArray.Add(oCharacterData);
			iIndex++;
		}
		oData["m_oRallyVPosition"] = JToken.FromObject(m_oRallyVPosition);
		oData["m_bSilentAlarm"] = JToken.FromObject(m_bSilentAlarm);
		oData["m_bStopMonsterTaskOnAlarm"] = JToken.FromObject(m_bStopMonsterTaskOnAlarm);
		oData["m_bResumeMonsterTaskOnStop"] = JToken.FromObject(m_bResumeMonsterTaskOnStop);
		oData["m_bRallyMonsterOnAlarm"] = JToken.FromObject(m_bRallyMonsterOnAlarm);
		oData["m_eSetBehave"] = JToken.FromObject(m_eSetBehave);
		oData["m_bSetMonsterBehaveOnAlarm"] = JToken.FromObject(m_bSetMonsterBehaveOnAlarm);
		oData["m_eStopBehave"] = JToken.FromObject(m_eStopBehave);
		oData["m_bUsePreviousBehaveOnStop"] = JToken.FromObject(m_bUsePreviousBehaveOnStop);
		oData["m_bAlarmActivated"] = JToken.FromObject(m_bAlarmActivated);
	}

	public override void GetData(JObject oData)
	{
		base.GetData(oData);
		m_oCharacterBehaveTempList.Clear();
		int iIndex = 0;
		if (oData.TryGetValue("CharacterAlarmedList", out var value))
		{
			JArray jArray = value as JArray;
			foreach (JToken oCharacterData in jArray)
			{
				AttackerAI.Behave eDefaultBehave = AttackerAI.Behave.DEFAULT;
				(oCharacterData as JObject).GetDataVerif("BehaveSaved", ref eDefaultBehave);
				m_oCharacterBehaveTempList.Add(eDefaultBehave);
				// The id is only queued here; the Character itself is looked up in ResolveRef
				// under the same index-suffixed key.
				Character.m_sCharacterResolve.ReadRefTokenTemp(this, oCharacterData as JObject, "CharacherId" + iIndex);
				iIndex++;
			}
		}
		oData.GetDataVerif("m_oRallyVPosition", ref m_oRallyVPosition);
		oData.GetDataVerif("m_bSilentAlarm", ref m_bSilentAlarm);
		oData.GetDataVerif("m_bStopMonsterTaskOnAlarm", ref m_bStopMonsterTaskOnAlarm);
		oData.GetDataVerif("m_bResumeMonsterTaskOnStop", ref m_bResumeMonsterTaskOnStop);
		oData.GetDataVerif("m_bRallyMonsterOnAlarm", ref m_bRallyMonsterOnAlarm);
		oData.GetDataVerif("m_eSetBehave", ref m_eSetBehave);
		oData.GetDataVerif("m_bSetMonsterBehaveOnAlarm", ref m_bSetMonsterBehaveOnAlarm);
		oData.GetDataVerif("m_eStopBehave", ref m_eStopBehave);
		oData.GetDataVerif("m_bUsePreviousBehaveOnStop", ref m_bUsePreviousBehaveOnStop);
		oData.GetDataVerif("m_bAlarmActivated", ref m_bAlarmActivated);
		// The display and sound are restarted directly rather than through BeginAlarm, whose flag
		// check would now return early; the monsters come back in ResolveRef.
		if (m_bAlarmActivated)
		{
			StartDisplayAndSound();
		}
	}

	public override void ResolveRef()
	{
		base.ResolveRef();
		int iIndex = 0;
		foreach (AttackerAI.Behave oCharacterBehaveTemp in m_oCharacterBehaveTempList)
		{
			Character oCharacter = null;
			// The i-th saved behaviour pairs with the key "CharacherId" plus i, matching the order
			// written in AddData and read in GetData.
			Character.m_sCharacterResolve.ResolveOnObject(this, "CharacherId" + iIndex, ref oCharacter);
			m_oCharacterInZoneList.Add(oCharacter, oCharacterBehaveTemp);
			oCharacter.m_oCallDisable -= OnCharacterDisable;
			oCharacter.m_oCallDisable += OnCharacterDisable;
			iIndex++;
		}
		m_oCharacterBehaveTempList.Clear();
	}

	public override void AfterAllObjectOnMapLoad()
	{
		base.AfterAllObjectOnMapLoad();
	}
}
