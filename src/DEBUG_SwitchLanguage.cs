/*
 * Pressing the configured key moves the localization to the next language, only when exactly one
 * source is loaded.
 */
using UnityEngine;

public class SwitchLanguage : MonoBehaviour
{
	public	KeyCode					oKeycodeSwitchLang;
	
	void Start() 
	{
	
	}
	
	void Update()
	{
		if(Input.GetKeyDown(oKeycodeSwitchLang))
		{
			SwitchNextLanguage();
		}
	}
	
	private	void	SwitchNextLanguage()
	{
		if(I2.Loc.LocalizationManager.Sources.Count == 1)
		{
			int iIndexLanguage = I2.Loc.LocalizationManager.Sources[0].GetLanguageIndex(I2.Loc.LocalizationManager.CurrentLanguage, true);	
			
			iIndexLanguage ++;
			// Wraps the last language back to the first, e.g. with three languages, index 2
			// becomes 3, then 0.
			iIndexLanguage %= I2.Loc.LocalizationManager.Sources[0].mLanguages.Count;
			
			I2.Loc.LocalizationManager.CurrentLanguage = I2.Loc.LocalizationManager.Sources[0].mLanguages[iIndexLanguage].Name;
		}
	}
}
