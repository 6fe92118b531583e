using System.IO;
using System.Linq;
using I2.Loc;
using TMPro;
using UnityEngine;
using Xunit;

/// <summary>
/// J10, the language, on the start program's scenes: the options' language buttons, the boot
/// scene's LocInit and debug language switch, the options' language labels and flag.
/// </summary>
public class LocalizationTests : ChainTests
{
	public LocalizationTests() : base("loc")
	{
	}

	/// <summary>
	/// The game launched on the test's data folder and its settings file, up to the main menu; as
	/// at a launch, I2 reads its source and the stored language again.
	/// </summary>
	void Launch()
	{
		Scenes.Reset();
		EngineHost.DataPath = m_sDataPath;
		EngineHost.PlayerPrefsFile = Path.Combine(m_sDataPath, "PlayerPrefs.json");
		LocalizationManager.Sources.Clear();
		m_oChain = new StartChain(null);
		m_oChain.Boot();
		Assert.True(m_oChain.RunToMainMenu(), string.Join("\n", EngineHost.Errors));
	}

	/// <summary>
	/// English again, no settings stored, for the tests that follow.
	/// </summary>
	static void LaunchInEnglish()
	{
		Scenes.Reset();
		LocalizationManager.Sources.Clear();
		LocalizationManager.InitializeIfNeeded();
	}

	void PressSwitchLanguageKey()
	{
		EngineHost.PressKey(Scenes.K_SWITCH_LANGUAGE);
		m_oChain.RunFrames(1);
		EngineHost.ReleaseKey(Scenes.K_SWITCH_LANGUAGE);
		m_oChain.RunFrames(1);
	}

	static bool[] Flags()
	{
		return StartChain.Find<LocalizeSwitchObject>().m_oGameObjectLangage.Select(o => o.activeSelf).ToArray();
	}

	// J10: French chosen in the main menu's options is stored and a restart is asked for; at the
	// next launch I2's index is French's and ScriptLocalization's texts (properties and GeTerm)
	// read its column.
	[Fact]
	public void StoredLanguageIsReadAfterARestart()
	{
		string[] oWall = ScriptLocalization.Localisation[LocalizeEnum.WALL];
		try
		{
			Launch();
			Assert.Equal("English", LocalizationManager.CurrentLanguage);
			Assert.Equal("WALL", ScriptLocalization.WALL);
			m_oChain.Click(StartChain.Find<MainMenuUIAction>(), "OnOption", "options");
			OptionMenu oOptionMenu = StartChain.Find<OptionMenu>();
			m_oChain.Click(oOptionMenu, "SwitchFr", "French");
			Assert.True(oOptionMenu.m_oMessageBoxPanel.IsShown());
			Assert.Equal("SETTING_RESTART_LANGUAGE_SWITCH", oOptionMenu.m_oMessageBox.m_oTextDescription.text);
			Assert.Equal("English", LocalizationManager.CurrentLanguage);	// it takes effect at the next launch

			Launch();
			Assert.Equal("French (France)", LocalizationManager.CurrentLanguage);
			Assert.Equal(1, LocalizationManager.m_iCurrentLanguageIndexIfOneSource);
			oWall[1] = "Mur";	// the source holds no translations: give the French column one
			Assert.Equal("Mur", ScriptLocalization.WALL);
			Assert.Equal("Mur", ScriptLocalization.GeTerm(LocalizeEnum.WALL));
			Assert.Empty(EngineHost.Errors);
		}
		finally
		{
			oWall[1] = "WALL";
			LaunchInEnglish();
		}
	}

	// J10: the boot scene's SwitchLanguage key moves I2 to the source's next language; the options
	// opened then show that language's flag (LocalizeSwitchObject) and its labels (TextLoc) read
	// its column; a second press moves the open options' flag on.
	[Fact]
	public void SwitchLanguageKeyCyclesTheLanguage()
	{
		string[] oFrench = ScriptLocalization.Localisation[LocalizeEnum.SETTING_LANGUAGE_FRENCH];
		try
		{
			Launch();
			oFrench[1] = "Français";
			PressSwitchLanguageKey();
			Assert.Equal("French (France)", LocalizationManager.CurrentLanguage);
			Assert.Equal(1, LocalizationManager.m_iCurrentLanguageIndexIfOneSource);

			m_oChain.Click(StartChain.Find<MainMenuUIAction>(), "OnOption", "options");
			Assert.Equal(new[] { false, true, false, false, false }, Flags());
			TextLoc oLabel = StartChain.Find<OptionMenu>().GetComponentsInChildren<TextLoc>().Single(o => o.m_oLocalizeEnum == LocalizeEnum.SETTING_LANGUAGE_FRENCH);
			Assert.Equal("Français", oLabel.GetComponent<TextMeshProUGUI>().text);

			PressSwitchLanguageKey();
			Assert.Equal("German", LocalizationManager.CurrentLanguage);
			Assert.Equal(new[] { false, false, true, false, false }, Flags());
			Assert.Empty(EngineHost.Errors);
		}
		finally
		{
			oFrench[1] = "SETTING_LANGUAGE_FRENCH";
			LaunchInEnglish();
		}
	}
}
