using System;
using System.IO;
using System.Reflection;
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

	// The options panel as far as its language buttons go: the message box they open (texts,
	// buttons, pictures, count-down) and the panel that shows it. Built inactive: no OnEnable.
	static OptionMenu BuildOptionMenu()
	{
		GameObject oBox = new GameObject("MessageBox");
		oBox.SetActive(false);
		oBox.AddComponent<RectTransform>();
		MessageBox oMessageBox = oBox.AddComponent<MessageBox>();
		oMessageBox.m_oTextTitle = NewChild<TextMeshProUGUI>(oBox);
		oMessageBox.m_oTextDescription = NewChild<TextMeshProUGUI>(oBox);
		oMessageBox.m_oCountDown = NewChild<TextMeshProUGUI>(oBox);
		oMessageBox.m_oImageIllustre1 = NewChild<UnityEngine.UI.Image>(oBox);
		oMessageBox.m_oImageIllustre2 = NewChild<UnityEngine.UI.Image>(oBox);
		oMessageBox.m_oOkButton = oMessageBox.m_oNextButton = oMessageBox.m_oBackButton = oMessageBox.m_oCancelButton = new GameObject("Button");
		oMessageBox.m_oYesButton = oMessageBox.m_oNoButton = oMessageBox.m_oArchiveButton = oMessageBox.m_oCloseButton = oMessageBox.m_oOkButton;
		oMessageBox.m_oBackground = new GameObject("Background");
		oBox.SetActive(true);

		GameObject oMenu = new GameObject("OptionMenu");
		oMenu.SetActive(false);
		OptionMenu oOptionMenu = oMenu.AddComponent<OptionMenu>();
		oOptionMenu.m_oMessageBoxPanel = oMenu.AddComponent<InGamePanel>();
		oOptionMenu.m_oMessageBoxPanel.m_oPanelDisplayRoot = oBox;
		oOptionMenu.m_oMessageBox = oMessageBox;
		return oOptionMenu;
	}

	static T NewChild<T>(GameObject oParent) where T : Component
	{
		GameObject oChild = new GameObject(typeof(T).Name);
		oChild.transform.SetParent(oParent.transform, false);
		return oChild.AddComponent<T>();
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
			OptionMenu oOptionMenu = BuildOptionMenu();
			typeof(OptionMenu).GetMethod("SwitchFr", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(oOptionMenu, null);
			Assert.Equal("SETTING_RESTART_LANGUAGE_SWITCH", oOptionMenu.m_oMessageBox.m_oTextDescription.text);
			Assert.Equal("English", LocalizationManager.CurrentLanguage);	// it takes effect at the next start

			Restart(sPrefsFile);
			Assert.Equal("French (France)", LocalizationManager.CurrentLanguage);
			Assert.Equal(1, LocalizationManager.m_iCurrentLanguageIndexIfOneSource);
			Assert.Equal(5, oWall.Length);
			oWall[1] = "Mur";	// the source holds no translations: give the French column one
			Assert.Equal("Mur", ScriptLocalization.WALL);
			Assert.Equal("Mur", ScriptLocalization.GeTerm(LocalizeEnum.WALL));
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
			UnityEngine.Object.DestroyImmediate(oSwitchRoot);	// leaves LocalizeSwitchObject's static list empty
		}
		finally
		{
			Restart(null);
		}
	}
}
