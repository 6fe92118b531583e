/*
 * Merchant event. It is possible only while no merchant event is active and no map object of its
 * type exists, and, when the road is cut, only for a phone merchant. Once it happens, the merchant
 * object is requested at once, or after a countdown of m_fDayBeforArriving days that survives save
 * and load.
 */
using System.Collections;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using UnityEngine;

public class GameEventMarchand : GameEvent
{
	public ObjectOnMapType m_oMarchandObjectOnMapType;
	/// <summary>
	/// Filled by OnEnable and emptied by OnDisable, so IsPossible can see every enabled merchant
	/// event.
	/// </summary>
	public static List<GameEventMarchand> m_oGameEventMarchandList = new List<GameEventMarchand>();
	public float m_fDayBeforArriving;
	private float m_fDurationBeforeStart;
	public bool m_bPhone;

	public override void OnEnable()
	{
		base.OnEnable();
		m_oGameEventMarchandList.Add(this);
	}

	public override void OnDisable()
	{
		base.OnDisable();
		m_oGameEventMarchandList.Remove(this);
	}

	public override bool IsPossible()
	{
		foreach (GameEventMarchand oGameEventMarchand in m_oGameEventMarchandList)
		{
			if (oGameEventMarchand.m_bEvenActive)
			{
				return false;
			}
		}
		if (ObjectOnMap.m_oObjectOnMapListByType.ContainsKey(m_oMarchandObjectOnMapType) && ObjectOnMap.m_oObjectOnMapListByType[m_oMarchandObjectOnMapType].Count > 0)
		{
			return false;
		}
		if (AdvertisingManager.m_sInstance.m_bRoadCut && !m_bPhone)
		{
			return false;
		}
		return base.IsPossible();
	}

	public override void Happen()
	{
		base.Happen();
		// Zero days means the merchant arrives immediately and the event ends within the same
		// call.
		if (m_fDayBeforArriving == 0f)
		{
			ObjectOnMapManager.m_sObjectOnMapManager.GetFreeGameObject((int)m_oMarchandObjectOnMapType);
			EndEvent();
			return;
		}
		m_fDurationBeforeStart = DayNight.DayToInGameSecond(m_fDayBeforArriving);
		GameUserAlert.m_sInstance.AlertEventMarchand(m_fDurationBeforeStart, m_oMarchandObjectOnMapType);
		StartCoroutine(waitingMarchand());
	}

	private IEnumerator waitingMarchand()
	{
		while (m_fDurationBeforeStart > 0f)
		{
			m_fDurationBeforeStart -= Time.deltaTime;
			yield return null;
		}
		ObjectOnMapManager.m_sObjectOnMapManager.GetFreeGameObject((int)m_oMarchandObjectOnMapType);
		EndEvent();
	}

	public override void EndEvent()
	{
		base.EndEvent();
	}

	public override void ResumeEvent()
	{
		base.ResumeEvent();
		// Restarts the countdown from m_fDurationBeforeStart, which GetData restores.
		StartCoroutine(waitingMarchand());
	}

	public override void AddData(JObject oData)
	{
		base.AddData(oData);
		oData["m_fDurationBeforeStart"] = m_fDurationBeforeStart;
	}

	public override void GetData(JObject oData)
	{
		base.GetData(oData);
		oData.GetDataVerif("m_fDurationBeforeStart", ref m_fDurationBeforeStart);
	}
}
