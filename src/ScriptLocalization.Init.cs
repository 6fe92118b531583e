using System.Collections.Generic;
using System.Reflection;

/// <summary>
/// The part of ScriptLocalization that fills its tables. Each term is a LocalizeEnum name; its
/// ...OnLanguage array gets the term's text in every language of I2's source, in the source's
/// order, so the index m_iCurrentLanguageIndexIfOneSource picks the column for every text.
/// </summary>
public static partial class ScriptLocalization
{
	// ---------------------------------------------------------------------------------------
	// Static readonly fields may only be set here, while the type is being initialised.
	static ScriptLocalization()
	{
		I2.Loc.LocalizationManager.InitializeIfNeeded();
		I2.Loc.LanguageSource oSource = I2.Loc.LocalizationManager.Sources[0];
		int iNbLanguage = oSource.mLanguages.Count;

		oComparerLocalizeEnum = new EnumComparer<LocalizeEnum>();
		Localisation = new Dictionary<LocalizeEnum, string[]>(oComparerLocalizeEnum);

		foreach (LocalizeEnum eTerm in System.Enum.GetValues(typeof(LocalizeEnum)))
		{
			// NO_TEXT names no term: it stays out, so GeTerm gives it no text.
			if (eTerm == LocalizeEnum.NO_TEXT)
				continue;

			string sTerm = eTerm.ToString();
			string[] oTextOnLanguage = new string[iNbLanguage];
			for (int i = 0; i < iNbLanguage; ++i)
			{
				// A term the source lacks reads as its own name.
				oTextOnLanguage[i] = oSource.GetTranslation(sTerm, i) ?? sTerm;
			}
			Localisation[eTerm] = oTextOnLanguage;

			FieldInfo oField = typeof(ScriptLocalization).GetField(sTerm + "OnLanguage", BindingFlags.NonPublic | BindingFlags.Static);
			if (oField != null)
			{
				oField.SetValue(null, oTextOnLanguage);
			}
		}
	}
}
