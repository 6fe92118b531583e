/*
 * Mailbox that shows one of three child objects: closed when the post office is closed, filled
 * when an advert has been mailed, and empty otherwise. It refreshes on advert events, on every
 * in-game hour change, on enable and after all map objects load. Its extra info text follows the
 * same decision with a pickup countdown.
 */
using Newtonsoft.Json.Linq;
using UnityEngine;
using System.Text;
using OnMapType = ObjectOnMapType;

public class ObjectOnMapMailBox : ObjectOnMapFurniture
{
    public GameObject m_oMailBoxMailEmpty = null;
    public GameObject m_oMailBoxMailFilled = null;
    public GameObject m_oMailBoxMailClosed = null;

    public override void OnEnable()
    {
        base.OnEnable();
        // These subscriptions are removed in OnDisable, where each singleton is null-checked
        // first.
        Singleton<AdvertisingManager>.m_sInstance.m_oAddvertisementMailedChange += OnMailedChange;
        Singleton<AdvertisingManager>.m_sInstance.m_oChangeAdvertisementType += OnMailedChange;
        DayNight.m_sDayNight.m_oHoursChangedCallBack += OnHourChanged;
        OnMailedChange();
    }

    public override void OnDisable()
    {
        base.OnDisable();

        if (Singleton<AdvertisingManager>.m_sInstance != null)
        {
            Singleton<AdvertisingManager>.m_sInstance.m_oAddvertisementMailedChange -= OnMailedChange;
            Singleton<AdvertisingManager>.m_sInstance.m_oChangeAdvertisementType -= OnMailedChange;
        }

        if (DayNight.m_sDayNight != null)
        {
            DayNight.m_sDayNight.m_oHoursChangedCallBack -= OnHourChanged;
        }
    }

    void OnHourChanged(int iNewHour)
    {
        // The hour value is not used. The refresh simply reads the AdvertisingManager state again.
        OnMailedChange();
    }

    void OnMailedChange()
    {
        // Turns all three off first so exactly one is active after the checks below.
        m_oMailBoxMailEmpty.SetActive(false);
        m_oMailBoxMailFilled.SetActive(false);
        m_oMailBoxMailClosed.SetActive(false);

        if (!Singleton<AdvertisingManager>.m_sInstance.IsPostOfficeOpen())
        {
            m_oMailBoxMailClosed.SetActive(true);
        }
        else
        {
            if (Singleton<AdvertisingManager>.m_sInstance.IsAdvertMailed())
            {
                m_oMailBoxMailFilled.SetActive(true);
            }
            else
            {
                m_oMailBoxMailEmpty.SetActive(true);
            }
        }

        // Tells listeners the extra info text may have changed.
        if (m_oExtraInfoChange != null)
        {
            m_oExtraInfoChange();
        }
    }

    public override string GetExtraInfoDesc()
    {
        StringBuilder oDescription = new StringBuilder();

        oDescription.Append(base.GetExtraInfoDesc());

        if (!Singleton<AdvertisingManager>.m_sInstance.IsPostOfficeOpen())
        {
            oDescription.Append(ScriptLocalization.MAIL_IS_CLOSED);
        }
        else
        {
            if (Singleton<AdvertisingManager>.m_sInstance.IsAdvertMailed())
            {
                oDescription.Append(ScriptLocalization.MAIL_POSTED + "\n[" + Singleton<AdvertisingManager>.m_sInstance.GetAdvertMailedTitle() + "]");
            }
            else
            {
                // A negative time left is clamped to 0 and then converted to hours, and the value
                // shown is floored. For example, 2.7 hours displays as 2.
                float fTimeInHour = DayNight.IngameSecondToHour(Mathf.Max(Singleton<AdvertisingManager>.m_sInstance.TimeLeftUntilMailPickupInSecond(), 0f));
                oDescription.AppendFormat("{0} {1} {2} {3}", MonoExt.GetSpriteRichText("ICON_Hourglass"), ScriptLocalization.GeTerm(LocalizeEnum.ADVERT_TIME_BEFORE_COLLECTION), Mathf.FloorToInt(fTimeInHour), ScriptLocalization.HOURS);
            }
        }
            
        return oDescription.ToString();
    }

    public override void AfterAllObjectOnMapLoad()
    {
        base.AfterAllObjectOnMapLoad();
        // Refreshes again after loading, because advert state restored during the load may differ
        // from the state at OnEnable.
        OnMailedChange();
    }
}
