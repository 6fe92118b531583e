/*
 * Holds a fixed table of settings per BodyPartType. BodyDataRow bundles a list of int-array loot
 * entries with a float duration, and BodyDataBase builds the rows in its private constructor and
 * exposes them through the shared Instance. Explicit rows come first for animal, human and monster
 * heads and bodies. A final loop then fills every remaining BodyPartType with an empty default
 * row, so after construction each enum value has an entry. CharacterDataRow._HeadType and
 * _BodyType hold values of the same enum.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Marked Serializable, so serializers that honor the attribute include both public fields. Both
/// fields stay writable after construction.
/// </summary>
[Serializable]
public class BodyDataRow
{
    public float _DurationBeforeGoBad;
    /// <summary>
    /// Each entry is an int array, and every array in the table below has two elements. The second
    /// element comes from a small repeated set (10, 11, 12, 13, 49, 84, 85), while the first
    /// varies.
    /// </summary>
    public List<int[]> _Loot = new List<int[]>();

    public BodyDataRow(List<int[]> Loot, float DurationBeforeGoBad)
    {

        // Stores the caller's list itself, not a copy, in place of the empty list from the field
        // initializer. Later changes to that list show up in this row, and a null argument leaves
        // _Loot null.
        _Loot = Loot;
        _DurationBeforeGoBad = DurationBeforeGoBad;
    }

}




/// <summary>
/// Singleton table keyed by BodyPartType. The constructor is private, so Instance is the only
/// object of this class.
/// </summary>
public class BodyDataBase
{
    public static BodyDataBase Instance = new BodyDataBase();

    public static EnumComparer<BodyPartType> comparerBodyPartType = new EnumComparer<BodyPartType>();
    public Dictionary<BodyPartType, BodyDataRow> Rows = new Dictionary<BodyPartType, BodyDataRow>(comparerBodyPartType);

    private BodyDataBase()
    {
        // Plain heads and bodies carry two or three loot pairs. Animal parts use a duration of 15,
        // human bodies 20 and human heads 10.
        Rows.Add(
            BodyPartType.HEAD_DOG,
            new BodyDataRow(
                new List<int[]>() { new int[] { 12, 13 }, new int[] { 5, 10 } },
                15
                )
            );

        Rows.Add(
            BodyPartType.BODY_DOG,
            new BodyDataRow(
                new List<int[]>() { new int[] { 10, 10 }, new int[] { 10, 12 }, new int[] { 10, 11 } },
                15
                )
            );

        Rows.Add(
            BodyPartType.HEAD_WOLF,
            new BodyDataRow(
                new List<int[]>() { new int[] { 10, 13 }, new int[] { 5, 10 } },
                15
                )
            );

        Rows.Add(
            BodyPartType.BODY_WOLF,
            new BodyDataRow(
                new List<int[]>() { new int[] { 12, 10 }, new int[] { 10, 12 }, new int[] { 10, 11 } },
                15
                )
            );


        Rows.Add(
            BodyPartType.HEAD_RABBIT,
            new BodyDataRow(
                new List<int[]>() { new int[] { 15, 13 }, new int[] { 5, 10 } },
                15
                )
            );

        Rows.Add(
            BodyPartType.BODY_RABBIT,
            new BodyDataRow(
                new List<int[]>() { new int[] { 10, 10 }, new int[] { 10, 12 }, new int[] { 10, 11 } },
                15
                )
            );

        // Each nuclear part holds a single loot pair and a longer duration of 40.
        Rows.Add(
            BodyPartType.BODY_NUCLEAR_RABBIT,
            new BodyDataRow(
                new List<int[]>() { new int[] { 1, 84 } },
                40
                )
            );

        Rows.Add(
            BodyPartType.HEAD_NUCLEAR_RABBIT,
            new BodyDataRow(
                new List<int[]>() { new int[] { 5, 85 } },
                40
                )
            );

        Rows.Add(
            BodyPartType.BODY_NUCLEAR_WOLF,
            new BodyDataRow(
                new List<int[]>() { new int[] { 2, 84 } },
                40
                )
            );

        Rows.Add(
            BodyPartType.HEAD_NUCLEAR_WOLF,
            new BodyDataRow(
                new List<int[]>() { new int[] { 3, 85 } },
                40
                )
            );


        Rows.Add(
            BodyPartType.BODY_MAN,
            new BodyDataRow(
                new List<int[]>() { new int[] { 5, 13 }, new int[] { 3, 10 } },
                20
                )
            );

        Rows.Add(
            BodyPartType.BODY_WOMAN,
            new BodyDataRow(
                new List<int[]>() { new int[] { 5, 10 }, new int[] { 2, 12 }, new int[] { 10, 11 } },
                20
                )
            );

        Rows.Add(
            BodyPartType.HEAD_MAN,
            new BodyDataRow(
                new List<int[]>() { new int[] { 5, 13 }, new int[] { 3, 10 } },
                10
                )
            );

        Rows.Add(
            BodyPartType.HEAD_WOMAN,
            new BodyDataRow(
                new List<int[]>() { new int[] { 5, 10 }, new int[] { 2, 12 }, new int[] { 8, 11 } },
                10
                )
            );

        Rows.Add(
            BodyPartType.HEAD_MONSTER_1,
            new BodyDataRow(
                new List<int[]>() { new int[] { 3, 13 }, new int[] { 1, 10 } },
                20
                )
            );

        Rows.Add(
            BodyPartType.BODY_MONSTER_1,
            new BodyDataRow(
                new List<int[]>() { new int[] { 3, 10 }, new int[] { 1, 12 }, new int[] { 2, 11 } },
                20
                )
            );

        // Tree and tyre monsters use 1000. The tyre rows pass an empty loot list, so they match
        // the default rows in loot but not in duration.
        Rows.Add(
            BodyPartType.HEAD_TREE_MONSTER,
            new BodyDataRow(
                new List<int[]>() { new int[] { 200, 49 } },
                1000
                )
            );

        Rows.Add(
            BodyPartType.BODY_TREE_MONSTER,
            new BodyDataRow(
                new List<int[]>() { new int[] { 400, 49 } },
                1000
                )
            );

        Rows.Add(
            BodyPartType.HEAD_TYRE_MONSTER,
            new BodyDataRow(
                new List<int[]>() { },
                1000
                )
            );

        Rows.Add(
            BodyPartType.BODY_TYRE_MONSTER,
            new BodyDataRow(
                new List<int[]>() { },
                1000
                )
            );

        Rows.Add(
            BodyPartType.BODY_MONSTER_2,
            new BodyDataRow(
                new List<int[]>() { new int[] { 3, 13 }, new int[] { 4, 10 } },
                15
                )
            );

        Rows.Add(
            BodyPartType.HEAD_MONSTER_2,
            new BodyDataRow(
                new List<int[]>() { new int[] { 5, 10 }, new int[] { 1, 12 }, new int[] { 3, 11 } },
                15
                )
            );


        Rows.Add(
            BodyPartType.BODY_MONSTER_3,
            new BodyDataRow(
                new List<int[]>() { new int[] { 3, 13 }, new int[] { 3, 10 } },
                15
                )
            );

        Rows.Add(
            BodyPartType.HEAD_MONSTER_3,
            new BodyDataRow(
                new List<int[]>() { new int[] { 5, 10 }, new int[] { 2, 12 }, new int[] { 5, 11 } },
                15
                )
            );

        Rows.Add(
            BodyPartType.BODY_MONSTER_4,
            new BodyDataRow(
                new List<int[]>() { new int[] { 5, 13 }, new int[] { 3, 10 } },
                15
                )
            );

        Rows.Add(
            BodyPartType.HEAD_MONSTER_4,
            new BodyDataRow(
                new List<int[]>() { new int[] { 5, 10 }, new int[] { 2, 12 }, new int[] { 7, 11 } },
                15
                )
            );

        // The body types the characters' table gives (CharacterDataBase: GEEK, SPORT, BASIC,
        // UNDEAD, the spiders...) and the rotten parts have no row above: theirs stay at the
        // defaults (no loot, no time before going bad).
        foreach (BodyPartType eType in Enum.GetValues(typeof(BodyPartType)))
        {
            // This loop must run after every explicit Add, because Dictionary.Add throws on a
            // repeated key; filling the defaults first would make the first explicit Add throw.
            // ContainsKey also stops enum values that share a number from being added twice. For
            // example, a part with no row above gets an empty loot list and 0f, so indexing Rows
            // with it never throws KeyNotFoundException.
            if (!Rows.ContainsKey(eType)) Rows.Add(eType, new BodyDataRow(new List<int[]>(), 0f));
        }
    }
}
