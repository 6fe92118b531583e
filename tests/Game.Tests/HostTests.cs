// Jobs that talk to a host outside the game: Twitch chat (J34), Steam (J35), feedback mail (J38) and text from a URL (J39),
// through the game's own classes and the stand-ins, against listeners on 127.0.0.1.
using System;
using System.Linq;
using System.Threading;
using Steamworks;
using TwitchChatter;
using TMPro;
using UnityEngine;
using Xunit;

public class HostTests : IDisposable
{
	readonly string m_personaName = SteamFriends.PersonaName;
	readonly string m_sDataPath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "host-" + Guid.NewGuid().ToString("N"));

	public HostTests() { EngineHost.Reset(); }

	public void Dispose()
	{
		Scenes.Reset();
		SteamFriends.PersonaName = m_personaName;
		if (System.IO.Directory.Exists(m_sDataPath)) System.IO.Directory.Delete(m_sDataPath, true);
	}

	/// <summary>Runs frames until cond holds, letting real time pass for the network (at most 10 s).</summary>
	static bool RunUntilReal(Func<bool> cond)
	{
		DateTime end = DateTime.UtcNow.AddSeconds(10);
		while (DateTime.UtcNow < end)
		{
			if (cond()) return true;
			EngineHost.Frame();
			Thread.Sleep(2);
		}
		return cond();
	}

	/// <summary>
	/// The start program up to its main menu, in a data folder of its own (deleted by Dispose); the
	/// boot scene's SendFeedback mails through the SMTP settings FEEDBACK_SMTP_HOST and
	/// FEEDBACK_SMTP_PORT pointed at 127.0.0.1:iSmtpPort when one is given.
	/// </summary>
	StartChain MainMenu(int iSmtpPort = 0)
	{
		Scenes.Reset();
		EngineHost.DataPath = m_sDataPath;
		System.IO.Directory.CreateDirectory(m_sDataPath);
		var chain = new StartChain(null);
		Environment.SetEnvironmentVariable("FEEDBACK_SMTP_HOST", iSmtpPort != 0 ? "127.0.0.1" : null);
		Environment.SetEnvironmentVariable("FEEDBACK_SMTP_PORT", iSmtpPort != 0 ? iSmtpPort.ToString() : null);
		try
		{
			chain.Boot();
		}
		finally
		{
			Environment.SetEnvironmentVariable("FEEDBACK_SMTP_HOST", null);
			Environment.SetEnvironmentVariable("FEEDBACK_SMTP_PORT", null);
		}
		Assert.True(chain.RunToMainMenu());
		return chain;
	}

	/// <summary>A new game's feedback form, opened as its button does (Show), mailing to 127.0.0.1:iSmtpPort.</summary>
	SendFeedbackPanel FeedbackPanel(int iSmtpPort, out StartChain chain)
	{
		chain = MainMenu(iSmtpPort);
		Assert.True(chain.NewGame());
		var panel = StartChain.Find<SendFeedbackPanel>();
		chain.Click(panel, "Show", "Feedback");
		Assert.True(panel.IsShown());
		return panel;
	}

	// J38: in a new game, the feedback form (opened as its button does) sends name, e-mail, title
	// and comment as a mail to the SMTP server the settings name; the sending indicator goes away
	// when the server has taken it.
	[Fact]
	public void J38_FeedbackArrivesAsMail()
	{
		using var smtp = new MiniSmtpServer();
		var panel = FeedbackPanel(smtp.Port, out StartChain chain);
		panel.m_oInputFieldName.text = "Vlad";
		panel.m_oInputFieldEmail.text = "vlad@example.org";
		panel.m_oInputFieldTitle.text = "Crash in crypt";
		panel.m_oInputFieldComment.text = "The coffin floats away.";

		chain.Click(panel, "OnSend", "Send");

		Assert.True(smtp.Messages.TryTake(out string mail, TimeSpan.FromSeconds(10)));
		Assert.Contains("To: feedback@localhost", mail);
		Assert.Contains("Crash in crypt", mail);
		Assert.Contains("Vlad", mail);
		Assert.Contains("vlad@example.org", mail);
		Assert.Contains("The coffin floats away.", mail);
		Assert.True(RunUntilReal(() => !panel.m_oSending.activeSelf));
		Assert.False(panel.m_oError.activeSelf);
		Assert.False(panel.IsShown());
	}

	// J38, error path: when the server refuses the mail the form shows the error.
	[Fact]
	public void J38_RefusedMailShowsTheError()
	{
		using var smtp = new MiniSmtpServer { Refuse = true };
		var panel = FeedbackPanel(smtp.Port, out StartChain chain);
		panel.m_oInputFieldTitle.text = "Title";
		panel.m_oInputFieldComment.text = "Comment";

		chain.Click(panel, "OnSend", "Send");

		Assert.True(RunUntilReal(() => panel.m_oError.activeSelf));
		Assert.StartsWith("Error", panel.m_oError.GetComponent<TextMeshProUGUI>().text);
		Assert.True(RunUntilReal(() => !panel.m_oSending.activeSelf));
		Assert.Empty(smtp.Messages);
	}

	// J34: in a new game, the Twitch settings menu (opened as its button does) saves the channel
	// typed and the minutes between votes and connects: TwitchManager joins the channel (in lower
	// case, whatever the case typed) through the boot scene's chat client and the menu tells it joined; voting switched
	// off and on again follows the menu's cross. A minute later, the game past its seventh hour,
	// a vote between three available events opens on the vote panel; each viewer's first chat
	// line naming a vote (any case) counts once, other lines not; the panel's end of vote makes
	// the event with most votes happen.
	[Fact]
	public void J34_ChatVotesPickTheEventThatHappens()
	{
		Scenes.Reset();
		string sDataPath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "twitch-" + Guid.NewGuid().ToString("N"));
		EngineHost.DataPath = sDataPath;
		System.IO.Directory.CreateDirectory(sDataPath);
		try
		{
			var chain = new StartChain(null) { m_iFrameLimit = 20000 };
			chain.Boot();
			Assert.True(chain.RunToMainMenu());
			Assert.True(chain.NewGame());
			var client = TwitchChatClient.singleton;
			var settings = StartChain.Find<TwitchSettingsMenu>();
			var votePanel = StartChain.Find<TwitchEventVotePanel>();

			chain.Click(settings, "SetTwitchMenu", "Twitch");
			Assert.True(settings.IsShown());
			settings.m_oChannelNameInput.text = "NightStream";
			chain.Click(settings, "MinutesDecrease", "minutes -");
			chain.Click(settings, "OnConnectButtonPressed", "Connect");
			Assert.Equal("nightstream", client.Channel);
			Assert.Equal("NightStream", SaveManager.Getstring("TwitchChannelName", ""));
			Assert.Equal(0, SaveManager.GetInt("TwitchMinutesBetweenVotes", -1));
			Assert.True(chain.RunUntil(() => settings.m_oMessageBoxPanel.IsShown()));
			Assert.Equal(ScriptLocalization.TWITCH_CONNECTION_SUCCESS, settings.m_oMessageBox.m_oTextDescription.text);
			chain.Click(settings, "SwitchVotingEnabled", "enable voting");
			Assert.False(settings.m_oEnableVotingCross.activeSelf);
			Assert.False(Managers.m_oConfigManager.m_bIsVotingEnabled);
			chain.Click(settings, "SwitchVotingEnabled", "enable voting");
			Assert.True(settings.m_oEnableVotingCross.activeSelf);
			settings.Hide();

			// On the first days no event is available yet: the vote waits for day 20.
			DayNight.m_sDayNight.m_fTimeSinceGameStart = DayNight.DayToInGameSecond(20f) + DayNight.FIRST_DAY_TIME;
			Assert.True(chain.RunUntil(() => votePanel.IsShown()));
			GameEvent[] happenedBefore = GameEventManager.m_sInstance.m_oGameEventConfig.Keys.Where(e => e.m_bHasHappen).ToArray();

			client.ReceiveChatLine("ann", "event2");
			client.ReceiveChatLine("bob", "EVENT2");
			client.ReceiveChatLine("ann", "Event1");
			client.ReceiveChatLine("cid", "hello");
			client.ReceiveChatLine("dan", "event3");
			Assert.StartsWith("3 ", votePanel.m_oNumberOfVotesText.text);

			chain.Click(votePanel, "EndVoteAndStartWinnerEvent", "end of vote");

			Assert.False(votePanel.IsShown());
			GameEvent happened = Assert.Single(GameEventManager.m_sInstance.m_oGameEventConfig.Keys.Except(happenedBefore), e => e.m_bHasHappen);
			Assert.Equal(votePanel.GetTitle(happened), votePanel.m_oEvent2NameText.text);
			Assert.Empty(EngineHost.Errors);
		}
		finally
		{
			Scenes.Reset();
			System.IO.Directory.Delete(sDataPath, true);
		}
	}

	// J35: with the Steam client started by the boot scene's SteamManager, the 50th victim killed
	// in game unlocks the first kill achievement on Steam, set and stored once; a kill in the main
	// menu or in sandbox mode, none.
	[Fact]
	public void J35_FiftiethKillUnlocksTheSteamAchievementOnce()
	{
		var chain = MainMenu();
		Assert.True(SteamManager.Initialized);
		KillVictims(chain, 49, 1);
		Assert.True(SteamUserStats.GetAchievement("ACHIEVEMENT_KILL_VICTIMS_LEVEL1", out bool none) && !none);
		Assert.True(chain.NewGame());
		SandboxManager.m_bIsActive = true;
		KillVictims(chain, 49, 1);
		SandboxManager.m_bIsActive = false;
		Assert.True(SteamUserStats.GetAchievement("ACHIEVEMENT_KILL_VICTIMS_LEVEL1", out none) && !none);
		Assert.Equal(0, SteamUserStats.StoreCount);

		KillVictims(chain, 49, 2);

		Assert.True(SteamUserStats.GetAchievement("ACHIEVEMENT_KILL_VICTIMS_LEVEL1", out bool level1) && level1);
		Assert.True(SteamUserStats.GetAchievement("ACHIEVEMENT_KILL_VICTIMS_LEVEL2", out bool level2) && !level2);
		Assert.Equal(1, SteamUserStats.StoreCount);
		Assert.Empty(EngineHost.Errors);
	}

	/// <summary>
	/// With iKilled victims already killed, iNb victims sent by the road, then killed by the cheat
	/// code that kills every victim.
	/// </summary>
	static void KillVictims(StartChain chain, int iKilled, int iNb)
	{
		KillManager.m_sKillManager.m_iNbKillVictim = iKilled;
		VictimWaveManager.m_sVictimWaveManager.SendVictimWave(Enumerable.Repeat(CharacterType.VICTIM_BASIC, iNb).ToArray(), 0, 0, 0, 0f);
		Assert.True(chain.RunUntil(() => Victim.m_sVictimeActiveList.Count == iNb));
		StartChain.Find<CheatCode>().DoCheatCode(CheatCode.CheatCodeType.killeveryvictim);
		Assert.True(chain.RunUntil(() => KillManager.m_sKillManager.m_iNbKillVictim == iKilled + iNb));
	}

	// J35: a new game's StartGamePanel takes the Steam persona name as the villain's default name.
	[Fact]
	public void J35_NewGameNamesTheVillainAfterTheSteamPersona()
	{
		SteamFriends.PersonaName = "Mina Harker";
		var chain = MainMenu();
		chain.Click(GlobalIngame.m_sMainMenu, "OnNewGame", "New game");
		Assert.True(chain.RunUntil(() => StartChain.Current is InGameState && MapManager.m_bIsMapLoaded && StartChain.Find<StartGamePanel>().IsShown()));

		Assert.Equal("Mina Harker", StartChain.Find<StartGamePanel>().m_oInputField.text);
		Assert.Equal("Mina Harker", PlayerInfo.m_sPlayerName);
		Assert.Empty(EngineHost.Errors);
	}

	// J39: the main menu's TextFromUrl shows the text its URL (the setting TEXT_FROM_URL) serves.
	[Fact]
	public void J39_TextFromUrlShowsTheServedText()
	{
		using var http = new MiniHttpServer("News of the night: the moon is full.");
		var text = MainMenuTextFromUrl(http.Url);

		Assert.True(RunUntilReal(() => text.text == "News of the night: the moon is full."));
	}

	// J39, error path: an unreachable URL leaves the text as it was and is logged.
	[Fact]
	public void J39_UnreachableUrlIsLogged()
	{
		string url = "http://127.0.0.1:" + MiniHttpServer.FreePort() + "/text/";
		var text = MainMenuTextFromUrl(url);

		Assert.True(RunUntilReal(() => EngineHost.Logs.Any(l => l.Contains("Can't retreive text from " + url))));
		Assert.Equal(string.Empty, text.text);
	}

	/// <summary>The start program up to its main menu, the setting TEXT_FROM_URL set to url: the text of the menu's TextFromUrl.</summary>
	static TextMeshProUGUI MainMenuTextFromUrl(string url)
	{
		Scenes.Reset();
		Environment.SetEnvironmentVariable(Scenes.S_TEXT_FROM_URL_SETTING, url);
		try
		{
			var chain = new StartChain(null);
			chain.Boot();
			Assert.True(chain.RunToMainMenu());
		}
		finally
		{
			Environment.SetEnvironmentVariable(Scenes.S_TEXT_FROM_URL_SETTING, null);
		}
		return StartChain.Find<TextFromUrl>().m_oTextUI;
	}
}
