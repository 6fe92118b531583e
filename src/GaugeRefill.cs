/*
 * Shows how full a refillable map object is, both as a gauge and as an overlay text of
 * contained/full. SetRefill unhooks the previous object and stores the new one. Once the map is
 * loaded, it seeds the gauge and hooks UpdateValue to both the refill and consume callbacks, so
 * filling and using the object both refresh the display. OnDisable removes both hooks, and
 * OnEnable restores them by binding the stored object again.
 */
using System;
using UnityEngine;

public class GaugeRefill : Gauge
{
	private void OnEnable()
	{
		if (this.m_oObjectOnMapFuncRefill != null)
		{
			// Rebinding the same object first unhooks it inside SetRefill, so re-enabling does not
			// add the handlers twice.
			this.SetRefill(this.m_oObjectOnMapFuncRefill);
		}
	}

	public void SetRefill(ObjectOnMapFuncRefill oObjectOnMapFuncRefill)
	{
		if (this.m_oObjectOnMapFuncRefill != null)
		{
			this.m_oObjectOnMapFuncRefill.m_oRefillcallBack -= new ToolExt.SimpleCallBack(this.UpdateValue);
			this.m_oObjectOnMapFuncRefill.m_oConsumeCallBack -= new ToolExt.SimpleCallBack(this.UpdateValue);
		}
		this.m_oObjectOnMapFuncRefill = oObjectOnMapFuncRefill;
		// Before the map loads, the object's quantities are not read. OnMapLoaded runs InitValue
		// once and then unsubscribes itself.
		if (MapManager.m_bIsMapLoaded)
		{
			this.InitValue();
		}
		else
		{
			MapManager.m_sOnMapLoaded += new MapManager.MapLoaded(this.OnMapLoaded);
		}
	}

	private void OnMapLoaded()
	{
		this.InitValue();
		MapManager.m_sOnMapLoaded -= new MapManager.MapLoaded(this.OnMapLoaded);
	}

	private void UpdateValue()
	{
		this.SetValue(this.m_oObjectOnMapFuncRefill.m_iQuantityContain);
		this.m_oOverlay.SetDynamicText(ScriptLocalization.REFILL_INFO.Replace("[FILLING]", this.m_oObjectOnMapFuncRefill.m_iQuantityContain.ToString() + "/" + this.m_oObjectOnMapFuncRefill.m_iQuantityFull.ToString()));
	}

	private void InitValue()
	{
		// The range comes from the contained and full quantities. UpdateValue then writes the
		// value and overlay text right away, for example 3/10.
		this.SetInitValue(this.m_oObjectOnMapFuncRefill.m_iQuantityContain, this.m_oObjectOnMapFuncRefill.m_iQuantityFull);
		this.m_oObjectOnMapFuncRefill.m_oRefillcallBack += new ToolExt.SimpleCallBack(this.UpdateValue);
		this.m_oObjectOnMapFuncRefill.m_oConsumeCallBack += new ToolExt.SimpleCallBack(this.UpdateValue);
		this.UpdateValue();
	}

	public void OnDisable()
	{
		if (this.m_oObjectOnMapFuncRefill != null)
		{
			this.m_oObjectOnMapFuncRefill.m_oRefillcallBack -= new ToolExt.SimpleCallBack(this.UpdateValue);
			this.m_oObjectOnMapFuncRefill.m_oConsumeCallBack -= new ToolExt.SimpleCallBack(this.UpdateValue);
		}
	}

	public ObjectOnMapFuncRefill m_oObjectOnMapFuncRefill;

	public OverlayTargetInfo m_oOverlay;
}
