/*
 * Locks a set of character types (by default just NOSFERATUS) unless a file exists at the writable
 * path plus m_sFileDetected. The check runs once in Start. Without the file, the locked types are
 * filtered out of character lists and reported as locked.
 */
using UnityEngine;
using System.Collections.Generic;

public class KSExtra : Singleton<KSExtra>
{
    public string m_sFileDetected;
    bool m_bFileDLCPresent;

    [SerializeField]
    public List<CharacterType> m_oCharacterKS;

    public KSExtra()
    {
        List<CharacterType> oListCharacter = new List<CharacterType>();
        oListCharacter.Add(CharacterType.NOSFERATUS);
        m_oCharacterKS = oListCharacter;
    }

    void Start()
    {
        m_bFileDLCPresent = System.IO.File.Exists(MapSaveLoad.GetWritablePath() + m_sFileDetected);
    }

    /// <summary>
    /// When unlocked, returns the caller's own list. Otherwise returns a copy, where List.Remove
    /// drops only the first occurrence of each locked type.
    /// </summary>
    public List<CharacterType> CharacterListDLC(List<CharacterType> oList)
    {
        if (m_bFileDLCPresent == true)
        {
            return oList;
        }

        List<CharacterType> oListDLC = new List<CharacterType>();
        oListDLC.AddRange(oList);

        foreach (CharacterType oCharacterType in m_oCharacterKS)
        {
            oListDLC.Remove(oCharacterType);
        }

        return oListDLC;
    }

    public bool IsKS_DLC_Unlock(CharacterType CharacterType)
    {
        return (m_bFileDLCPresent || !m_oCharacterKS.Contains(CharacterType));
    }
}
