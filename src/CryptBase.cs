/*
 * Holds the single crypt configuration row in GRYPT_CONFIG, set by the constructor. That
 * constructor is public, unlike the other tables' constructors, so calling new CryptBase() makes
 * further independent configs.
 */
using UnityEngine;
using System.Collections.Generic;

public class CryptBase
{
    #region Constructor
    public static CryptBase Instance = new CryptBase();

    public CryptRow GRYPT_CONFIG;
    public CryptBase()
    {
        GRYPT_CONFIG = new CryptRow(new List<CharacterType> {CharacterType.FIRST_MONSTER_ID ,CharacterType.MUMMY, CharacterType.SKELETON,CharacterType.PSYCHOPATH}, 
            100f, 
            0.5f, 
            500, 
            0.5f, 
            1f, 
            new List<float>{200f, 1000f, 5000f }, 
            0.3f, 
            new List<float>{ 0f, 0.2f, 0.4f },
            new List<int> { 0, 2, 6, },
            new List<int> { 0, 4, 10, },
            new List<int> { 2, 3, 4, });

    }
    #endregion
}
