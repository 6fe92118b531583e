using UnityEngine;

public class SpamCounter : MonoBehaviour
{
	public TMPro.TextMeshProUGUI m_oCounter;
	public Object2DAnimate m_oObject2DAnimate;

	/// <summary>
	/// Subscribes now if the advertising manager exists, otherwise defers to the first update;
	/// either way the counter is refreshed as soon as the instance is available.
	/// </summary>
	public virtual void OnEnable()
	{
		if (AdvertisingManager.m_sInstance == null)
			FirstUpdate.m_oOnFirstUpdate += OnFirstUpdate;
		else
			AdvertisingManager.m_sInstance.m_oSpamChange += OnSpamPointchange;
		
		if (AdvertisingManager.m_sInstance != null)
			OnSpamPointchange();
	}

	private void OnFirstUpdate()
	{
		// One-shot: unhooks itself so later first-update events do not add duplicate spam
		// subscriptions.
		FirstUpdate.m_oOnFirstUpdate -= OnFirstUpdate;
		
		AdvertisingManager.m_sInstance.m_oSpamChange += OnSpamPointchange;
		OnSpamPointchange();
	}

	void OnDisable()
	{
		if (AdvertisingManager.m_sInstance != null)
			AdvertisingManager.m_sInstance.m_oSpamChange -= OnSpamPointchange;
	}

	/// <summary>
	/// Every spam change replays the appear animation, even when the displayed number is the same.
	/// </summary>
	private void OnSpamPointchange()
	{
		m_oCounter.text = AdvertisingManager.m_sInstance.GetSpam().ToString();
		
		m_oObject2DAnimate.AppearAnim();
	}
}
