/*
 * Shows a remaining duration in game hours as hours and minutes, refreshed every real second.
 */
using UnityEngine;
using System.Collections;
using TMPro;

public class CountDownGameTime : MonoBehaviour
{
	public TextMeshProUGUI			m_oCountDown;

	public void SetCountDown(float fDurationInHour)
	{
		StartCoroutine(Counter(fDurationInHour));
	}

	IEnumerator Counter(float fDurationInHour)
	{
		while (fDurationInHour > 0)
		{
			int iHour = (int)fDurationInHour;
			// The fractional hour becomes minutes, so 2.75 gives 2 hours and 45 minutes. Minutes
			// are printed without zero padding.
			int iMinutes = (int)((fDurationInHour - Mathf.Floor(fDurationInHour)) * 60);

			System.Text.StringBuilder oBuilder = new System.Text.StringBuilder();
			oBuilder.AppendFormat("{0} {1}:{2}", iHour, ScriptLocalization.GUI_HOURS_SHORT, iMinutes);
			m_oCountDown.text = oBuilder.ToString();

			// Each real second removes one in-game second, converted to hours, from the remaining
			// duration.
			fDurationInHour -= DayNight.IngameSecondToHour(1.0f);
			yield return new WaitForSeconds(1.0f);
		}
	}
}
