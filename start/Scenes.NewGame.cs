using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// How many monsters ChooseCharacterPanel offers for the start team (StartGamePanel's
	/// m_iMonsterChoice, set in the scene): enough to fill the team's 4 slots with a choice left.
	/// </summary>
	public const int I_START_TEAM_CHOICES = 6;

	// ---------------------------------------------------------------------------------------------
	/// <summary>
	/// The panels of a new game (StartGamePanel: the intro pictures, the villain's name, the intro
	/// text; DifficultyPanel; ChooseCharacterPanel for the start team). StartGamePanel shows itself
	/// once the map is loaded, when it is a new game. The start kit (m_oCraftlistStart) is scene
	/// data the scripts do not give: left empty; the food comes from FoodManager.
	/// </summary>
	static void BuildNewGamePanels(GameObject oGUI)
	{
		DifficultyPanel oDifficultyPanel = NewPanel<DifficultyPanel>("DifficultyPanel", oGUI);
		oDifficultyPanel.m_bFullScreen = true;
		oDifficultyPanel.m_oDifficultyDesc = new OverlayTargetInfo[System.Enum.GetValues(typeof(DifficultyLevel)).Length];
		// The difficulties' tooltips, kept inside the panel's window.
		RectTransform oWindow = NewChild("Window", oDifficultyPanel.m_oPanelDisplayRoot).AddComponent<RectTransform>();
		for (int i = 0; i < oDifficultyPanel.m_oDifficultyDesc.Length; ++i)
		{
			OverlayTargetInfo oDesc = NewWidgets(NewChild<OverlayTargetInfo>(((DifficultyLevel)i).ToString(), oDifficultyPanel.m_oPanelDisplayRoot));
			oDesc.m_oOverlayBoxCustom = NewWidgets(NewUI<OverlayBoxSimpleText>("Overlay", oDesc.gameObject));
			oDesc.m_oOverlayBoxCustom.m_oWindowsRectransform = oWindow;
			oDifficultyPanel.m_oDifficultyDesc[i] = oDesc;
		}

		ChooseCharacterPanel oChooseCharacterPanel = NewWidgets(NewPanel<ChooseCharacterPanel>("ChooseCharacterPanel", oGUI));
		oChooseCharacterPanel.m_bFullScreen = true;
		oChooseCharacterPanel.m_oMonsterListTeam = NewMonsterGUIList("MonsterListTeam", oChooseCharacterPanel.m_oPanelDisplayRoot);
		oChooseCharacterPanel.m_oMonsterListChoices = NewMonsterGUIList("MonsterListChoices", oChooseCharacterPanel.m_oPanelDisplayRoot);
		oChooseCharacterPanel.m_oNotEnoughMonster = NewChild<Object2DAnimate>("NotEnoughMonster", oChooseCharacterPanel.m_oPanelDisplayRoot);
		oChooseCharacterPanel.m_oMessageBox = NewMessageBox(oChooseCharacterPanel.gameObject, out oChooseCharacterPanel.m_oMessageBoxPanel);

		StartGamePanel oStartGamePanel = NewWidgets(NewPanel<StartGamePanel>("StartGamePanel", oGUI));
		oStartGamePanel.m_eInputEnter = LocalizeEnum.INTRO_INPUT_NAME;
		oStartGamePanel.m_eDefaultName = LocalizeEnum.INTRO_DEFAULT_PLAYER_NAME;
		oStartGamePanel.m_oChooseDifficultyPanel = oDifficultyPanel;
		oStartGamePanel.m_oChooseCharacterPanel = oChooseCharacterPanel;
		oStartGamePanel.m_iMonsterChoice = I_START_TEAM_CHOICES;
		oStartGamePanel.m_oIntroPicture = NewChild<IntroGame>("IntroPicture", oStartGamePanel.m_oPanelDisplayRoot);
		oStartGamePanel.m_oIntroPicture.m_oIntro = new GameObject[] { NewChild("Intro1", oStartGamePanel.m_oIntroPicture.gameObject), NewChild("Intro2", oStartGamePanel.m_oIntroPicture.gameObject) };
		oStartGamePanel.m_oCraftlistStart = new CraftList();
	}

	/// <summary>
	/// A strip of monster portraits (MonsterGUIList): a pool of entries.
	/// </summary>
	static MonsterGUIList NewMonsterGUIList(string sName, GameObject oParent)
	{
		return NewMonsterGUIList<MonsterGUIList>(sName, oParent);
	}

	/// <summary>
	/// A strip of monster portraits of the kind T.
	/// </summary>
	static T NewMonsterGUIList<T>(string sName, GameObject oParent) where T : MonsterGUIList
	{
		MonsterGUIListItem oItem = NewWidgets(NewUIPrefab<MonsterGUIListItem>(sName + "Item"));
		oItem.m_oGaugeLife = NewWidgets(NewChild<GaugeLife>("GaugeLife", oItem.gameObject));
		oItem.m_oLevelUp = NewWidgets(NewChild<LevelUp>("LevelUp", oItem.gameObject));

		T oList = NewChild<T>(sName, oParent);
		oList.m_eSelection = MonsterGUIList.Selection.SINGLE;
		oList.m_oPrefabList = new GameObject[] { oItem.gameObject };
		oList.m_oDisplayUIUnderList = NewChild("DisplayUnderList", oList.gameObject);
		return oList;
	}
}
