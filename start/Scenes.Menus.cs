using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// Names of the demo maps the main menu and the demo keys (F11/F12) load from Resources
	/// MapInBuild/ (scene values). No map file ships with the scripts: each falls back to a
	/// generated map.
	/// </summary>
	public const string S_DEMO_NEW_GAME_MAP = "DemoNewGameMap";
	public const string S_DEMO_MAP_1 = "DemoMap1";
	public const string S_DEMO_MAP_2 = "DemoMap2";

	/// <summary>
	/// The setting (an environment variable) that gives the URL of the main menu's text
	/// (TextFromUrl), and the URL when it is unset.
	/// </summary>
	public const string S_TEXT_FROM_URL_SETTING = "TEXT_FROM_URL";
	public const string S_TEXT_FROM_URL_DEFAULT = "http://localhost/text";

	// ---------------------------------------------------------------------------------------------
	/// <summary>
	/// The menus' objects: the main menu's text from a URL, the sandbox set-up panel, the options
	/// menu (with the button of the main menu that opens it, its language labels and flag), the
	/// game over panel, the in-game menu's buttons (GameUIActions), the screen options' listeners
	/// (vsync, the vignette on the player's camera, the camera's shake), the demo maps' names.
	/// </summary>
	static partial void BuildMenus(GameObject oRoot)
	{
		GameObject oGUI = oRoot.transform.Find("GUI").gameObject;
		MainMenuPanel oMainMenuPanel = oRoot.GetComponentInChildren<MainMenuPanel>(true);
		oMainMenuPanel.m_sDemoNewGameMap = S_DEMO_NEW_GAME_MAP;
		oMainMenuPanel.m_sDemoMap1 = S_DEMO_MAP_1;
		oMainMenuPanel.m_sDemoMap2 = S_DEMO_MAP_2;
		DemoShortcut oDemoShortcut = oRoot.GetComponentInChildren<DemoShortcut>(true);
		oDemoShortcut.m_oFirstMapLoad = S_DEMO_MAP_1;
		oDemoShortcut.m_oSecondMapLoad = S_DEMO_MAP_2;

		// The main menu's text read from a URL (once the menu first shows), with its text widget.
		TextFromUrl oTextFromUrl = NewWidgets(NewUI<TextFromUrl>("TextFromUrl", oMainMenuPanel.m_oPanelDisplayRoot));
		string sUrl = System.Environment.GetEnvironmentVariable(S_TEXT_FROM_URL_SETTING);
		oTextFromUrl.m_oUrl = string.IsNullOrEmpty(sUrl) ? S_TEXT_FROM_URL_DEFAULT : sUrl;

		// The sandbox set-up: its labels and ticks, and the list of start items (a pool of steppers).
		SandboxPanel oSandboxPanel = NewWidgets(NewPanel<SandboxPanel>("SandboxPanel", oGUI));
		oSandboxPanel.m_oMainMenuPanel = oMainMenuPanel;
		ButtonStartEquipment oEquipButton = NewWidgets(NewUIPrefab<ButtonStartEquipment>("ButtonStartEquipment"));
		oSandboxPanel.m_oEquipButtonPool = NewPool("EquipButtonPool", oSandboxPanel.gameObject, oEquipButton.gameObject);
		oSandboxPanel.m_oEquipList = NewWidgets(NewChild<GameListView>("EquipList", oSandboxPanel.m_oPanelDisplayRoot));

		// The options menu: shown while its object is active (MainMenuUIAction.OnOption opens it,
		// its OK closes it), with its message box and the difficulty panel of a new game.
		GameObject oOptionObject = NewHidden("OptionMenu", oGUI);
		OptionMenu oOptionMenu = oOptionObject.AddComponent<OptionMenu>();
		oOptionMenu.m_oPanelDisplayRoot = NewChild("Display", oOptionObject);
		NewWidgets(oOptionMenu);
		oOptionMenu.m_oCredit = NewPanel<InGamePanel>("Credit", oOptionObject);
		oOptionMenu.m_oMessageBox = NewMessageBox(oOptionObject, out oOptionMenu.m_oMessageBoxPanel);
		oOptionMenu.m_oChooseDifficultyPanel = oRoot.GetComponentInChildren<DifficultyPanel>(true);
		oOptionMenu.m_oSettingInputEvent = NewChild<Object2DInputEvent>("SettingButton", oGUI);
		// Its language part: the language buttons' labels (TextLoc), and a flag of the current
		// language (LocalizeSwitchObject: a blank object for each language of I2's source).
		foreach (LocalizeEnum eTerm in Terms("^SETTING_LANGUAGE_"))
		{
			NewChild<TMPro.TextMeshProUGUI>(eTerm.ToString(), oOptionMenu.m_oPanelDisplayRoot).gameObject.AddComponent<TextLoc>().m_oLocalizeEnum = eTerm;
		}
		LocalizeSwitchObject oLanguageFlag = NewChild<LocalizeSwitchObject>("LanguageFlag", oOptionMenu.m_oPanelDisplayRoot);
		oLanguageFlag.m_oGameObjectLangage = I2.Loc.LocalizationManager.Sources[0].mLanguages.ConvertAll(oLanguage => NewChild(oLanguage.Name, oLanguageFlag.gameObject)).ToArray();
		NewChild<MainMenuUIAction>("MainMenuUIAction", oGUI).m_oOption = oOptionObject;

		// The game over panel, which can open the load menu.
		GameOver oGameOver = NewWidgets(NewPanel<GameOver>("GameOver", oGUI));
		oGameOver.m_bFullScreen = true;
		oGameOver.m_oMapFileMenu = oRoot.GetComponentInChildren<MapFileMenu>(true);
		// What it shows: the victims killed and the days survived.
		NewWidgets(NewChild<GameOverScreen>("GameOverScreen", oGameOver.m_oPanelDisplayRoot));

		NewChild<GameUIActions>("GameUIActions", oGUI);

		// The screen options: vsync, the vignette of the player's camera, its shake.
		NewChild<UserVSyncConfig>("UserVSyncConfig", oGUI);
		Camera oPlayerCamera = PlayerCamera(oRoot);
		EffectUserConfig oEffectUserConfig = oPlayerCamera.gameObject.AddComponent<EffectUserConfig>();
		oEffectUserConfig.m_oVignetingEffect = new MonoBehaviour[] { oPlayerCamera.GetComponent<UnityStandardAssets.ImageEffects.VignetteAndChromaticAberration>() };
		if (oPlayerCamera.GetComponent<CameraTremble>() == null)
		{
			oPlayerCamera.gameObject.AddComponent<CameraTremble>();
		}
	}

	// ---------------------------------------------------------------------------------------------
	/// <summary>
	/// The scene "EndScreen" (GameUIActions.OnGoToRobotBoss loads it with EndScreenState): the
	/// credits (a CinematicClick of one blank page, which EndScreenState listens to), the button
	/// back to the main menu (EndScreenAction) and the quit button (QuitApplication).
	/// </summary>
	public static void BuildEndScreen()
	{
		GameObject oRoot = NewRoot("EndScreen");
		CinematicClick oCredits = NewChild<CinematicClick>("Credits", oRoot);
		oCredits.m_oCinematicStage = new CinematicStage[] { new CinematicStage { m_oPageObjects = new GameObject[] { NewChild("Page", oCredits.gameObject) } } };
		NewChild<EndScreenAction>("BackMainMenuButton", oRoot);
		NewChild<QuitApplication>("QuitButton", oRoot);
		ApplySerializedDefaults(oRoot);
		oRoot.SetActive(true);
	}
}
