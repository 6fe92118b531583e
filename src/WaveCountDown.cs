/*
 * Counts down an in-game duration, shows it as hours:minutes on the attached Text, and deactivates
 * a configured object when it ends. StartCounter must be called before the coroutine can write
 * text.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class WaveCountDown : MonoBehaviour
{
	private Text m_oCoutnDownText;
	public GameObject m_oGameObjectToDeactiveOnFinish;

	public void StartCounter(float fDuration)
	{
		m_oCoutnDownText = GetComponent<Text>();
		StartCoroutine(Counter(fDuration));
	}

	IEnumerator Counter(float fDuration)
	{
		while (fDuration > 0f)
		{
			// The duration is in in-game seconds. Hours are truncated, and minutes come from the
			// seconds left after removing whole hours.
			int iHour = (int)DayNight.IngameSecondToHour(fDuration);
			int iMinutes = (int)(DayNight.IngameSecondToHour(fDuration - DayNight.HourToInGameSecond(iHour)) * 60);
			m_oCoutnDownText.text = iHour.ToString() + ":" + iMinutes.ToString();
			// One in-game second is removed for each real second of waiting.
			fDuration--;
			yield return new WaitForSeconds(1);
		}
		m_oGameObjectToDeactiveOnFinish.SetActive(false);
	}
}
