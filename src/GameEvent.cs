/*
 * Base for the game's events. Enabling clears the active flag and registers the event in
 * GameEventManager.m_oActiveGameEventList, and disabling unregisters it. Happen sets the active
 * and happened flags and stamps the in-game time. EndEvent clears the active flag, and AfterLoad
 * resumes an event that was saved while active.
 */
using AdvancedInspector;
using Newtonsoft.Json.Linq;
using UnityEngine;

public class GameEvent : MonoBehaviour, ISaveLoad
{
	public LocalizeEnum m_sTitleDisplayed;

	[HideInInspector]
	public bool m_bEvenActive;

	public bool m_bInDebugMenu;

	[HideInInspector]
	public bool m_bHasHappen;

	public bool m_bCanBeRepeated = true;

	[HideInInspector]
	public float m_fLastDeltaTimeInGameSecond;

	public virtual void OnEnable()
	{
		m_bEvenActive = false;
		GameEventManager.m_oActiveGameEventList.Add(this);
	}

	public virtual void OnDisable()
	{
		GameEventManager.m_oActiveGameEventList.Remove(this);
	}

	[Inspect]
	public virtual void Happen()
	{
		SetHappenState();
	}

	public void SetHappenState()
	{
		m_bEvenActive = true;
		m_bHasHappen = true;
		// The stamp is the total hour count converted to in-game seconds, not hours.
		m_fLastDeltaTimeInGameSecond = DayNight.HourToInGameSecond(DayNight.m_sDayNight.GetTotalNbHour());
	}

	public virtual void EndEvent()
	{
		m_bEvenActive = false;
	}

	public virtual void ResumeEvent()
	{
	}

	public virtual bool IsPossible()
	{
		// Only an active event is refused; m_bCanBeRepeated and m_bHasHappen are not consulted
		// here.
		if (m_bEvenActive)
		{
			return false;
		}
		return true;
	}

	public virtual void AddData(JObject oData)
	{
		oData["m_bHasHappen"] = m_bHasHappen;
		oData["m_bEvenActive"] = m_bEvenActive;
		oData["m_fLastDeltaTime"] = m_fLastDeltaTimeInGameSecond;
	}

	public virtual void GetData(JObject oData)
	{
		oData.GetDataVerif("m_bHasHappen", ref m_bHasHappen);
		oData.GetDataVerif("m_bEvenActive", ref m_bEvenActive);
		oData.GetDataVerif("m_fLastDeltaTime", ref m_fLastDeltaTimeInGameSecond);
	}

	public virtual void AfterLoad()
	{
		if (m_bEvenActive)
		{
			ResumeEvent();
		}
	}

	public virtual LocalizeEnum GetTitle()
	{
		return m_sTitleDisplayed;
	}
}
