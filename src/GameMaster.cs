/*
 * Holds the single globally reachable GameMaster, which is set in Awake and cleared in OnDestroy,
 * along with a state that is only ever RUNNING.
 */
using UnityEngine;

public class GameMaster : MonoBehaviour
{
	public enum GameStates
	{
		RUNNING
	};

	public static GameMaster m_sGameMaster;
	[HideInInspector]
	public GameMaster.GameStates m_eGameState;

	void Awake()
	{
		GameMaster.m_sGameMaster = this;

		this.m_eGameState = GameMaster.GameStates.RUNNING;
	}

	// Use this for initialization
	void Start ()
	{
	}

	void OnDestroy()
	{
		// Clearing the static keeps it from pointing at a destroyed object.
		GameMaster.m_sGameMaster = null;
	}

	// Update is called once per frame
	void Update ()
	{
	}

	void WaveEnded()
	{
	}

	public void GameWin()
	{
	}

	public void SaveLevelProgression()
	{
	}
}
