/*
 * Gives each of seven single victim categories a price and a scared level. They are stored in a
 * dictionary built once by the private constructor and reached through Instance. All seven share a
 * scared level of 20, and prices run from 20 for DOG to 1000 for BANKER and DENTIST.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class VictimCatDataRow
{
    public VictimCatDataRow(int CatPrice, int ScaredLevel)
    {
        _CatPrice = CatPrice;
        _ScaredLevel = ScaredLevel;
    }
    public int _CatPrice;
    public int _ScaredLevel;
}

public class VictimCatDataBase
{
    public static EnumComparer<VictimCategory> comparerVictimCategory = new EnumComparer<VictimCategory>();

    private VictimCatDataBase()
    {
        Rows.Add(VictimCategory.GEEK, new VictimCatDataRow(
            500,
            20
            ));
        Rows.Add(VictimCategory.SPORT, new VictimCatDataRow(
            500,
            20
            ));
        Rows.Add(VictimCategory.BANKER, new VictimCatDataRow(
            1000,
            20
            ));
        Rows.Add(VictimCategory.GENERIC, new VictimCatDataRow(
            400,
            20
            ));
        Rows.Add(VictimCategory.DOG, new VictimCatDataRow(
            20,
            20
            ));
        Rows.Add(VictimCategory.TOURIST, new VictimCatDataRow(
            400,
            20
            ));
        Rows.Add(VictimCategory.DENTIST, new VictimCatDataRow(
            1000,
            20
            ));
    }
    /// <summary>
    /// Only single flags are added as keys, so a combined value such as SPORT | BANKER, as used in
    /// the trap rows, has no row of its own here.
    /// </summary>
    public Dictionary<VictimCategory, VictimCatDataRow> Rows = new Dictionary<VictimCategory, VictimCatDataRow>(comparerVictimCategory);
    public static VictimCatDataBase Instance = new VictimCatDataBase();
}
