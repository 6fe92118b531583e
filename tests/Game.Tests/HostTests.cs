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

	public HostTests() { EngineHost.Reset(); }

	public void Dispose()
	{
		EngineHost.Reset();
		// The game's and the stand-ins' statics outlive the objects of a test.
		FirstUpdate.m_oOnFirstUpdate = null;
		SteamAPI.Shutdown();
		SteamFriends.PersonaName = m_personaName;
		MapManager.m_bIsMapLoaded = false;
		MapManager.m_bNewGame = false;
		GameOver.bActivate = true;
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

	static GameObject NewObject(string name, GameObject parent = null)
	{
		var go = new GameObject(name);
		if (parent != null) go.transform.SetParent(parent.transform, false);
		return go;
	}

	// J38: SendFeedbackPanel.OnSend sends name, e-mail, title and comment as a mail to the
	// configured SMTP server; the sending indicator goes away when the server has taken it.
	[Fact]
	public void J38_FeedbackArrivesAsMail()
	{
		using var smtp = new MiniSmtpServer();
		var panel = BuildFeedbackPanel(smtp.Port);
		panel.m_oInputFieldName.text = "Vlad";
		panel.m_oInputFieldEmail.text = "vlad@example.org";
		panel.m_oInputFieldTitle.text = "Crash in crypt";
		panel.m_oInputFieldComment.text = "The coffin floats away.";

		panel.OnSend();

		Assert.True(smtp.Messages.TryTake(out string mail, TimeSpan.FromSeconds(10)));
		Assert.Contains("To: feedback@test.invalid", mail);
		Assert.Contains("Crash in crypt", mail);
		Assert.Contains("Vlad", mail);
		Assert.Contains("vlad@example.org", mail);
		Assert.Contains("The coffin floats away.", mail);
		Assert.True(RunUntilReal(() => !panel.m_oSending.activeSelf));
		Assert.False(panel.m_oError.activeSelf);
	}

	// J38, error path: when the server refuses the mail the panel shows the error.
	[Fact]
	public void J38_RefusedMailShowsTheError()
	{
		using var smtp = new MiniSmtpServer { Refuse = true };
		var panel = BuildFeedbackPanel(smtp.Port);
		panel.m_oInputFieldTitle.text = "Title";
		panel.m_oInputFieldComment.text = "Comment";

		panel.OnSend();

		Assert.True(RunUntilReal(() => panel.m_oError.activeSelf));
		Assert.StartsWith("Error", panel.m_oError.GetComponent<TextMeshProUGUI>().text);
		Assert.True(RunUntilReal(() => !panel.m_oSending.activeSelf));
		Assert.Empty(smtp.Messages);
	}

	static SendFeedbackPanel BuildFeedbackPanel(int port)
	{
		// The boot scene's SendFeedback, pointed at the listener.
		BootScene.Reset();
		BootScene.BuildBoot(typeof(LevelMenuState));
		var sender = SendFeedback.m_sInstance;
		sender.m_sSmtpHost = "127.0.0.1";
		sender.m_iSmtpPort = port;
		sender.m_sMailTo = "feedback@test.invalid";

		var root = NewObject("SendFeedbackPanel");
		root.SetActive(false);
		var panel = root.AddComponent<SendFeedbackPanel>();
		panel.m_oPanelDisplayRoot = NewObject("Display", root);
		panel.m_oInputFieldName = NewObject("Name", root).AddComponent<TMP_InputField>();
		panel.m_oInputFieldEmail = NewObject("Email", root).AddComponent<TMP_InputField>();
		panel.m_oInputFieldTitle = NewObject("Title", root).AddComponent<TMP_InputField>();
		panel.m_oInputFieldComment = NewObject("Comment", root).AddComponent<TMP_InputField>();
		panel.m_oSending = NewObject("Sending", root);
		panel.m_oError = NewObject("Error", root);
		panel.m_oError.AddComponent<TextMeshProUGUI>();
		panel.m_oError.SetActive(false);
		root.SetActive(true);
		EngineHost.Frame();
		return panel;
	}

	// J34: TwitchManager joins the channel set in the options (lower case) through the boot
	// scene's chat client; a minute into the game a vote between three available events opens, each viewer's
	// first chat line naming a vote counts once, and the event with most votes happens.
	[Fact]
	public void J34_ChatVotesPickTheEventThatHappens()
	{
		BootScene.Reset();
		BootScene.BuildBoot(typeof(LevelMenuState));
		EngineHost.Frame();
		Managers.m_oConfigManager.m_oChannelName = "nightstream";
		Managers.m_oConfigManager.m_bIsVotingEnabled = true;
		Managers.m_oConfigManager.m_iMinutesBetweenVotes = 0;
		Managers.m_oGameStateManager.CurrentState = Managers.m_oGameStateManager.GetState(typeof(InGameState));

		var dayNight = NewObject("DayNight").AddComponent<DayNight>();
		dayNight.m_fTimeSinceGameStart = DayNight.DayToInGameSecond(20f) + DayNight.FIRST_DAY_TIME;
		var events = NewObject("GameEventManager");
		events.SetActive(false);
		var offered = new[] { "EventMarchandFood", "EventMarchandMonster", "EventMarchandItem" }
			.Select(n => NewObject(n, events).AddComponent<GameEvent>()).ToArray();
		events.AddComponent<GameEventManager>();
		events.SetActive(true);

		var client = TwitchChatClient.singleton;
		var settings = BuildInactivePanel<TwitchSettingsMenu>("TwitchSettingsMenu");
		settings.m_oEnableVotingCross = NewObject("Cross", settings.gameObject);
		settings.gameObject.SetActive(true);
		var votePanel = BuildInactivePanel<TwitchEventVotePanel>("TwitchEventVotePanel");
		var texts = typeof(TwitchEventVotePanel).GetFields().Where(f => f.FieldType == typeof(TextMeshProUGUI));
		foreach (var field in texts) field.SetValue(votePanel, NewObject(field.Name, votePanel.gameObject).AddComponent<TextMeshProUGUI>());
		votePanel.m_oEvent1BarImage = NewObject("Bar1", votePanel.gameObject).AddComponent<UnityEngine.UI.Image>();
		votePanel.m_oEvent2BarImage = NewObject("Bar2", votePanel.gameObject).AddComponent<UnityEngine.UI.Image>();
		votePanel.m_oEvent3BarImage = NewObject("Bar3", votePanel.gameObject).AddComponent<UnityEngine.UI.Image>();
		votePanel.gameObject.SetActive(true);
		NewObject("TwitchManager").AddComponent<TwitchManager>();

		EngineHost.Frames(2);
		Assert.Equal("nightstream", client.Channel);
		Assert.True(EngineHost.RunUntil(() => votePanel.IsShown(), 60 * 70));

		client.ReceiveChatLine("ann", "event2");
		client.ReceiveChatLine("bob", "EVENT2");
		client.ReceiveChatLine("ann", "Event1");
		client.ReceiveChatLine("cid", "hello");
		client.ReceiveChatLine("dan", "event3");
		Assert.StartsWith("3 ", votePanel.m_oNumberOfVotesText.text);

		votePanel.EndVoteAndStartWinnerEvent();

		Assert.False(votePanel.IsShown());
		// The second of the three events shown (by name: they have no title) is the one voted for.
		var happened = Assert.Single(offered, e => e.m_bHasHappen);
		Assert.Equal(happened.name, votePanel.m_oEvent2NameText.text);
		Assert.Empty(EngineHost.Errors);
	}

	static T BuildInactivePanel<T>(string name) where T : InGamePanel
	{
		var go = NewObject(name);
		go.SetActive(false);
		var panel = go.AddComponent<T>();
		panel.m_oPanelDisplayRoot = NewObject("Display", go);
		panel.m_oPanelDisplayRoot.SetActive(false);
		return panel;
	}

	// J35: with the Steam client started by SteamManager (as the boot scene holds it), the 50th
	// victim killed unlocks the first kill achievement on Steam, set and stored once.
	[Fact]
	public void J35_FiftiethKillUnlocksTheSteamAchievementOnce()
	{
		BootScene.Reset();
		BootScene.BuildManagers(typeof(LevelMenuState));
		NewObject("SteamManager").AddComponent<SteamManager>();
		var achievements = NewObject("AchievementManager").AddComponent<AchievementManager>();
		var kills = NewObject("KillManager").AddComponent<KillManager>();
		var victimObject = NewObject("Victim");
		victimObject.SetActive(false);
		var victim = victimObject.AddComponent<Victim>();
		EngineHost.Frame();
		Assert.True(SteamManager.Initialized);
		kills.m_iNbKillVictim = 49;

		kills.CharacterKilled(victim);
		kills.CharacterKilled(victim);

		Assert.True(SteamUserStats.GetAchievement("ACHIEVEMENT_KILL_VICTIMS_LEVEL1", out bool level1) && level1);
		Assert.True(SteamUserStats.GetAchievement("ACHIEVEMENT_KILL_VICTIMS_LEVEL2", out bool level2) && !level2);
		Assert.Equal(1, SteamUserStats.StoreCount);
		Assert.Empty(EngineHost.Errors);
	}

	// J35: a new game takes the Steam persona name as the villain's default name.
	[Fact]
	public void J35_NewGameNamesTheVillainAfterTheSteamPersona()
	{
		SteamFriends.PersonaName = "Mina Harker";
		NewObject("SteamManager").AddComponent<SteamManager>();
		NewObject("Shortcut").AddComponent<Shortcut>();
		MapManager.m_bIsMapLoaded = true;
		MapManager.m_bNewGame = true;

		var root = NewObject("StartGamePanel");
		root.SetActive(false);
		var panel = root.AddComponent<StartGamePanel>();
		panel.m_oPanelDisplayRoot = NewObject("Display", root);
		panel.m_oConfigGame = NewObject("Config", root);
		panel.m_oIntroText = NewObject("IntroText", root);
		panel.m_oBackgroundConfig = NewObject("Background", root);
		var intro = NewObject("Intro", root);
		intro.SetActive(false);
		panel.m_oIntroPicture = intro.AddComponent<IntroGame>();
		panel.m_oIntroPicture.m_oIntro = new[] { NewObject("Slide", intro) };
		panel.m_oInputField = NewObject("NameInput", root).AddComponent<TMP_InputField>();
		panel.m_oNameText = NewObject("NameText", root).AddComponent<TextMeshProUGUI>();
		var choices = NewObject("Choices", root);
		choices.SetActive(false);
		panel.m_oChooseDifficultyPanel = choices.AddComponent<DifficultyPanel>();
		panel.m_oChooseCharacterPanel = choices.AddComponent<ChooseCharacterPanel>();

		root.SetActive(true);

		Assert.Equal("Mina Harker", panel.m_oInputField.text);
		Assert.Equal("Mina Harker", PlayerInfo.m_sPlayerName);
		Assert.Empty(EngineHost.Errors);
	}

	// J39: TextFromUrl shows the text the URL serves.
	[Fact]
	public void J39_TextFromUrlShowsTheServedText()
	{
		using var http = new MiniHttpServer("News of the night: the moon is full.");
		var text = BuildTextFromUrl(http.Url);

		Assert.True(RunUntilReal(() => text.text == "News of the night: the moon is full."));
	}

	// J39, error path: an unreachable URL leaves the text as it was and is logged.
	[Fact]
	public void J39_UnreachableUrlIsLogged()
	{
		string url = "http://127.0.0.1:" + MiniHttpServer.FreePort() + "/text/";
		var text = BuildTextFromUrl(url);
		text.text = "before";

		Assert.True(RunUntilReal(() => EngineHost.Logs.Any(l => l.Contains("Can't retreive text from " + url))));
		Assert.Equal("before", text.text);
	}

	static TextMeshProUGUI BuildTextFromUrl(string url)
	{
		var go = NewObject("TextFromUrl");
		var text = NewObject("Text", go).AddComponent<TextMeshProUGUI>();
		var fromUrl = go.AddComponent<TextFromUrl>();
		fromUrl.m_oUrl = url;
		fromUrl.m_oTextUI = text;
		return text;
	}
}
