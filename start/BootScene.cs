using System;
using UnityEngine;

/// <summary>
/// The "Managers" object of the boot scene, as the engine would load it: its six managers (Managers,
/// GameStateManager, InputManager, ScoreManager, ScreenManager, LocalizeManager, ConfigManager) and
/// one child per game state, StartState set. Built inactive, then activated, so each Awake sees the
/// whole object. Scenes.BuildBoot adds the rest of the boot scene.
/// </summary>
public static class BootScene
{
	/// <summary>
	/// A fresh engine world, the game's statics that outlive scenes cleared (Scenes.Reset).
	/// </summary>
	public static void Reset()
	{
		Scenes.Reset();
	}

	/// <summary>
	/// Builds the Managers object into the active scene with a child for oStartState and for each
	/// of oOtherStates. GameStateManager.Start sets the start state on the next frame.
	/// </summary>
	public static GameObject BuildManagers(Type oStartState, params Type[] oOtherStates)
	{
		GameObject oManagers = new GameObject("Managers");
		oManagers.SetActive(false);
		oManagers.AddComponent<Managers>();
		GameStateManager oGameStateManager = oManagers.AddComponent<GameStateManager>();
		oManagers.AddComponent<InputManager>();
		oManagers.AddComponent<ScoreManager>();
		oManagers.AddComponent<ScreenManager>();
		oManagers.AddComponent<LocalizeManager>();
		oManagers.AddComponent<ConfigManager>();

		oGameStateManager.StartState = AddState(oManagers, oStartState);
		foreach (Type oStateType in oOtherStates)
		{
			AddState(oManagers, oStateType);
		}

		oManagers.SetActive(true);
		return oManagers;
	}

	/// <summary>
	/// The states of the boot scene, each on its own child of Managers.
	/// </summary>
	public static readonly Type[] BootStates =
	{
		typeof(LogoIntroState), typeof(MainMenuState), typeof(LoadingLevelState), typeof(InGameState),
		typeof(PauseState), typeof(EndScreenState),
	};

	/// <summary>
	/// The whole boot scene (Scenes.BuildBoot) with oStartState first.
	/// </summary>
	public static GameObject BuildBoot(Type oStartState)
	{
		return Scenes.BuildBoot(oStartState);
	}

	static GameState AddState(GameObject oManagers, Type oStateType)
	{
		GameObject oStateObject = NewChild(oStateType.Name, oManagers, true);
		return (GameState)oStateObject.AddComponent(oStateType);
	}

	public static GameObject NewChild(string sName, GameObject oParent, bool bActive)
	{
		GameObject oChild = new GameObject(sName);
		oChild.transform.SetParent(oParent.transform, false);
		oChild.SetActive(bActive);
		return oChild;
	}
}
