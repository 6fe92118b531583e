/*
 * Records the day of the first victim kill, stores it in player data, and raises the evil-contract
 * alert when the day count reaches it. Load and save hooks keep the value across sessions, and the
 * day-rise hook is registered only on the first update.
 */
using UnityEngine;

using static ToolExt;

public class EvilLeagueManager : Singleton<EvilLeagueManager>
{

	/// <summary>
	/// Sentinel meaning no kill has been recorded yet.
	/// </summary>
	const int I_FISRT_DAY_KILL_DEFAULT = int.MaxValue;
	public InGamePanel m_oIntroSignContract;
	public InGamePanel m_oEvilPointGainScreen;

	int m_iFirstDayKill = I_FISRT_DAY_KILL_DEFAULT;

	public int m_iDayBetweenEvilPointGain = 7;

	public virtual void OnEnable()
	{
		FirstUpdate.m_oOnFirstUpdate += OnFirstUpdate;

		PlayerData.m_oAfterGetData += OnLoad;
		PlayerData.m_oBeforeAddData += OnSave;

		Victim.m_oVictimDiedCallback += VictimDied;
	}

	void OnFirstUpdate()
	{

		DayNight.m_oDayRiseCallBack += OnDayRise;


		FirstUpdate.m_oOnFirstUpdate -= OnFirstUpdate;
	}

	void OnDisable()
	{
		DayNight.m_oDayRiseCallBack -= OnDayRise;
		PlayerData.m_oAfterGetData -= OnLoad;
		PlayerData.m_oBeforeAddData -= OnSave;
		FirstUpdate.m_oOnFirstUpdate -= OnFirstUpdate;

		Victim.m_oVictimDiedCallback -= VictimDied;

	}




	void OnSave()
	{
		PlayerData.m_sPlayerData.SetValue("FirstDayKill", m_iFirstDayKill);
	}

	void OnLoad()
	{
		// Falls back to the current value when the key has not been saved.
		m_iFirstDayKill = PlayerData.m_sPlayerData.GetValue("FirstDayKill", m_iFirstDayKill);
	}

	public void VictimDied(Victim oVictim)
	{
		if (m_iFirstDayKill == I_FISRT_DAY_KILL_DEFAULT)
		{
			// The alert is set for the next day: a kill while GetTotalNbDays returns 4 stores 5,
			// and OnDayRise alerts when the count reaches 5.
			m_iFirstDayKill = DayNight.m_sDayNight.GetTotalNbDays() + 1;
		}

		// Stops listening after the first death, so later kills never move the date.
		Victim.m_oVictimDiedCallback -= VictimDied;
	}

	void OnDayRise()
	{
		if (DayNight.m_sDayNight.GetTotalNbDays() == m_iFirstDayKill)
		{
			Singleton<GameUserAlert>.m_sInstance.AlertEvilContractSigning();
		}
	}




}
