using System;
using System.IO;
using I2.Loc;
using TMPro;
using UnityEngine;
using Xunit;

public class LocalizationTests
{
	// A start of the game as far as the language goes: the engine comes up on the stored
	// settings file, I2 reads its source again, and LocInit (on the boot objects) initialises it.
	static void Restart(string sPrefsFile)
	{
		EngineHost.Reset();
		EngineHost.PlayerPrefsFile = sPrefsFile;
		LocalizationManager.Sources.Clear();
		new GameObject("LocInit").AddComponent<LocInit>();
	}

	static string TempPrefsFile()
	{
		return Path.Combine(Path.GetTempPath(), "loc-" + Guid.NewGuid().ToString("N"), "prefs.json");
	}

	// J10: the language chosen in the options is stored; after a restart I2's index is that
	// language's and ScriptLocalization's texts (properties and GeTerm) read its column.
	[Fact]
	public void StoredLanguageIsReadAfterARestart()
	{
		string sPrefsFile = TempPrefsFile();
		string[] oWall = ScriptLocalization.Localisation[LocalizeEnum.WALL];
		try
		{
			Restart(sPrefsFile);
			Assert.Equal("English", LocalizationManager.CurrentLanguage);
			Assert.Equal(0, LocalizationManager.m_iCurrentLanguageIndexIfOneSource);
			Assert.Equal("WALL", ScriptLocalization.WALL);
			PlayerPrefs.SetString("I2 Language", "French (France)");	// what OptionMenu.SwitchFr stores

			Restart(sPrefsFile);
			Assert.Equal("French (France)", LocalizationManager.CurrentLanguage);
			Assert.Equal(1, LocalizationManager.m_iCurrentLanguageIndexIfOneSource);
			Assert.Equal(5, oWall.Length);
			oWall[1] = "Mur";	// the source holds no translations: give the French column one
			Assert.Equal("Mur", ScriptLocalization.WALL);
			Assert.Equal("Mur", ScriptLocalization.GeTerm(LocalizeEnum.WALL));
			Assert.Equal("SETTING_RESTART_LANGUAGE_SWITCH", ScriptLocalization.SETTING_RESTART_LANGUAGE_SWITCH);
		}
		finally
		{
			oWall[1] = "WALL";
			Restart(null);
		}
	}

	// SwitchLanguage's key moves CurrentLanguage to the source's next language; the change reaches
	// LocalizeSwitchObject, which shows that language's object, and TextLoc's text is GeTerm's.
	[Fact]
	public void SwitchLanguageKeyCyclesTheLanguage()
	{
		try
		{
			Restart(TempPrefsFile());
			SwitchLanguage oSwitch = new GameObject("Switch").AddComponent<SwitchLanguage>();
			oSwitch.oKeycodeSwitchLang = KeyCode.F9;
			GameObject oSwitchRoot = new GameObject("Flags");
			oSwitchRoot.SetActive(false);
			LocalizeSwitchObject oSwitchObject = oSwitchRoot.AddComponent<LocalizeSwitchObject>();
			oSwitchObject.m_oGameObjectLangage = new GameObject[5];
			for (int i = 0; i < 5; ++i)
				oSwitchObject.m_oGameObjectLangage[i] = new GameObject("Flag" + i);
			oSwitchRoot.SetActive(true);
			Assert.True(oSwitchObject.m_oGameObjectLangage[0].activeSelf);

			EngineHost.PressKey(KeyCode.F9);
			EngineHost.Frame();
			Assert.Equal("French (France)", LocalizationManager.CurrentLanguage);
			Assert.Equal(1, LocalizationManager.m_iCurrentLanguageIndexIfOneSource);
			Assert.False(oSwitchObject.m_oGameObjectLangage[0].activeSelf);
			Assert.True(oSwitchObject.m_oGameObjectLangage[1].activeSelf);

			GameObject oLabel = new GameObject("Label");
			oLabel.SetActive(false);
			TextMeshProUGUI oText = oLabel.AddComponent<TextMeshProUGUI>();
			oLabel.AddComponent<TextLoc>().m_oLocalizeEnum = LocalizeEnum.WALL;
			oLabel.SetActive(true);
			Assert.Equal("WALL", oText.text);
			Assert.Empty(EngineHost.Errors);
		}
		finally
		{
			Restart(null);
		}
	}
}
