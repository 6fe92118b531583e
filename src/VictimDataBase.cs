/*
 * Maps each listed character type to exactly one VictimCategory, built once by the private
 * constructor and reached through Instance. Using a character's category as the key into
 * VictimCatDataBase yields its price and scared level, and the same category can be tested against
 * the flag sets in trap rows. All nineteen entries use one of the seven categories that
 * VictimCatDataBase defines, so that second lookup finds a row for each of them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class VictimDataRow{
    public VictimDataRow(VictimCategory VictimCat)
    {
        _VictimCat = VictimCat;
    }
    public VictimCategory _VictimCat;
}

public class VictimDataBase
{
    public static EnumComparer<CharacterType> comparerCharacterType = new EnumComparer<CharacterType>();

    /// <summary>
    /// Several characters share a category, for example the survivors under GEEK. Monster types
    /// such as SKELETON have no entry. A duplicate key would make Add throw during static
    /// initialization.
    /// </summary>
    private VictimDataBase()
    {
        Rows.Add(CharacterType.FIRST_VICTIM, new VictimDataRow(
            VictimCategory.GEEK
            ));
        Rows.Add(CharacterType.BIMBO_1, new VictimDataRow(
            VictimCategory.SPORT
            ));
        Rows.Add(CharacterType.BIMBO_2, new VictimDataRow(
             VictimCategory.SPORT
             ));
        Rows.Add(CharacterType.SURVIVOR_DAVID, new VictimDataRow(
             VictimCategory.GEEK
             ));
        Rows.Add(CharacterType.SURVIVOR_DIANNE, new VictimDataRow(
             VictimCategory.GEEK
             ));
        Rows.Add(CharacterType.SURVIVOR_LEAD, new VictimDataRow(
             VictimCategory.GEEK
             ));
        Rows.Add(CharacterType.SURVIVOR_LIZ, new VictimDataRow(
             VictimCategory.GEEK
             ));
        Rows.Add(CharacterType.SURVIVOR_ED, new VictimDataRow(
             VictimCategory.GEEK
             ));
        Rows.Add(CharacterType.JOKE1, new VictimDataRow(
             VictimCategory.SPORT
             ));
        Rows.Add(CharacterType.MASCOT, new VictimDataRow(
             VictimCategory.GEEK
             ));
        Rows.Add(CharacterType.POTHEAD, new VictimDataRow(
             VictimCategory.GEEK
             ));
        Rows.Add(CharacterType.BANKER, new VictimDataRow(
             VictimCategory.BANKER
             ));
        Rows.Add(CharacterType.VICTIM_BASIC, new VictimDataRow(
             VictimCategory.GENERIC
             ));
        Rows.Add(CharacterType.DENTIST, new VictimDataRow(
             VictimCategory.DENTIST
             ));
        Rows.Add(CharacterType.TOURIST, new VictimDataRow(
             VictimCategory.TOURIST
             )); 
        Rows.Add(CharacterType.DOG, new VictimDataRow(
             VictimCategory.DOG
             ));
        // The three family and starving entries below all map to GENERIC.
        Rows.Add(CharacterType.VICTTM_FAMILLY_ADULT, new VictimDataRow(
            VictimCategory.GENERIC
            ));
        Rows.Add(CharacterType.VICTTM_FAMILLY_KID, new VictimDataRow(
            VictimCategory.GENERIC
            ));
        Rows.Add(CharacterType.VICTTM_STARVING, new VictimDataRow(
            VictimCategory.GENERIC
            ));
    }
    /// <summary>
    /// Indexing with a character type not listed above throws KeyNotFoundException; TryGetValue
    /// returns false instead.
    /// </summary>
    public Dictionary<CharacterType, VictimDataRow> Rows = new Dictionary<CharacterType, VictimDataRow>(comparerCharacterType);
    public static VictimDataBase Instance = new VictimDataBase();


}
