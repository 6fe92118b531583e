/*
 * Keeps a mail status text current by showing a closed post office, a posted advert with its
 * title, or a live countdown to pickup. OnEnable subscribes to advert changes and hour changes and
 * refreshes at once, and every change recomputes the state. The countdown coroutine rewrites the
 * text every half second while the office is open and nothing is mailed, then stops.
 */
using System.Collections;
using TMPro;
using UnityEngine;

public class MailPickup : MonoBehaviour 
{
	public TextMeshProUGUI		m_oTextMail;

	private void OnEnable()
	{
		Singleton<AdvertisingManager>.m_sInstance.m_oAddvertisementMailedChange += OnMailedChange;
		Singleton<AdvertisingManager>.m_sInstance.m_oChangeAdvertisementType += OnMailedChange;
		DayNight.m_sDayNight.m_oHoursChangedCallBack += OnHourChanged;
		OnMailedChange();
	}

	private void OnDisable()
	{
		// Each singleton is checked for null before unsubscribing.
		if(Singleton<AdvertisingManager>.m_sInstance != null)
		{
			Singleton<AdvertisingManager>.m_sInstance.m_oAddvertisementMailedChange -= OnMailedChange;
			Singleton<AdvertisingManager>.m_sInstance.m_oChangeAdvertisementType -= OnMailedChange;
		}

		if(DayNight.m_sDayNight != null)
		{
			DayNight.m_sDayNight.m_oHoursChangedCallBack -= OnHourChanged;
		}
	}

	IEnumerator UpdateCounter()
	{
		while(Singleton<AdvertisingManager>.m_sInstance.IsPostOfficeOpen() && !Singleton<AdvertisingManager>.m_sInstance.IsAdvertMailed())
		{
			// Negative remaining time is clamped to zero, converted to game hours and floored, so
			// 2.9 hours shows as 2.
			float fTimeBeforePickup = DayNight.IngameSecondToHour(Mathf.Max(Singleton<AdvertisingManager>.m_sInstance.TimeLeftUntilMailPickupInSecond(), 0.0f));
			m_oTextMail.text = string.Format("{0} {1} {2} {3}",
				                                MonoExt.GetSpriteRichText("ICON_Hourglass"),
			                                    ScriptLocalization.GeTerm(LocalizeEnum.ADVERT_TIME_BEFORE_COLLECTION),
			                                    Mathf.FloorToInt(fTimeBeforePickup),
			                                    ScriptLocalization.HOURS);

			yield return new WaitForSeconds(0.5f);
		}
	}

	void OnHourChanged(int iNewHour)
	{
		OnMailedChange();
	}

	void OnMailedChange()
	{
		if(!Singleton<AdvertisingManager>.m_sInstance.IsPostOfficeOpen())
		{
			m_oTextMail.text = ScriptLocalization.MAIL_IS_CLOSED;
		}
		else if (Singleton<AdvertisingManager>.m_sInstance.IsAdvertMailed())
		{
			m_oTextMail.text = ScriptLocalization.MAIL_POSTED + "\n[" + Singleton<AdvertisingManager>.m_sInstance.GetAdvertMailedTitle() + "]";
		}
		else
		{
			// The countdown loop takes over the text until the advert is mailed or the office
			// closes.
			StartCoroutine(UpdateCounter());
		}
	}

}
