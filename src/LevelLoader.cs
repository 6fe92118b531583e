using UnityEngine;

/// <summary>
/// The level switch behind GlobalTools.m_oLoadLevel: hands over to LoadingLevelState, which fades
/// out, swaps the scenes and then sets the state asked for.
/// </summary>
public class LevelLoader
{
	// ---------------------------------------------------------------------------------------------
	/// <summary>
	/// Enters LoadingLevelState (its activation starts the fade to black), then starts its loading
	/// of sLevelName, after which it switches to oStateAfterLoad. Called again while loading, the
	/// loading starts over for the new level.
	/// </summary>
	public void LoadLevelAndSwitchState(string sLevelName, System.Type oStateAfterLoad)
	{
		GameStateManager oGameStateManager = Managers.m_oGameStateManager;
		LoadingLevelState oLoadingLevelState = oGameStateManager.GetState(typeof(LoadingLevelState)) as LoadingLevelState;

		oGameStateManager.SetState(oLoadingLevelState);
		oLoadingLevelState.StarLoading(sLevelName, oStateAfterLoad);
	}
}
