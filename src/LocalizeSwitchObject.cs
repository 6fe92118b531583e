/*
 * Shows one object per language. Every instance joins a static list in Awake, and the first one
 * hooks a single static handler to I2's localization event that refreshes them all. A refresh
 * hides every listed object and then activates the one at the current language's index in the sole
 * localization source. The handler is unhooked when the last instance is destroyed. OnEnable also
 * refreshes, so objects enabled after a language change still match.
 */
using System.Collections.Generic;
using UnityEngine;

public class LocalizeSwitchObject : MonoBehaviour
{
    public GameObject[] m_oGameObjectLangage;
    static private List<LocalizeSwitchObject> m_oLocalizeSwitchObjectList = new List<LocalizeSwitchObject>();
    public static bool m_sRegisterLocalize = false;

    static public void OnLocalizeAll()
	{
		foreach(LocalizeSwitchObject oLocalizeMatComp in m_oLocalizeSwitchObjectList)
		{
			oLocalizeMatComp.OnLocalize();
		}
	}

    private void OnLocalize()
    {
        // Called by LocalizationMgr when language was just changed
        // Or when asset is initialized
        if(I2.Loc.LocalizationManager.Sources.Count == 1)
        {
            // A count mismatch only logs an error; the switch still goes ahead.
            if(I2.Loc.LocalizationManager.Sources[0].mLanguages.Count != m_oGameObjectLangage.Length)
            {
                Debug.LogError("Not Enough Game Object to switch For the language "+ I2.Loc.LocalizationManager.CurrentLanguage);
            }

            for(int i = 0; i < m_oGameObjectLangage.Length; ++i)
            {
                m_oGameObjectLangage[i].SetActive(false);
            }
            
            // The index is used directly, so the array order must match the source's language
            // order.
            int iCurrentLanguageIndex = I2.Loc.LocalizationManager.Sources[0].GetLanguageIndex( I2.Loc.LocalizationManager.CurrentLanguage, true );

            m_oGameObjectLangage[iCurrentLanguageIndex].SetActive(true);
        }
    }

	void Awake()
	{
		m_oLocalizeSwitchObjectList.Add(this);
		// The static flag keeps the event from being subscribed once per instance.
		if(!m_sRegisterLocalize)
		{
			I2.Loc.LocalizationManager.OnLocalizeEvent += OnLocalizeAll;
			m_sRegisterLocalize = true;
		}
	}

    private void OnEnable()
    {
		OnLocalize();
    }

	void OnDestroy()
	{
		m_oLocalizeSwitchObjectList.Remove(this);
		if( m_sRegisterLocalize && m_oLocalizeSwitchObjectList.Count == 0)
		{
			I2.Loc.LocalizationManager.OnLocalizeEvent -= OnLocalizeAll;
			m_sRegisterLocalize = false;
		}
	}
}
