// Stand-in for I2 Localization's LocalizationManager (I2.Loc), as this game's modified copy of the
// library exposes it: the sources, the current language (read at start from PlayerPrefs
// "I2 Language"), the game's patched m_iCurrentLanguageIndexIfOneSource kept in step with it, term
// lookup and the event raised on a language change. The one source is read from the "I2Languages"
// resource (src/Resources/I2Languages.json) through Resources.Load.
using System.Collections.Generic;
using UnityEngine;

namespace I2.Loc
{
	public delegate void OnLocalizeCallback();

	public static class LocalizationManager
	{
		public const string PREFS_KEY_LANGUAGE = "I2 Language";
		public const string SOURCE_RESOURCE = "I2Languages";

		public static List<LanguageSource> Sources = new List<LanguageSource>();

		// Index of the current language in the one source; every ScriptLocalization text reads it.
		public static int m_iCurrentLanguageIndexIfOneSource;

		public static event OnLocalizeCallback OnLocalizeEvent;

		private static string m_sCurrentLanguage;

		public static string CurrentLanguage
		{
			get
			{
				InitializeIfNeeded();
				return m_sCurrentLanguage;
			}
			set
			{
				InitializeIfNeeded();
				int iIndex = GetLanguageIndex(value);
				if (iIndex < 0 || Sources[0].mLanguages[iIndex].Name == m_sCurrentLanguage)
					return;
				SetLanguage(iIndex);
				if (OnLocalizeEvent != null)
					OnLocalizeEvent();
			}
		}

		// Reads the source when none is loaded (at start, or after Sources was emptied), then picks
		// the stored language, or the source's first one when none is stored or it is not in the source.
		public static void InitializeIfNeeded()
		{
			if (Sources.Count > 0)
				return;

			TextAsset oAsset = Resources.Load<TextAsset>(SOURCE_RESOURCE);
			if (oAsset == null)
			{
				Debug.LogError("I2 Localization: no '" + SOURCE_RESOURCE + "' resource");
				return;
			}
			Sources.Add(LanguageSource.FromJson(oAsset.text));

			int iIndex = GetLanguageIndex(PlayerPrefs.GetString(PREFS_KEY_LANGUAGE, string.Empty));
			SetLanguage(iIndex < 0 ? 0 : iIndex);
		}

		// A term the source lacks reads as its own name. FixForRTL only changes right-to-left
		// languages, and the source has none.
		public static string GetTermTranslation(string Term, bool FixForRTL = true)
		{
			InitializeIfNeeded();
			for (int i = 0; i < Sources.Count; ++i)
			{
				string sTranslation = Sources[i].GetTranslation(Term, Sources[i].GetLanguageIndex(m_sCurrentLanguage, true));
				if (sTranslation != null)
					return sTranslation;
			}
			return Term;
		}

		private static int GetLanguageIndex(string sLanguage)
		{
			if (Sources.Count == 0 || string.IsNullOrEmpty(sLanguage))
				return -1;
			return Sources[0].GetLanguageIndex(sLanguage, true);
		}

		private static void SetLanguage(int iIndex)
		{
			if (Sources[0].mLanguages.Count == 0)
				return;
			m_sCurrentLanguage = Sources[0].mLanguages[iIndex].Name;
			m_iCurrentLanguageIndexIfOneSource = iIndex;
		}
	}
}
