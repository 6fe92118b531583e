/*
 * Per-type timing and difficulty settings for events.
 */
using System;

[Serializable]
public class GameEventTypeConfig
{
	public float m_fDifficultyStart;

	public float m_fDifficultyIncreasePerDay;

	public float m_fDayMin;

	public float m_fDeltaTimeMinDay;

	public float m_fProbability;

	public float m_fLastDeltaTimeHour;

	public bool IsRequiredDeltaTimePassed()
	{
		// Passes only when strictly more hours than m_fDeltaTimeMinDay days have elapsed since
		// m_fLastDeltaTimeHour.
		return DayNight.m_sDayNight.GetTotalNbHour() - m_fLastDeltaTimeHour > m_fDeltaTimeMinDay * 24f;
	}

	public float GetCurrentDifficulty(GameEventType eGameEventType)
	{
		float fDaysPastMin = UnityEngine.Mathf.Max(0f, DayNight.m_sDayNight.GetTotalNbDays() - m_fDayMin);
		float fIncreasePerDay = m_fDifficultyIncreasePerDay;
		if (eGameEventType == GameEventType.BAD_EVENT)
		{
			fIncreasePerDay += m_fDifficultyIncreasePerDay * Singleton<DifficultyManager>.m_sInstance.CurrentDifficultyRow()._BadEventDifficultyIncrease;
		}
		// Example: start 1, rate 0.1, m_fDayMin 5, day 15 and a bad-event factor of 0.5 give 1
		// plus 10 times 0.15, which is 2.5.
		return m_fDifficultyStart + fDaysPastMin * fIncreasePerDay;
	}
}
