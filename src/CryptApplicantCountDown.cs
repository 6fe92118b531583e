/*
 * While enabled, shows a localized prefix and the time left on CryptManager's current job offer,
 * converted from in-game seconds to hours with two decimals, refreshed every two seconds.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using TMPro;

public class CryptApplicantCountDown : MonoBehaviour
{
    public TextMeshProUGUI m_oTextCountDown;
    public LocalizeEnum m_oPRefix;

    void  OnEnable()
    {
        // Disabling the object stops this coroutine, so each enable runs a single loop.
        StartCoroutine(UpdateCountDown());
    }


    IEnumerator UpdateCountDown()
    {
        while (true)
        {
            m_oTextCountDown.text = ScriptLocalization.GeTerm(m_oPRefix) + "\n" + DayNight.IngameSecondToHour(Singleton<CryptManager>.m_sInstance.m_oJobOffer.m_fTimeLeftSecond).ToString("0.00") + " " + ScriptLocalization.HOURS;
            yield return new WaitForSeconds(2);
        }
    }
}
