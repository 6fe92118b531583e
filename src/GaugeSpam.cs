/*
 * Shows the advertising manager's spam value on a gauge. While enabled it listens to the manager's
 * spam-change event and reads the value once right away, and on disable it unsubscribes if the
 * manager still exists.
 */
using UnityEngine;

public class GaugeSpam : Gauge
{
	private void OnEnable()
	{
		Singleton<AdvertisingManager>.m_sInstance.m_oSpamChange += new ToolExt.SimpleCallBack(this.OnSpamChange);
		this.OnSpamChange();
	}

	private void OnDisable()
	{
		if (Singleton<AdvertisingManager>.m_sInstance != null)
		{
			Singleton<AdvertisingManager>.m_sInstance.m_oSpamChange -= new ToolExt.SimpleCallBack(this.OnSpamChange);
		}
	}

	private void OnSpamChange()
	{
		this.SetValue(Singleton<AdvertisingManager>.m_sInstance.GetSpam());
	}
}
