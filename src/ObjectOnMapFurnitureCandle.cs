/*
 * Light furniture whose active state also requires a reload component on the same object, with the
 * flame sprites shown and hidden together with the light. A coroutine counts down in-game time and
 * calls Use on the reload component every two in-game days, and the remaining time is saved and
 * restored through the JSON data methods.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using Newtonsoft.Json.Linq;

public class ObjectOnMapFurnitureCandle : ObjectOnMapFurnitureLight 
{
	private ObjectOnMapFuncReload m_oReload = null;
	private const float m_fDaysReload = 2;
	private float m_fTimeLeftBeforeNextReload;
	public List<tk2dSprite> m_oFlameSprites;
	
	
	public override void OnEnable()
	{
		base.OnEnable();
		
		m_oReload = GetComponent<ObjectOnMapFuncReload>();
		if(m_oReload != null)
		{
			m_oReload.m_oReloadChange += OnActiveChange;
		}
		// Called once right away, so the light matches the reload state on enable even without a
		// reload component.
		OnActiveChange();

		// Unity stops coroutines when the object is disabled, so each enable starts a new
		// countdown from the stored remaining time.
		StartCoroutine(ReloadTime());
	}
	
	public override void OnDisable()
	{
		base.OnDisable();
		
		if(m_oReload != null)
		{
			m_oReload.m_oReloadChange -= OnActiveChange;
		}
	}

	public override bool IsActive()
	{
		// Without a reload component the candle is never active.
		return base.IsActive() && m_oReload != null && m_oReload.IsReload();
	}

	public override void AddLight()
	{
		base.AddLight ();
		SetCandleSpritesActive(true);
	}

	public override void RemoveLight()
	{
		base.RemoveLight();
		SetCandleSpritesActive(false);
	}

	private void SetCandleSpritesActive(bool bActiveState)
	{
		for (int i = 0; i < m_oFlameSprites.Count; i++)
		{
			m_oFlameSprites[i].gameObject.SetActive(bActiveState);
		}
	}

	IEnumerator ReloadTime()
	{
		while (true)
		{
			// Counts down by frame time; once the count reaches zero or below, Use is called and
			// the count restarts at two days converted through DayNight.DayToInGameSecond.
			if (m_fTimeLeftBeforeNextReload > 0)
			{
				m_fTimeLeftBeforeNextReload -= Time.deltaTime;
				yield return null;
			}
			else
			{
				if (m_oReload != null && m_oReload.isActiveAndEnabled)
					m_oReload.Use();
				m_fTimeLeftBeforeNextReload = GetTimeLeftBeforeNextEvent();
			}
		}
	}

	private float GetTimeLeftBeforeNextEvent()
	{
		return DayNight.DayToInGameSecond(m_fDaysReload);
	}

	public override void AddData(JObject oData)
	{
		base.AddData(oData);
		oData["m_fTimeLeftBeforeNextReload"] = JToken.FromObject(m_fTimeLeftBeforeNextReload);
	}

	public override void GetData(JObject oData)
	{
		base.GetData(oData);
		// A saved value replaces the current countdown, so the reload timing carries over a reload
		// of the game.
		oData.GetDataVerif("m_fTimeLeftBeforeNextReload", ref m_fTimeLeftBeforeNextReload);
	}
}
