// Stand-in for I2 Localization's LanguageSource and LanguageData (I2.Loc): the languages of a
// source in their order, and its terms with one text per language. Filled from JSON
// ({ "mLanguages": [ { "Name": ... } ], "mTerms": [ { "Term": ..., "Languages": [ ... ] } ] }).
using System.Collections.Generic;
using Newtonsoft.Json;

namespace I2.Loc
{
	public class LanguageData
	{
		public string Name;
	}

	public class TermData
	{
		public string Term;
		public string[] Languages = new string[0];
	}

	public class LanguageSource
	{
		public List<LanguageData> mLanguages = new List<LanguageData>();
		public List<TermData> mTerms = new List<TermData>();

		private Dictionary<string, TermData> m_oTermByName;

		public static LanguageSource FromJson(string sJson)
		{
			LanguageSource oSource = new LanguageSource();
			JsonConvert.PopulateObject(sJson, oSource);
			return oSource;
		}

		// With AllowDiscartingRegion, "French" also finds "French (France)" and the reverse.
		public int GetLanguageIndex(string language, bool AllowDiscartingRegion = true)
		{
			for (int i = 0; i < mLanguages.Count; ++i)
				if (mLanguages[i].Name == language)
					return i;

			if (AllowDiscartingRegion && language != null)
			{
				string sLanguage = WithoutRegion(language);
				for (int i = 0; i < mLanguages.Count; ++i)
					if (WithoutRegion(mLanguages[i].Name) == sLanguage)
						return i;
			}
			return -1;
		}

		// The term's text in the language at iLanguageIndex; null when the source lacks it.
		public string GetTranslation(string sTerm, int iLanguageIndex)
		{
			if (iLanguageIndex < 0)
				return null;
			if (m_oTermByName == null || m_oTermByName.Count != mTerms.Count)
			{
				m_oTermByName = new Dictionary<string, TermData>();
				foreach (TermData oTerm in mTerms)
					m_oTermByName[oTerm.Term] = oTerm;
			}
			TermData oData;
			if (sTerm == null || !m_oTermByName.TryGetValue(sTerm, out oData) || iLanguageIndex >= oData.Languages.Length)
				return null;
			return oData.Languages[iLanguageIndex];
		}

		private static string WithoutRegion(string sLanguage)
		{
			int iIndex = sLanguage.IndexOf('(');
			return (iIndex < 0 ? sLanguage : sLanguage.Substring(0, iIndex)).Trim();
		}
	}
}
