/*
 * Maps each difficulty level to its DifficultyRow of modifiers, filled once behind the static
 * Instance.
 */
using UnityEngine;
using System.Collections.Generic;

public class DifficultyBase 
{
    #region Constructor
    public static DifficultyBase Instance = new DifficultyBase();
    public static EnumComparer<DifficultyLevel> comparerDifficultyLevel = new EnumComparer<DifficultyLevel>();

    public Dictionary<DifficultyLevel, DifficultyRow> Rows = new Dictionary<DifficultyLevel, DifficultyRow>(comparerDifficultyLevel);
    private DifficultyBase()
    {
        Rows.Add(DifficultyLevel.NORMAL, new DifficultyRow(10, -0.2f, 0.2f, 0.2f, 0.3f));
        // HARD holds zero in every field. NORMAL and VERY_HARD move the first four values in
        // opposite directions, such as loyalty 10 against -5.
        Rows.Add(DifficultyLevel.HARD, new DifficultyRow(0, 0f, 0f, 0f, 0f));
        Rows.Add(DifficultyLevel.VERY_HARD, new DifficultyRow(-5, 0.2f, -0.3f, -0.2f, 0f));
    }
    #endregion
}
