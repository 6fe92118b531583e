using UnityEngine;

public static partial class Scenes
{
	// ---------------------------------------------------------------------------------------------
	/// <summary>
	/// GlobalIngame and what it points at (menus, boxes, cameras, the main menu panel, autosave,
	/// demo shortcuts, cheat codes), and the panels on the new-game path.
	/// </summary>
	static void BuildPanels(GameObject oRoot)
	{
		GameObject oGUI = NewChild("GUI", oRoot);

		GlobalIngame oGlobalIngame = oGUI.AddComponent<GlobalIngame>();
		oGlobalIngame.m_oPauseMenu = NewHidden("PauseMenu", oGUI);
		oGlobalIngame.m_oScoreScreen = NewHidden("ScoreScreen", oGUI);
		oGlobalIngame.m_oTextBox = NewHidden("TextBox", oGUI);
		// The box the pause menu's Restart asks in (ConfirmBox, with its text), hidden until asked.
		oGlobalIngame.m_oConfirmBox = NewWidgets(NewUI<ConfirmBox>("ConfirmBox", oGUI)).gameObject;
		oGlobalIngame.m_oConfirmBox.SetActive(false);
		oGlobalIngame.m_oCountDown = NewHidden("CountDown", oGUI);
		oGlobalIngame.m_oFollowCamera = PlayerCamera(oRoot);
		oGlobalIngame.m_oCameraGUI = GUICamera(oRoot);
		oGlobalIngame.m_oAutoSave = NewChild<AutoSave>("AutoSave", oGUI);
		oGlobalIngame.m_oDemoShortcut = NewChild<DemoShortcut>("DemoShortcut", oGUI);
		oGlobalIngame.m_oDemoShortcut.m_oSaveLoad = oRoot.GetComponentInChildren<MapSaveLoad>(true);
		oGlobalIngame.m_oCheatcode = NewChild<CheatCode>("CheatCode", oGUI);
		// The feedback form (sent through the boot scene's SendFeedback): its fields, the sending
		// indicator and the error text, hidden.
		SendFeedbackPanel oSendFeedbackPanel = NewWidgets(NewPanel<SendFeedbackPanel>("SendFeedbackPanel", oGUI));
		oSendFeedbackPanel.m_oSending.SetActive(false);
		oSendFeedbackPanel.m_oError.AddComponent<TMPro.TextMeshProUGUI>();
		oSendFeedbackPanel.m_oError.SetActive(false);
		oGlobalIngame.m_oCheatcode.m_oSendFeedbackPanel = oSendFeedbackPanel;

		// The GUI objects shown on the map and in the interface, one prefab a GUIType.
		GUIProvider oGUIProvider = NewChild<GUIProvider>("GUIProvider", oGUI);
		oGUIProvider.GUIRootWorldSpace = NewChild("GUIRootWorldSpace", oGUI);
		oGUIProvider.GUIRootInterface = NewChild("GUIRootInterface", oGUI);
		oGUIProvider.m_oPrefabList = new GameObject[System.Enum.GetValues(typeof(GUIProvider.GUIType)).Length];
		oGUIProvider.m_oPrefabList[(int)GUIProvider.GUIType.TEXTBOX] = NewWidgets(NewUIPrefab<MessageBox>("MessageBox")).gameObject;
		// The progression bar of a work (a craft's, a refill's, a dig's...).
		oGUIProvider.m_oPrefabList[(int)GUIProvider.GUIType.GENERIC_PROGRESSION] = NewWidgets(NewPrefab<ProgressionGUI>("GenericProgression")).gameObject;

		// The floating texts (TextFeedBack): the text with its outline and colour fade, rising
		// (AnimateMove); the same prefab for the normal and the fast texts.
		TextFeedBack oTextFeedBack = NewChild<TextFeedBack>("TextFeedBack", oGUI);
		GameObject oText = NewPrefab<RectTransform>("FeedBackText").gameObject;
		TMPro.TextMeshProUGUI oTextMesh = NewChild<TMPro.TextMeshProUGUI>("Text", oText);
		oTextMesh.gameObject.AddComponent<UnityEngine.UI.Outline>();
		oTextMesh.gameObject.AddComponent<AnimateToColor>();
		oText.AddComponent<AnimateMove>();
		oTextFeedBack.m_oTextPoolManager = NewPool("TextPool", oTextFeedBack.gameObject, oText, oText);

		// The action buttons of a selected character or object (one prefab a PrefabButtonType);
		// the actions' icons and colours are art (empty, defaults).
		ActionIconManager oActionIconManager = NewChild<ActionIconManager>("ActionIconManager", oGUI);
		oActionIconManager.m_oPrefabList = new GameObject[]
		{
			NewCharacterActionButton().gameObject,
			NewWidgets(NewUIPrefab<ActionIconButtonQueue>("QueueButton")).gameObject,
			NewWidgets(NewUIPrefab<ActionIconButtonObjectOnMap>("ObjectOnMapButton")).gameObject,
			NewWidgets(NewUIPrefab<ActionIconButtonContextual>("ContextualButton")).gameObject,
			NewWidgets(NewUIPrefab<ActionIconButtonCharacterUpgrade>("UpgradeButton")).gameObject,
		};
		oActionIconManager.m_oObjectOnMapIconIcon = new Sprite[System.Enum.GetValues(typeof(ActionIconButtonObjectOnMap.ObjectOnMapActionIconType)).Length];
		int iNbActionIcon = (int)ActionIconButtonCharacterAction.ActionIconType.SUCCUBUS_SUCK_LIFE + 1;
		oActionIconManager.m_oCharacterIcon = new Sprite[iNbActionIcon];
		oActionIconManager.m_oColor = new Color[iNbActionIcon];

		// The player's alerts: the list of messages (a pool of entries), the archive button, the
		// box a message opens in; icons and illustrations are art (empty), up to the highest index used (14).
		UserAlertManager oUserAlertManager = NewWidgets(NewChild<UserAlertManager>("UserAlertManager", oGUI));
		oUserAlertManager.m_oSpriteList = new Sprite[System.Enum.GetValues(typeof(AlertMessageIcon)).Length];
		oUserAlertManager.m_oIllustrationList = new Sprite[15];
		// The buttons an alert points at when tapped (0 construction, 1 tasks, up to 4: the
		// interface's buttons; here plain input zones).
		oUserAlertManager.m_oInputTarget = new Object2DInputEvent[5];
		for (int i = 0; i < oUserAlertManager.m_oInputTarget.Length; ++i)
		{
			oUserAlertManager.m_oInputTarget[i] = NewChild<Object2DInputEvent>("InputTarget" + i, oUserAlertManager.gameObject);
		}
		oUserAlertManager.m_oButtonArchive = NewWidgets(NewChild<ButtonAnimOnEvent>("ButtonArchive", oUserAlertManager.gameObject));
		oRoot.GetComponentInChildren<DynamicHelp>(true).m_oMessageBoxAnchor = oUserAlertManager.m_oMessageBoxAnchor;
		UserAlertGUI oUserAlertGUI = NewWidgets(NewUIPrefab<UserAlertGUI>("UserAlertGUI"));
		CallOnTap(oUserAlertGUI.m_oInput, oUserAlertGUI, "OnClick");
		oUserAlertManager.m_oMessagePool = NewPool("MessagePool", oUserAlertManager.m_oMessageAnchor, oUserAlertGUI.gameObject);
		// The list of alerts stands in the screen's top left corner, off the map's middle.
		oUserAlertManager.m_oMessageAnchor.transform.localPosition = new Vector3(-Screen.width / 2f + 150f, Screen.height / 2f - 150f, 0f);
		BuildUserAlertLogPanel(oGUI);

		MainMenuPanel oMainMenuPanel = NewPanel<MainMenuPanel>("MainMenuPanel", oGUI);
		oGlobalIngame.m_oMainMenu = oMainMenuPanel;

		// The game speed buttons, with the pause effect on the player's camera.
		SpeedMenu oSpeedMenu = NewWidgets(NewChild<SpeedMenu>("SpeedMenu", oGUI));
		oSpeedMenu.m_oPauseFX = NewChild<PauseFX>("PauseFX", oSpeedMenu.gameObject);
		oSpeedMenu.m_oPauseFX.VHSEffect = PlayerCamera(oRoot).gameObject.AddComponent<CameraFilterPack_Real_VHS>();
		BuildDisplays(oGUI);

		BuildNewGamePanels(oGUI);

		// The save and load menu: the file name, the list of saves (a pool of file buttons) and
		// the box that asks before a file is overwritten.
		MapFileMenu oMapFileMenu = NewWidgets(NewPanel<MapFileMenu>("MapFileMenu", oGUI));
		oMapFileMenu.m_bFullScreen = true;
		oMapFileMenu.m_oFileButtonPool = NewPool("FileButtonPool", oMapFileMenu.gameObject, NewWidgets(NewUIPrefab<ButtonFile>("ButtonFile")).gameObject);
		oMapFileMenu.m_oFileList = NewWidgets(NewChild<GameListView>("FileList", oMapFileMenu.m_oPanelDisplayRoot));
		oMapFileMenu.m_oMessageBox = NewMessageBox(oMapFileMenu.gameObject, out oMapFileMenu.m_oMessageBoxPanel);
	}

	/// <summary>
	/// The log of the archived alerts (UserAlertLogPanel), opened by activating it: its list and
	/// its pool of entries (AlertMessageItem: title, text, icon; its tap opens the alert's box).
	/// </summary>
	static void BuildUserAlertLogPanel(GameObject oGUI)
	{
		UserAlertLogPanel oPanel = NewPanel<UserAlertLogPanel>("UserAlertLogPanel", oGUI);
		oPanel.gameObject.SetActive(false);
		oPanel.m_oAlertLogs = NewWidgets(NewChild<GameListView>("AlertLogs", oPanel.m_oPanelDisplayRoot));
		AlertMessageItem oItem = NewWidgets(NewUIPrefab<AlertMessageItem>("AlertMessageItem"));
		CallOnTap(oItem.gameObject.AddComponent<Object2DInputEvent>(), oItem, "OnClick");
		oPanel.m_oPoolManageUSeAlerItem = NewPool("AlertMessageItemPool", oGUI, oItem.gameObject);
		oPanel.m_oPoolManageUSeAlerItem.m_oGameObjectParent = oPanel.gameObject;
	}

	/// <summary>
	/// The interface's displays, each with the texts, images and objects it writes (placed, not
	/// drawn): the gold, the day and hour with the sun or the moon, the days of food, the
	/// suspicion gauge, the kills, the advert's mail, the spam, the rules' counters (a text a
	/// RulesType) in a row 120 px apart along the screen's top edge (400 px in from the left, past
	/// the alerts); then the inventory grid, 620 px in from the right (its first row of 16 icons
	/// short of the editor switch), whose icons (ObjectOnMapIcons') mask the map: its first row
	/// stands 30 px down, above the map's middle.
	/// </summary>
	static void BuildDisplays(GameObject oGUI)
	{
		GameObject oDisplays = NewChild("Displays", oGUI);
		NewUI<TMPro.TextMeshProUGUI>("MoneyDisplay", oDisplays).gameObject.AddComponent<MoneyDisplay>();
		NewWidgets(NewUI<DateGUI>("DateGUI", oDisplays));
		NewWidgets(NewUI<FoodDisplay>("FoodDisplay", oDisplays));
		NewWidgets(NewUI<SuspicionDisplay>("SuspicionDisplay", oDisplays));
		NewWidgets(NewUI<KillDisplay>("KillDisplay", oDisplays));
		NewWidgets(NewUI<MailPickup>("MailPickup", oDisplays));
		SpamCounter oSpamCounter = NewUI<SpamCounter>("SpamCounter", oDisplays);
		oSpamCounter.m_oObject2DAnimate = NewChild<Object2DAnimate>("Appear", oSpamCounter.gameObject);
		NewWidgets(oSpamCounter);
		RulesDisplay oRulesDisplay = NewUI<RulesDisplay>("RulesDisplay", oDisplays);
		oRulesDisplay.m_oTextDisplay = new TMPro.TextMeshProUGUI[(int)RulesType.NB_RULES];
		for (int i = 0; i < oRulesDisplay.m_oTextDisplay.Length; ++i)
		{
			oRulesDisplay.m_oTextDisplay[i] = NewChild<TMPro.TextMeshProUGUI>(((RulesType)i).ToString(), oRulesDisplay.gameObject);
		}
		for (int i = 0; i < oDisplays.transform.childCount; ++i)
		{
			oDisplays.transform.GetChild(i).localPosition = new Vector3(-Screen.width / 2f + 400f + i * 120f, Screen.height / 2f - 24f, 0f);
		}
		NewUI<InventoryGUI>("InventoryGUI", oDisplays).transform.localPosition = new Vector3(Screen.width / 2f - 620f, Screen.height / 2f - 30f, 0f);
	}

	/// <summary>
	/// A button of an action of the selection (ActionIconButtonCharacterAction): its click zone,
	/// which the button's animation follows, its images, texts and timers.
	/// </summary>
	static ActionIconButtonCharacterAction NewCharacterActionButton()
	{
		ActionIconButtonCharacterAction oButton = NewUIPrefab<ActionIconButtonCharacterAction>("CharacterActionButton");
		oButton.m_oInputEvent = oButton.gameObject.AddComponent<Object2DInputEvent>();
		oButton.m_oAnimaOnEvent = oButton.gameObject.AddComponent<ButtonAnimOnEvent>();
		return NewWidgets(oButton);
	}

	/// <summary>
	/// Sets oPrefab as GUIProvider's prefab of eType unless one is set.
	/// </summary>
	public static void SetGUIPrefab(GUIProvider oGUIProvider, GUIProvider.GUIType eType, GameObject oPrefab)
	{
		if (oGUIProvider.m_oPrefabList[(int)eType] == null) oGUIProvider.m_oPrefabList[(int)eType] = oPrefab;
	}

	/// <summary>
	/// A panel (InGamePanel) with its display root, hidden until shown, and the input zone of the
	/// whole panel (which masks the map's while shown): a window of 800 x 600 pixels at the
	/// screen's centre (chosen).
	/// </summary>
	public static T NewPanel<T>(string sName, GameObject oParent) where T : InGamePanel
	{
		T oPanel = NewChild<T>(sName, oParent);
		oPanel.m_oPanelDisplayRoot = NewHidden("Display", oPanel.gameObject);
		oPanel.m_oObject2DInputEventEntirePanel = NewChild<Object2DInputEvent>("InputEntirePanel", oPanel.m_oPanelDisplayRoot);
		oPanel.m_oObject2DInputEventEntirePanel.m_fWidth = 800f;
		oPanel.m_oObject2DInputEventEntirePanel.m_fHeight = 600f;
		return oPanel;
	}

	/// <summary>
	/// A message box (MessageBox) on its own panel (oPanel) under oParent, hidden until shown: the
	/// box is the panel's display root, since closing hides the box and showing shows the root.
	/// </summary>
	public static MessageBox NewMessageBox(GameObject oParent, out InGamePanel oPanel)
	{
		oPanel = NewChild<InGamePanel>("MessageBoxPanel", oParent);
		MessageBox oMessageBox = NewWidgets(NewUI<MessageBox>("MessageBox", oPanel.gameObject));
		oPanel.m_oPanelDisplayRoot = oMessageBox.gameObject;
		oMessageBox.gameObject.SetActive(false);
		return oMessageBox;
	}

	/// <summary>
	/// A prefab of interface: its object laid out by a RectTransform.
	/// </summary>
	public static T NewUIPrefab<T>(string sName) where T : Component
	{
		T oPrefab = NewPrefab<T>(sName);
		oPrefab.gameObject.AddComponent<RectTransform>();
		return oPrefab;
	}

	/// <summary>
	/// A new child of oParent holding a T, laid out by a RectTransform (a piece of interface).
	/// </summary>
	public static T NewUI<T>(string sName, GameObject oParent) where T : Component
	{
		GameObject oChild = NewChild(sName, oParent);
		oChild.AddComponent<RectTransform>();
		return oChild.AddComponent<T>();
	}
}
