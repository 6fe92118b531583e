using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// The start chain played as a player would, frame by frame on the engine stand-in: boot
/// (LogoIntroState, LoadingLevelState) to the main menu, a new story game from the menu button,
/// the new-game panels (intro, name, difficulty, start team), some play, a save as MapFileMenu's
/// save does, then quit. Prints each state change, each click (the handler the button calls),
/// and in game the day, the hour and the characters on the map. Tests drive the same steps.
/// </summary>
public class StartChain
{
	public const int I_DEFAULT_FRAME_LIMIT = 3600;

	/// <summary>
	/// Frames kept at the end of the frame limit for the save and the quit: the game is played
	/// until then.
	/// </summary>
	public const int I_FRAMES_TO_SAVE_AND_QUIT = 30;

	/// <summary>
	/// Name the player gives the save (MapFileMenu adds the version).
	/// </summary>
	public string m_sSaveName = "StartChain";

	/// <summary>
	/// The name the player types for the villain.
	/// </summary>
	public string m_sVillainName = "Dr Start";

	public int m_iFrame;
	public int m_iFrameLimit = I_DEFAULT_FRAME_LIMIT;
	public string m_sSavedFile;

	private TextWriter m_oOut;
	private GameState m_oLastState;
	private int m_iErrorsShown;
	private int m_iLastHour = -1;
	private HashSet<string> m_oErrorsSeen = new HashSet<string>();

	public StartChain(TextWriter oOut)
	{
		m_oOut = oOut ?? TextWriter.Null;
	}

	// ---------------------------------------------------------------------------------------------
	/// <summary>
	/// The whole chain, until Application.Quit or the frame limit: the game is played until the
	/// limit is near, then saved, then the player quits. False if it stopped before (a limit too
	/// short to reach the game).
	/// </summary>
	public bool Play(int iFrameLimit)
	{
		m_iFrameLimit = iFrameLimit;
		Boot();
		bool bDone = RunToMainMenu() && NewGame() && PlayAndSave() && Quit();
		if (!bDone)
		{
			Print(EngineHost.QuitRequested ? "the game quit" : "frame limit reached (" + m_iFrameLimit + " frames)");
		}
		return bDone;
	}

	/// <summary>
	/// Registers the scenes and builds the boot scene, as the engine does at launch.
	/// </summary>
	public void Boot()
	{
		Scenes.Register();
		Scenes.BuildBoot();
		Print("boot scene built: Managers (" + Managers.m_oGameStateManager.StartState.GetType().Name + " first), GlobalTools");
	}

	// ---------------------------------------------------------------------------------------------
	/// <summary>
	/// Runs until the main menu is up: MainMenuState on the scene "MainMenu", the screen uncovered.
	/// </summary>
	public bool RunToMainMenu()
	{
		if (!RunUntil(() => Current is MainMenuState && GlobalTools.m_oFadeAnim.m_fFullScreenAlpha == 0f)) return false;
		Print("main menu shown (" + GlobalIngame.m_sMainMenu.GetType().Name + ") over a " + GridMap.m_sGridMap.m_iNbWidthSubdiv + "x" + GridMap.m_sGridMap.m_iNBHeightSubdiv + " map");
		return true;
	}

	/// <summary>
	/// The menu's "New game" (MainMenuPanel.OnNewGame), then the new-game panels once the map is
	/// generated, until the chosen team stands on the map.
	/// </summary>
	public bool NewGame()
	{
		Click(GlobalIngame.m_sMainMenu, "OnNewGame", "New game");
		if (!RunUntil(() => Current is InGameState && MapManager.m_bIsMapLoaded && GlobalTools.m_oFadeAnim.m_fFullScreenAlpha == 0f)) return false;
		Print("map generated: " + GridMap.m_sGridMap.m_iNbWidthSubdiv + "x" + GridMap.m_sGridMap.m_iNBHeightSubdiv + ", " + ObjectOnMap.m_oObjectOnMapList.Count + " objects, start cell " + GridMap.m_sGridMap.m_oCharacterStartPosition);

		// The intro pictures, the villain's name, the intro text.
		StartGamePanel oStartGamePanel = Find<StartGamePanel>();
		IntroGame oIntro = oStartGamePanel.m_oIntroPicture;
		while (oIntro.gameObject.activeInHierarchy)
		{
			Click(oIntro, "GoNext", "next picture");
			if (!RunFrames(10)) return false;
		}
		oStartGamePanel.SetName(m_sVillainName);
		Print("types the villain's name \"" + m_sVillainName + "\"");
		Click(oStartGamePanel, "OnOkConfigGame", "OK");
		if (!RunFrames(10)) return false;
		Click(oStartGamePanel, "OnCloseIntroText", "close the intro text");
		if (!RunFrames(10)) return false;

		// The difficulty, then the start team: the first monsters offered until the team is full.
		Click(oStartGamePanel.m_oChooseDifficultyPanel, "OnNormalPressed", "Normal");
		if (!RunFrames(10)) return false;
		ChooseCharacterPanel oChooseCharacterPanel = oStartGamePanel.m_oChooseCharacterPanel;
		while (oChooseCharacterPanel.m_oMonsterListTeam.NbMonsterInList() < TeamSlotManager.m_sInstance.m_iNbTotalSlot && !oChooseCharacterPanel.m_oMonsterListChoices.IsEmpty())
		{
			Click(oChooseCharacterPanel, "OnTakeTeamSelection", "hire");
		}
		Click(oChooseCharacterPanel, "OnConfirm", "confirm the team");
		if (!RunFrames(10)) return false;
		PrintDay();
		return true;
	}

	/// <summary>
	/// Plays until the frame limit is near, then saves as MapFileMenu's save does and prints the
	/// file.
	/// </summary>
	public bool PlayAndSave()
	{
		if (!RunUntil(() => m_iFrame >= m_iFrameLimit - I_FRAMES_TO_SAVE_AND_QUIT)) return false;
		return Save(m_sSaveName);
	}

	/// <summary>
	/// The save menu (MapFileMenu.SetSaveMenu), the file name typed, "Save" (Submit), and "Yes"
	/// when it asks before overwriting a file of that name; MapSaveLoad.Save writes the file.
	/// Prints the file's path.
	/// </summary>
	public bool Save(string sName)
	{
		MapFileMenu oMapFileMenu = Find<MapFileMenu>();
		Click(oMapFileMenu, "SetSaveMenu", "Save game");
		Print("types the file name \"" + sName + "\"");
		oMapFileMenu.m_oFileNameInput.text = sName;
		Click(oMapFileMenu, "OnFileInputChange", "file name");
		Click(oMapFileMenu, "Submit", "Save");
		if (oMapFileMenu.m_oMessageBoxPanel.IsShown())
		{
			Click(oMapFileMenu.m_oMessageBox, "OnOkNextClose", "Yes, overwrite");
		}
		m_sSavedFile = System.IO.Path.GetFullPath(MapSaveLoad.GetSaveFilePath() + MapSaveLoad.AddVersionToFileName(sName) + MapSaveLoad.S_EXTENSION_MAP_FILE);
		Print(File.Exists(m_sSavedFile) ? "game saved: " + m_sSavedFile : "no save written");
		return RunFrames(10);
	}

	/// <summary>
	/// Application.Quit, as the options' quit button does; runs until the engine saw it.
	/// </summary>
	public bool Quit()
	{
		Print("quits (Application.Quit)");
		Application.Quit();
		return RunUntil(() => EngineHost.QuitRequested);
	}

	// ---------------------------------------------------------------------------------------------
	public static GameState Current
	{
		get { return Managers.m_oGameStateManager != null ? Managers.m_oGameStateManager.CurrentState : null; }
	}

	/// <summary>
	/// Runs frames until bCondition holds (checked before each frame); false at the frame limit or
	/// once the game quit.
	/// </summary>
	public bool RunUntil(Func<bool> bCondition)
	{
		while (!bCondition())
		{
			if (m_iFrame >= m_iFrameLimit || EngineHost.QuitRequested) return false;
			Frame();
		}
		return true;
	}

	/// <summary>
	/// Runs iFrames frames (the player waits); false at the frame limit or once the game quit.
	/// </summary>
	public bool RunFrames(int iFrames)
	{
		int iEnd = m_iFrame + iFrames;
		return RunUntil(() => m_iFrame >= iEnd);
	}

	public static T Find<T>() where T : Object
	{
		return Object.FindObjectOfType<T>();
	}

	public void Frame()
	{
		EngineHost.Frame();
		m_iFrame++;
		Report();
	}

	/// <summary>
	/// What a click on a button does: its handler, called by name (the scenes name it on the
	/// button's Object2DInputEvent, which calls it the same way).
	/// </summary>
	public void Click(Component oTarget, string sHandler, string sButton)
	{
		Print("click \"" + sButton + "\" (" + oTarget.GetType().Name + "." + sHandler + ")");
		MethodInfo oMethod = oTarget.GetType().GetMethod(sHandler, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
		try
		{
			oMethod.Invoke(oTarget, null);
		}
		catch (TargetInvocationException oException)
		{
			// As the engine does with an exception thrown by a message: logged, play goes on.
			EngineHost.Errors.Add(oException.InnerException);
		}
		Report();
	}

	// ---------------------------------------------------------------------------------------------
	void Report()
	{
		GameState oState = Current;
		if (oState != m_oLastState)
		{
			m_oLastState = oState;
			Print("state " + (oState != null ? oState.GetType().Name : "none") + " (scene " + UnityEngine.SceneManagement.SceneManager.GetActiveScene().name + ")");
		}

		if (oState is InGameState && DayNight.m_sDayNight != null && MapManager.m_bIsMapLoaded)
		{
			int iHour = DayNight.m_sDayNight.GetTotalNbHour();
			if (iHour != m_iLastHour)
			{
				m_iLastHour = iHour;
				PrintDay();
			}
		}

		// Each error once (a failing Update repeats every frame).
		while (m_iErrorsShown < EngineHost.Errors.Count)
		{
			Exception oError = EngineHost.Errors[m_iErrorsShown++];
			string sStack = oError.StackTrace ?? string.Empty;
			if (m_oErrorsSeen.Add(oError.GetType().Name + sStack.Split('\n')[0]))
			{
				Print("error " + oError.GetType().Name + ": " + oError.Message + "\n" + sStack);
			}
		}
	}

	void PrintDay()
	{
		DayNight oDayNight = DayNight.m_sDayNight;
		List<string> oCharacters = new List<string>();
		foreach (Character oCharacter in Character.m_oCharacterList)
		{
			if (oCharacter.GetSituation() == Character.CharacterSituation.ON_MAP)
			{
				oCharacters.Add(oCharacter.m_eCharacterType + " at " + GridMap.m_sGridMap.GetGridPositionFromWorldPos(oCharacter.transform.position));
			}
		}
		Print("day " + (oDayNight.GetTotalNbDays() + 1) + ", " + (oDayNight.GetTotalNbHour() % DayNight.I_HOUR_PER_DAY).ToString("00") + ":00 (" + (oDayNight.m_bIsDay ? "day" : "night") + "): "
			+ oCharacters.Count + " characters on the map" + (oCharacters.Count > 0 ? ": " + string.Join(", ", oCharacters) : ""));
	}

	void Print(string sLine)
	{
		m_oOut.WriteLine("[frame " + m_iFrame.ToString().PadLeft(5) + "] " + sLine);
	}
}
