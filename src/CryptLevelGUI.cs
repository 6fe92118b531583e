/*
 * Shows the crypt level in a localized label, replacing "[LEVEL]" with the level as a number or
 * Roman numeral. The label refreshes whenever the crypt manager reports a level change.
 */
using System;
using UnityEngine;
using TMPro;

[AddComponentMenu("KOTH/Crypt/CryptLevelGUI")]
public class CryptLevelGUI : MonoBehaviour
{
    public TMPro.TextMeshProUGUI    m_oLabel;
    public LocalizeEnum             m_eTextEnum;
    public bool                     m_bRoman;
    public int                      m_iAddToLevel;
    
    void OnEnable()
    {
        RefreshLevel();
        // If the manager does not exist yet, the subscription waits for the first update.
        if(CryptManager.m_sInstance != null)
            CryptManager.m_sInstance.m_oCrytLevelChange += RefreshLevel;
        else
            FirstUpdate.m_oOnFirstUpdate += OnFirstUpdate;
    }

    void OnFirstUpdate()
    {
        FirstUpdate.m_oOnFirstUpdate -= OnFirstUpdate;
        CryptManager.m_sInstance.m_oCrytLevelChange += RefreshLevel;
    }

    void OnDisable()
    {
        if (CryptManager.m_sInstance != null)
            CryptManager.m_sInstance.m_oCrytLevelChange -= RefreshLevel;
        FirstUpdate.m_oOnFirstUpdate -= OnFirstUpdate;
    }

    void RefreshLevel()
    {
        string szText = null;
        if(CryptManager.m_sInstance != null)
        {
            if(m_bRoman)
            {
                // The value shown is the zero-based level plus one plus the offset: level 2 with
                // m_iAddToLevel 1 shows 4, or IV.
                szText = ToolExt.ToRomanNumeral(CryptManager.m_sInstance.m_iCryptLevel + 1 + m_iAddToLevel);
            }
            else
            {
                szText = (CryptManager.m_sInstance.m_iCryptLevel + 1 + m_iAddToLevel).ToString();
            }
        }

        m_oLabel.text = ScriptLocalization.GeTerm(m_eTextEnum).Replace("[LEVEL]", szText);
    }
}
