/*
 * Runs the in-game settings panel. Each button handler edits a field on Managers.m_oConfigManager,
 * saves it with saveConfig, then redraws the matching label or check cross through its Update
 * method. OnEnable redraws all of them from the stored config, hooks the escape event and hides
 * the autosave object. OnDisable undoes those steps and reactivates buttons, so the two must stay
 * paired. Restart, quit, main-menu and language actions share one message box: the panel is shown,
 * a new config is filled with callbacks, text and buttons, and the chosen callback hides the panel
 * again.
 */
using UnityEngine;

public class OptionMenu : InGamePanel
{
	public TMPro.TextMeshProUGUI		m_oSoundLevel;
	public TMPro.TextMeshProUGUI		m_oMusicLevel;
	public TMPro.TextMeshProUGUI		m_oAutoSaveMaxNumber;
	public TMPro.TextMeshProUGUI		m_oAutoSaveFrequency;

	public GameObject					m_oScreenEffectCross;
	public GameObject					m_oVSynchCross;
	public GameObject					m_oShakingCross;
	public GameObject					m_oHelpBeginCross;
	public GameObject		m_bPauseFXCross;

	public InGamePanel					m_oCredit;

	public InGamePanel					m_oMessageBoxPanel;
	public MessageBox					m_oMessageBox;

	public GameObject[]					DeactivateOnMainMenu;

	public Object2DInputEvent			m_oSettingInputEvent;

	public DifficultyPanel				m_oChooseDifficultyPanel;
	
	/// <summary>
	/// Volume step within the 0..1 range; at 0.1 each press moves the displayed 0..10 level by one.
	/// </summary>
	public float						m_fStep = 0.1f;
	/// <summary>
	/// Autosave interval step in seconds; at 60 each press changes the displayed minute count by
	/// one.
	/// </summary>
	public float						m_fAutoSaveFrequencyStep = 60f;

	public override void OnEnable()
	{
		base.OnEnable();
		UpdateSoundText();
		UpdateMusicText();
		UpdateScreenEffect();
		UpdateVSynch();
		UpdateShaking();
		UpdatePauseFX();
		UpdateHelpBegin();
		UpdateAutoSaveMaxText();
		UpdateAutoSaveFrequencyText();

		// Escape presses that no other panel handled reach OnEscapeNotIntercept, which can reopen
		// this menu.
		Singleton<BasicPanelManager>.m_sInstance.m_oEscapeNotInterceptedByPanel += OnEscapeNotIntercept;
		GlobalIngame.m_sAutoSave.gameObject.SetActive(false);
	}

	public override void OnDisable()
	{
		base.OnDisable();
		m_oButtonActivate.ReactivateButtons();

		// Guarded because OnDisable also runs while objects are being torn down, when these may
		// already be gone.
		if (Singleton<BasicPanelManager>.m_sInstance != null)
		{
			Singleton<BasicPanelManager>.m_sInstance.m_oEscapeNotInterceptedByPanel -= OnEscapeNotIntercept;
		}

		if (GlobalIngame.m_sAutoSave != null)
		{
			GlobalIngame.m_sAutoSave.gameObject.SetActive(true);
		}
	}

	void OnEscapeNotIntercept()
	{
		// The menu reopens only while the settings input event is active.
		if (m_oSettingInputEvent.m_nInputActivate == true)
		{
			Show();
		}
	}

	/// <summary>
	/// OnDisable calls ReactivateButtons on this helper each time the menu closes.
	/// </summary>
	public AllButtonActivation						m_oButtonActivate = new AllButtonActivation();

	void SoundIncrease()
	{
		// Clamped to 0..1 after each step, so repeated presses stop at the ends. Steps of 0.1 can
		// leave small float drift, which the rounded display hides.
		Managers.m_oConfigManager.m_fSoundVolume = Mathf.Clamp(Managers.m_oConfigManager.m_fSoundVolume + m_fStep, 0f, 1f);
		Managers.m_oConfigManager.saveConfig();
		UpdateSoundText();
	}

	void SoundDecrease()
	{
		Managers.m_oConfigManager.m_fSoundVolume = Mathf.Clamp(Managers.m_oConfigManager.m_fSoundVolume - m_fStep, 0f, 1f);
		Managers.m_oConfigManager.saveConfig();
		UpdateSoundText();
	}

	void MusicIncrease()
	{
		// Same stepping and clamping as the sound volume, applied to the music volume.
		Managers.m_oConfigManager.m_fMusicVolume = Mathf.Clamp(Managers.m_oConfigManager.m_fMusicVolume + m_fStep, 0f, 1f);
		Managers.m_oConfigManager.saveConfig();
		UpdateMusicText();
	}

	void MusicDecrease()
	{
		Managers.m_oConfigManager.m_fMusicVolume = Mathf.Clamp(Managers.m_oConfigManager.m_fMusicVolume - m_fStep, 0f, 1f);
		Managers.m_oConfigManager.saveConfig();
		UpdateMusicText();
	}

	void SwitchEffect()
	{
		Managers.m_oConfigManager.m_bVignettingEffect = !Managers.m_oConfigManager.m_bVignettingEffect;
		Managers.m_oConfigManager.saveConfig();
		UpdateScreenEffect();
	}

	void SwitchVSych()
	{
		Managers.m_oConfigManager.m_vVSync = !Managers.m_oConfigManager.m_vVSync;
		Managers.m_oConfigManager.saveConfig();
		// Called after the flag is toggled and saved, so the refresh sees the new value.
		UserVSyncConfig.m_sUserVSyncConfig.RefreshVsycn();
		UpdateVSynch();
	}

	void AutoSaveMaxIncrease()
	{
		// The slot count moves by one using float arithmetic and is held to 0..50; for example, 50
		// + 1 clamps back to 50.
		Managers.m_oConfigManager.m_iAutoSaveMaxSlots = Mathf.Clamp(Managers.m_oConfigManager.m_iAutoSaveMaxSlots + 1f, 0f, 50f);
		Managers.m_oConfigManager.saveConfig();
		UpdateAutoSaveMaxText();
	}

	void AutoSaveMaxDecrease()
	{
		Managers.m_oConfigManager.m_iAutoSaveMaxSlots = Mathf.Clamp(Managers.m_oConfigManager.m_iAutoSaveMaxSlots - 1f, 0f, 50f);
		Managers.m_oConfigManager.saveConfig();
		UpdateAutoSaveMaxText();
	}

	void AutoSaveFrequencyIncrease()
	{
		// The interval is stored in seconds, but its bounds are minute settings converted with
		// *60. For example, 300 s plus the 60 s step gives 360 s, shown as 6, unless it passes the
		// maximum minutes times 60.
		Managers.m_oConfigManager.m_fAutoSaveDeltaTimeSecond = Mathf.Clamp(Managers.m_oConfigManager.m_fAutoSaveDeltaTimeSecond + m_fAutoSaveFrequencyStep, Managers.m_oConfigManager.m_fAutoSaveFrequencyMinimumMinutes * 60f, Managers.m_oConfigManager.m_fAutoSaveFrequencyMaxMinutes * 60f);
		Managers.m_oConfigManager.saveConfig();
		UpdateAutoSaveFrequencyText();
	}

	void AutoSaveFrequencyDecrease()
	{
		Managers.m_oConfigManager.m_fAutoSaveDeltaTimeSecond = Mathf.Clamp(Managers.m_oConfigManager.m_fAutoSaveDeltaTimeSecond - m_fAutoSaveFrequencyStep, Managers.m_oConfigManager.m_fAutoSaveFrequencyMinimumMinutes * 60f, Managers.m_oConfigManager.m_fAutoSaveFrequencyMaxMinutes * 60f);
		Managers.m_oConfigManager.saveConfig();
		UpdateAutoSaveFrequencyText();
	}

	void SwitchCameraShacking()
	{
		Managers.m_oConfigManager.m_bCameraChacking = !Managers.m_oConfigManager.m_bCameraChacking;
		Managers.m_oConfigManager.saveConfig();
		UpdateShaking();
	}

	void SwitchPauseFX()
	{
		Managers.m_oConfigManager.m_bPauseFX = !Managers.m_oConfigManager.m_bPauseFX;
		Managers.m_oConfigManager.saveConfig();
		UpdatePauseFX();
	}

	void SwitchHelpBegin()
	{
		Managers.m_oConfigManager.m_bHelpBegin = !Managers.m_oConfigManager.m_bHelpBegin;
		Managers.m_oConfigManager.saveConfig();
		UpdateHelpBegin();
	}

	void OnDifficultyClick()
	{
		m_oChooseDifficultyPanel.Show();
		// The handler is added on each open and removed in OnDifficultyChosen. A completed choice
		// therefore leaves no subscription that would fire twice on the next open.
		m_oChooseDifficultyPanel.m_oOnChooseDone += OnDifficultyChosen;
	}

	void OnDifficultyChosen()
	{
		m_oChooseDifficultyPanel.Hide();
		m_oChooseDifficultyPanel.m_oOnChooseDone -= OnDifficultyChosen;
	}

	void OnRestart()
	{
		m_oMessageBoxPanel.Show();

		// A new config on each call means callbacks from an earlier box are not carried over.
		MessageBox.MessageBoxConfig     MsgBoxConfig = new MessageBox.MessageBoxConfig();
		
		// Yes runs DoRestart; No goes to CancelMessageBox, which only hides the panel.
		MsgBoxConfig.m_oOnOKYesNextClose += DoRestart;
		MsgBoxConfig.m_oOnCancelNoBack += CancelMessageBox;
		
		MsgBoxConfig.m_sTitleDisplayed = ScriptLocalization.SETTING_RESTART;
		MsgBoxConfig.m_sDescriptionDisplayed = ScriptLocalization.SETTING_PROGRESSION_LOST;
		MsgBoxConfig.m_oMessageBoxButtonTag = MessageBoxButton.MESSAGE_BUTTON_YES_NO;
		
		m_oMessageBox.StartMessageBox(MsgBoxConfig);
	}
	
	void DoRestart()
	{
		m_oMessageBoxPanel.Hide();
		// Marks a new game and clears the map file name before the InGame scene is reloaded in
		// InGameState.
		MapManager.m_bNewGame = true;
		MapManager.m_sMapFileName = string.Empty;
		GlobalTools.m_oLoadLevel.LoadLevelAndSwitchState("InGame", typeof(InGameState));
	}
	
	void OnQuitClick()
	{
		m_oMessageBoxPanel.Show();
		
		MessageBox.MessageBoxConfig     MsgBoxConfig = new MessageBox.MessageBoxConfig();
		
		MsgBoxConfig.m_oOnOKYesNextClose += DoQuitClickt;
		MsgBoxConfig.m_oOnCancelNoBack += CancelMessageBox;
		
		MsgBoxConfig.m_sTitleDisplayed = ScriptLocalization.SETTING_EXIT;
		MsgBoxConfig.m_sDescriptionDisplayed = ScriptLocalization.SETTING_PROGRESSION_LOST;
		MsgBoxConfig.m_oMessageBoxButtonTag = MessageBoxButton.MESSAGE_BUTTON_YES_NO;
		
		m_oMessageBox.StartMessageBox(MsgBoxConfig);
	}
	
	void DoQuitClickt()
	{
		m_oMessageBoxPanel.Hide();

		Application.Quit();
	}

	void OnMainMenuClick()
	{
		m_oMessageBoxPanel.Show();
		
		MessageBox.MessageBoxConfig     MsgBoxConfig = new MessageBox.MessageBoxConfig();
		
		MsgBoxConfig.m_oOnOKYesNextClose += DoMainMenuClick;
		MsgBoxConfig.m_oOnCancelNoBack += CancelMessageBox;
		
		MsgBoxConfig.m_sTitleDisplayed = ScriptLocalization.SETTING_GO_MAIN_MENU;
		MsgBoxConfig.m_sDescriptionDisplayed = ScriptLocalization.SETTING_PROGRESSION_LOST;
		MsgBoxConfig.m_oMessageBoxButtonTag = MessageBoxButton.MESSAGE_BUTTON_YES_NO;
		
		m_oMessageBox.StartMessageBox(MsgBoxConfig);
	}

	void DoMainMenuClick()
	{
		m_oMessageBoxPanel.Hide();

		// Loads the same InGame scene as a restart, but switches to MainMenuState instead.
		GlobalTools.m_oLoadLevel.LoadLevelAndSwitchState("InGame", typeof(MainMenuState));
	}

	void UpdateSoundText()
	{
		// Shows the 0..1 volume as a whole number 0..10; for example, 0.7000001 * 10 rounds to 7.
		m_oSoundLevel.text = Mathf.RoundToInt(Managers.m_oConfigManager.m_fSoundVolume * 10).ToString();
	}

	void UpdateMusicText()
	{
		m_oMusicLevel.text = Mathf.RoundToInt(Managers.m_oConfigManager.m_fMusicVolume * 10).ToString();
	}

	void UpdateAutoSaveMaxText()
	{
		m_oAutoSaveMaxNumber.text = Mathf.RoundToInt(Managers.m_oConfigManager.m_iAutoSaveMaxSlots).ToString();
	}

	void UpdateAutoSaveFrequencyText()
	{
		// Converts seconds to whole minutes; for example, 360 s is shown as 6.
		m_oAutoSaveFrequency.text = Mathf.RoundToInt(Managers.m_oConfigManager.m_fAutoSaveDeltaTimeSecond / 60).ToString();
	}

	void UpdateScreenEffect()
	{
		// The cross is shown while the flag is on and hidden while it is off. The four methods
		// below follow the same rule for their own flags.
		if (Managers.m_oConfigManager.m_bVignettingEffect == true)
		{
			m_oScreenEffectCross.SetActive(true);
		}
		else
		{
			m_oScreenEffectCross.SetActive(false);
		}
	}

	void UpdateVSynch()
	{
		if (Managers.m_oConfigManager.m_vVSync == true)
		{
			m_oVSynchCross.SetActive(true);
		}
		else
		{
			m_oVSynchCross.SetActive(false);
		}
	}

	void UpdateShaking()
	{
		if (Managers.m_oConfigManager.m_bCameraChacking == true)
		{
			m_oShakingCross.SetActive(true);
		}
		else
		{
			m_oShakingCross.SetActive(false);
		}
	}

	void UpdatePauseFX()
	{
		if (Managers.m_oConfigManager.m_bPauseFX == true)
		{
			m_bPauseFXCross.SetActive(true);
		}
		else
		{
			m_bPauseFXCross.SetActive(false);
		}
	}

	void UpdateHelpBegin()
	{
		if (Managers.m_oConfigManager.m_bHelpBegin == true)
		{
			m_oHelpBeginCross.SetActive(true);
		}
		else
		{
			m_oHelpBeginCross.SetActive(false);
		}
	}

	void OnOk()
	{
		// Deactivating the object triggers OnDisable, which restores buttons, the escape hook and
		// the autosave object.
		gameObject.SetActive(false);
	}

	void ShowCredit()
	{
		m_oCredit.Show();
	}

	void HideCredit()
	{
		m_oCredit.Hide();
	}

	void SwitchFr()
	{
		m_oMessageBoxPanel.Show();
		
		MessageBox.MessageBoxConfig     MsgBoxConfig = new MessageBox.MessageBoxConfig();
		
		// Language boxes offer only OK, which just hides the panel.
		MsgBoxConfig.m_oOnOKYesNextClose += CancelMessageBox;
		
		MsgBoxConfig.m_sTitleDisplayed = ScriptLocalization.SETTING_LANGUAGE_FRENCH;
		MsgBoxConfig.m_sDescriptionDisplayed = ScriptLocalization.SETTING_RESTART_LANGUAGE_SWITCH;
		MsgBoxConfig.m_oMessageBoxButtonTag = MessageBoxButton.MESSAGE_BUTTON_OK;
		
		m_oMessageBox.StartMessageBox(MsgBoxConfig);
		// The language preference is written right after the box opens. The box shows the
		// restart-on-language-switch description.
		PlayerPrefs.SetString("I2 Language", "French (France)");
	}

	void SwitchEn()
	{
		m_oMessageBoxPanel.Show();

		MessageBox.MessageBoxConfig     MsgBoxConfig = new MessageBox.MessageBoxConfig();
		
		MsgBoxConfig.m_oOnOKYesNextClose += CancelMessageBox;
		
		MsgBoxConfig.m_sTitleDisplayed = ScriptLocalization.SETTING_LANGUAGE_ENGLISH;
		MsgBoxConfig.m_sDescriptionDisplayed = ScriptLocalization.SETTING_RESTART_LANGUAGE_SWITCH;
		MsgBoxConfig.m_oMessageBoxButtonTag = MessageBoxButton.MESSAGE_BUTTON_OK;
		
		m_oMessageBox.StartMessageBox(MsgBoxConfig);
		PlayerPrefs.SetString("I2 Language", "English");
	}

	void SwitchGer()
	{
		m_oMessageBoxPanel.Show();
		
		MessageBox.MessageBoxConfig     MsgBoxConfig = new MessageBox.MessageBoxConfig();
		
		MsgBoxConfig.m_oOnOKYesNextClose += CancelMessageBox;
		
		MsgBoxConfig.m_sTitleDisplayed = ScriptLocalization.SETTING_LANGUAGE_GERMAN;
		MsgBoxConfig.m_sDescriptionDisplayed = ScriptLocalization.SETTING_RESTART_LANGUAGE_SWITCH;
		MsgBoxConfig.m_oMessageBoxButtonTag = MessageBoxButton.MESSAGE_BUTTON_OK;
		
		m_oMessageBox.StartMessageBox(MsgBoxConfig);
		PlayerPrefs.SetString("I2 Language", "German");
	}

	void SwitchRussian()
	{
		m_oMessageBoxPanel.Show();
		
		MessageBox.MessageBoxConfig     MsgBoxConfig = new MessageBox.MessageBoxConfig();
		
		MsgBoxConfig.m_oOnOKYesNextClose += CancelMessageBox;
		
		MsgBoxConfig.m_sTitleDisplayed = ScriptLocalization.SETTING_LANGUAGE_RUSSIAN;
		MsgBoxConfig.m_sDescriptionDisplayed = ScriptLocalization.SETTING_RESTART_LANGUAGE_SWITCH;
		MsgBoxConfig.m_oMessageBoxButtonTag = MessageBoxButton.MESSAGE_BUTTON_OK;
		
		m_oMessageBox.StartMessageBox(MsgBoxConfig);
		PlayerPrefs.SetString("I2 Language", "Russian");
	}

	void SwitchBrazPortu()
	{
		m_oMessageBoxPanel.Show();
		
		MessageBox.MessageBoxConfig     MsgBoxConfig = new MessageBox.MessageBoxConfig();
		
		MsgBoxConfig.m_oOnOKYesNextClose += CancelMessageBox;
		
		MsgBoxConfig.m_sTitleDisplayed = ScriptLocalization.SETTING_LANGUAGE_BRAZILIAN_PORTUGUESE;
		MsgBoxConfig.m_sDescriptionDisplayed = ScriptLocalization.SETTING_RESTART_LANGUAGE_SWITCH;
		MsgBoxConfig.m_oMessageBoxButtonTag = MessageBoxButton.MESSAGE_BUTTON_OK;
		
		m_oMessageBox.StartMessageBox(MsgBoxConfig);
		// Written under the same key as the other four language handlers; only the value differs.
		PlayerPrefs.SetString("I2 Language", "Portuguese");
	}

	void CancelMessageBox()
	{
		// Shared close for every message box: it hides the panel and does nothing else.
		m_oMessageBoxPanel.Hide();
	}
}
