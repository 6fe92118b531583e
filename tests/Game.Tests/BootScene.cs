using System;
using System.Collections;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Builds the boot scene in code, as the engine would load it: the "Managers" object with its six
/// managers (Managers, GameStateManager, InputManager, ScoreManager, ScreenManager, LocalizeManager,
/// ConfigManager) and one child per game state, StartState set. Everything is built inactive, then
/// activated, so each Awake sees the whole object. To be moved into start/.
/// </summary>
public static class BootScene
{
	/// <summary>
	/// A fresh engine world, and the game's statics that outlive scenes (and so tests) cleared:
	/// the registered states and the manager references.
	/// </summary>
	public static void Reset()
	{
		EngineHost.Reset();
		var oStateList = (ArrayList)typeof(GameStateManager).GetField("m_oStateList", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
		oStateList.Clear();
		Managers.m_bInitInRunning = false;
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
