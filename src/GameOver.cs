/*
 * Shows the game-over panel once the last monster is gone. While enabled, it listens to monster
 * birth and death events. Each event rechecks the active list, the map load and the static
 * bActivate gate, then waits m_fGameOverDelay seconds and checks again before calling Show. It
 * also offers restarting, loading the newest save or opening the load menu.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.IO;

public class GameOver : InGamePanel
{
	public static bool bActivate = true;
	public MapFileMenu m_oMapFileMenu;
	public GameObject m_oLoadLastSaveButton;
	public float m_fGameOverDelay = 3f;
	private Coroutine m_oGameOverRoutine;
	public override void OnEnable()
	{
		base.OnEnable();
		Monster.m_oMonsterBorn += UpdateMonster;
		Monster.m_oMonsterDied += UpdateMonster;
		// The load-last-save button is shown only when the save folder holds at least one .json
		// file, matching what LoadLastSave reads.
		if (IsAtLEastOneSaveAvailable())
			m_oLoadLastSaveButton.gameObject.SetActive(true);
		else
			m_oLoadLastSaveButton.gameObject.SetActive(false);
	}
	public override void OnDisable()
	{
		base.OnDisable();
		Monster.m_oMonsterBorn -= UpdateMonster;
		Monster.m_oMonsterDied -= UpdateMonster;
		// Dropping the handle lets a later qualifying event start a fresh delay after the panel is
		// enabled again.
		m_oGameOverRoutine = null;
	}

	public void UpdateMonster(Monster oMonster)
	{
		if (Monster.m_sMonsterActiveList.Count == 0
			&& MapManager.m_bIsMapLoaded
			&& bActivate) {
            // Only one coroutine runs at a time, so Show runs at most once per delay.
            if (m_oGameOverRoutine == null)
                m_oGameOverRoutine = StartCoroutine(DisplayGameOverScreen());
		}
	}

    private IEnumerator DisplayGameOverScreen()
    {
        yield return new WaitForSeconds(m_fGameOverDelay);
        m_oGameOverRoutine = null;
        // Rechecking after the wait means a monster born during the delay keeps the screen from
        // showing.
        if (Monster.m_sMonsterActiveList.Count == 0
            && MapManager.m_bIsMapLoaded
            && bActivate)
            Show();
    }

	private bool IsAtLEastOneSaveAvailable()
	{
		if (Directory.Exists(MapSaveLoad.GetListFilePath())) {
			var info = new DirectoryInfo(MapSaveLoad.GetListFilePath());
			var fileInfo = info.GetFiles("*.json");
			return fileInfo.Length > 0;
		}
		return false;
	}

	public void Restart()
	{
		MapManager.m_bNewGame = true;
		MapManager.m_sMapFileName = string.Empty;
		GlobalTools.m_oLoadLevel.LoadLevelAndSwitchState("InGame", typeof (InGameState));
	}

	public void LoadLastSave()
	{
		var info = new DirectoryInfo(MapSaveLoad.GetListFilePath());
		var fileInfo = info.GetFiles("*.json");

		// Comparing f2 against f1 sorts newest first, so index 0 is the most recently written
		// save.
		System.Array.Sort(fileInfo, (f1, f2) => f2.LastWriteTime.CompareTo(f1.LastWriteTime));
		MapManager.m_sMapFileName = Path.GetFileNameWithoutExtension(fileInfo[0].Name);
		MapManager.m_sbLoadInGameData = false;
		MapManager.m_bNewGame = false;
		GlobalTools.m_oLoadLevel.LoadLevelAndSwitchState("InGame", typeof(InGameState));
	}

	public void LoadMenu()
	{
		m_oMapFileMenu.SetLoadMenu();
	}

	void MainMenu()
	{
		GlobalTools.m_oLoadLevel.LoadLevelAndSwitchState("InGame", typeof (MainMenuState));
	}
}
