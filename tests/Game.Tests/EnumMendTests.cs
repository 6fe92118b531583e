using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class EnumMendTests
{
	// DayNight gates its day, night and hour callbacks on GameMaster's state (the RUNNING it
	// declares): while the game runs, each in-game hour (20 s) reports the new hour of the day.
	[Fact]
	public void DayNightReportsEachHourWhileTheGameRuns()
	{
		EngineHost.Reset();
		GameObject oGame = new GameObject("Game");
		oGame.AddComponent<GameMaster>();
		DayNight oDayNight = oGame.AddComponent<DayNight>();
		List<int> oHours = new List<int>();
		oDayNight.m_oHoursChangedCallBack = iHour => oHours.Add(iHour);
		Time.timeScale = 10f;

		EngineHost.Frames(250);	// 250 frames of 1/60 s at x10: 41.7 s from dawn

		Assert.Equal(new[] { 1, 2 }, oHours);
		Assert.True(oDayNight.m_bIsDay);
		Assert.Empty(EngineHost.Errors);
	}
}
