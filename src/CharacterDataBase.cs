/*
 * Builds one in-memory table that maps each CharacterType to a CharacterDataRow of fixed tuning
 * values, filled entirely by literal constructor calls. The table is created once: static
 * initialization runs the private constructor to set Instance, and callers then read Instance.Rows
 * by key. Nothing here reads files or changes rows after setup. Rows fall into runs that share a
 * shape. Civilian rows carry one loot entry and zero leading ints. The monster run ends its float
 * block with 300, and the run starting at FIRST_HUNTER_ID ends it with 200. The last four rows
 * close with three zeros.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Has no behaviour beyond setup, so every value a caller reads is one of the rows added in the
/// constructor, unless other code adds to the public Rows later.
/// </summary>
public class CharacterDataBase
{

    /// <summary>
    /// Keyed lookup table. Each CharacterType can appear only once, because Dictionary.Add throws
    /// ArgumentException on a repeated key. Reading a type with no row through the indexer throws
    /// KeyNotFoundException, so such types must be read with TryGetValue. The field is public and
    /// mutable, so entries can also be added or replaced outside this class.
    /// </summary>
    public Dictionary<CharacterType, CharacterDataRow> Rows = new Dictionary<CharacterType, CharacterDataRow>(comparerCharacterType);
    /// <summary>
    /// The constructor is private, so this initializer is the only place a CharacterDataBase is
    /// made. Any exception thrown while adding rows surfaces as a TypeInitializationException on
    /// first use of the class.
    /// </summary>
    public static CharacterDataBase Instance = new CharacterDataBase();
    public static EnumComparer<CharacterType> comparerCharacterType = new EnumComparer<CharacterType>();

    /// <summary>
    /// Adds one row per character type in a fixed order. Each row passes, in sequence: four ints,
    /// nine floats, a LootProba list, a list of int arrays, a head and a body BodyPartType, one
    /// more number (the post-body number below), an ObjectOnMapType and three closing ints. Each
    /// call builds its own list objects, so no two rows are handed the same list instance.
    /// </summary>
    private CharacterDataBase()
    {
        // Civilian run, ending with VICTTM_STARVING. Every row in it has four zero ints, six
        // leading zero floats, a ninth float of 100, NO_OBJECT and three closing zeros, and passes
        // exactly one LootProba. This first row is the only one whose int array has four entries
        // (10, 40, 2 and 127); the others have two entries or no array.
        Rows.Add(CharacterType.GEEK, new CharacterDataRow( // CIVILIAN_MALE_RICH_YELLOW_SHORT
            0, 0, 0, 0,
            0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 70.0f, 40.0f, 100.0f,
            new List<LootProba> { new LootProba(0.5f, 10, ObjectOnMapType.PROCESSOR) },
            new List<int[]> { new int[] { 10, 40, 2, 127 } },
            BodyPartType.HEAD_GEEK,
            BodyPartType.BODY_GEEK,
            100,
            ObjectOnMapType.NO_OBJECT,
            0, 0, 0));

        // BIMBO_1 and BIMBO_2 pass identical arguments. Along with GEEK, they are the civilians
        // whose seventh float is 70 rather than 60 or 40. Their loot entry uses 200 with GOLD,
        // where GEEK uses 10 with PROCESSOR.
        Rows.Add(CharacterType.BIMBO_1, new CharacterDataRow( // CIVILIAN_MALE_BIG_YELLOW_TALL
            0, 0, 0, 0,
            0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 70.0f, 40.0f, 100.0f,
            new List<LootProba> { new LootProba(0.25f, 200, ObjectOnMapType.GOLD) },
            new List<int[]> { new int[] { 10, 40 } },
            BodyPartType.HEAD_SPORT,
            BodyPartType.BODY_SPORT,
            100,
            ObjectOnMapType.NO_OBJECT,
            0, 0, 0));

        // Same values as BIMBO_1. Changing one of the two does not change the other, since each is
        // built by its own constructor call.
        Rows.Add(CharacterType.BIMBO_2, new CharacterDataRow( // CIVILIAN_MALE_RICH_RED_TALL
            0, 0, 0, 0,
            0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 70.0f, 40.0f, 100.0f,
            new List<LootProba> { new LootProba(0.25f, 200, ObjectOnMapType.GOLD) },
            new List<int[]> { new int[] { 10, 40 } },
            BodyPartType.HEAD_SPORT,
            BodyPartType.BODY_SPORT,
            100,
            ObjectOnMapType.NO_OBJECT,
            0, 0, 0));

        // This row and the SURVIVOR_DIANNE, SURVIVOR_LEAD, SURVIVOR_LIZ, SURVIVOR_ED, MASCOT and
        // POTHEAD rows pass the same arguments: 60 for the seventh float, the PROCESSOR loot
        // entry, an int array of 10 and 40, and the geek head and body. A change meant for all
        // seven has to be made in each call.
        Rows.Add(CharacterType.SURVIVOR_DAVID, new CharacterDataRow( // CIVILIAN_MALE_RICH_YELLOW_2_SHORT
            0, 0, 0, 0,
            0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 60.0f, 40.0f, 100.0f,
            new List<LootProba> { new LootProba(0.5f, 10, ObjectOnMapType.PROCESSOR) },
            new List<int[]> { new int[] { 10, 40 } },
            BodyPartType.HEAD_GEEK,
            BodyPartType.BODY_GEEK,
            100,
            ObjectOnMapType.NO_OBJECT,
            0, 0, 0));

        Rows.Add(CharacterType.SURVIVOR_DIANNE, new CharacterDataRow( // CIVILIAN_MALE_BIG_BROWN_TALL
            0, 0, 0, 0,
            0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 60.0f, 40.0f, 100.0f,
            new List<LootProba> { new LootProba(0.5f, 10, ObjectOnMapType.PROCESSOR) },
            new List<int[]> { new int[] { 10, 40 } },
            BodyPartType.HEAD_GEEK,
            BodyPartType.BODY_GEEK,
            100,
            ObjectOnMapType.NO_OBJECT,
            0, 0, 0));

        Rows.Add(CharacterType.SURVIVOR_LEAD, new CharacterDataRow( // CIVILIAN_MALE_BIG_RICH_YELLOW_TALL
            0, 0, 0, 0,
            0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 60.0f, 40.0f, 100.0f,
            new List<LootProba> { new LootProba(0.5f, 10, ObjectOnMapType.PROCESSOR) },
            new List<int[]> { new int[] { 10, 40 } },
            BodyPartType.HEAD_GEEK,
            BodyPartType.BODY_GEEK,
            100,
            ObjectOnMapType.NO_OBJECT,
            0, 0, 0));

        Rows.Add(CharacterType.SURVIVOR_LIZ, new CharacterDataRow( // CIVILIAN_MALE_GEEK_YELLOW_SHORT
            0, 0, 0, 0,
            0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 60.0f, 40.0f, 100.0f,
            new List<LootProba> { new LootProba(0.5f, 10, ObjectOnMapType.PROCESSOR) },
            new List<int[]> { new int[] { 10, 40 } },
            BodyPartType.HEAD_GEEK,
            BodyPartType.BODY_GEEK,
            100,
            ObjectOnMapType.NO_OBJECT,
            0, 0, 0));

        Rows.Add(CharacterType.SURVIVOR_ED, new CharacterDataRow( // CIVILIAN_MALE_GEEK_RED_SHORT
            0, 0, 0, 0,
            0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 60.0f, 40.0f, 100.0f,
            new List<LootProba> { new LootProba(0.5f, 10, ObjectOnMapType.PROCESSOR) },
            new List<int[]> { new int[] { 10, 40 } },
            BodyPartType.HEAD_GEEK,
            BodyPartType.BODY_GEEK,
            100,
            ObjectOnMapType.NO_OBJECT,
            0, 0, 0));

        // JOKE1 departs from the repeated survivor values only in its loot entry (0.25 with 1 and
        // FOOTBALL_HELMET) and in using the sport head and body. Its other numbers match the
        // survivor rows.
        Rows.Add(CharacterType.JOKE1, new CharacterDataRow( // CIVILIAN_MALE_FIREMAN_RED_TALL
            0, 0, 0, 0,
            0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 60.0f, 40.0f, 100.0f,
            new List<LootProba> { new LootProba(0.25f, 1, ObjectOnMapType.FOOTBALL_HELMET) },
            new List<int[]> { new int[] { 10, 40 } },
            BodyPartType.HEAD_SPORT,
            BodyPartType.BODY_SPORT,
            100,
            ObjectOnMapType.NO_OBJECT,
            0, 0, 0));

        // MASCOT and POTHEAD return to the survivor values exactly.
        Rows.Add(CharacterType.MASCOT, new CharacterDataRow( // CIVILIAN_MALE_RICH_YELLOW_NOTIE_TALL
            0, 0, 0, 0,
            0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 60.0f, 40.0f, 100.0f,
            new List<LootProba> { new LootProba(0.5f, 10, ObjectOnMapType.PROCESSOR) },
            new List<int[]> { new int[] { 10, 40 } },
            BodyPartType.HEAD_GEEK,
            BodyPartType.BODY_GEEK,
            100,
            ObjectOnMapType.NO_OBJECT,
            0, 0, 0));

        Rows.Add(CharacterType.POTHEAD, new CharacterDataRow( // WORKER_BIG_BLACK
            0, 0, 0, 0,
            0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 60.0f, 40.0f, 100.0f,
            new List<LootProba> { new LootProba(0.5f, 10, ObjectOnMapType.PROCESSOR) },
            new List<int[]> { new int[] { 10, 40 } },
            BodyPartType.HEAD_GEEK,
            BodyPartType.BODY_GEEK,
            100,
            ObjectOnMapType.NO_OBJECT,
            0, 0, 0));

        // BANKER is the one civilian whose int array begins with 100; the others start theirs with
        // 10, 15 or 40. Its loot entry carries 500 with GOLD, the largest amount among civilian
        // GOLD entries, which otherwise use 10, 50, 200 or 300.
        Rows.Add(CharacterType.BANKER, new CharacterDataRow( // CIVILIAN_FEMALE_SHY_CYAN
            0, 0, 0, 0,
            0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 60.0f, 40.0f, 100.0f,
            new List<LootProba> { new LootProba(0.25f, 500, ObjectOnMapType.GOLD) },
            new List<int[]> { new int[] { 100, 40 } },
            BodyPartType.HEAD_BASIC,
            BodyPartType.BODY_BASIC,
            100,
            ObjectOnMapType.NO_OBJECT,
            0, 0, 0));

        Rows.Add(CharacterType.VICTIM_BASIC, new CharacterDataRow( // CIVILIAN_FEMALE_SHY_GREEN
            0, 0, 0, 0,
            0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 60.0f, 40.0f, 100.0f,
            new List<LootProba> { new LootProba(0.25f, 200, ObjectOnMapType.GOLD) },
            new List<int[]> { new int[] { 10, 40 } },
            BodyPartType.HEAD_BASIC,
            BodyPartType.BODY_BASIC,
            100,
            ObjectOnMapType.NO_OBJECT,
            0, 0, 0));

        // DENTIST and TOURIST both carry 300 with GOLD. They differ only in the first entry of
        // their int array, 40 against 15.
        Rows.Add(CharacterType.DENTIST, new CharacterDataRow( // CIVILIAN_FEMALE_SHY_BLUE
            0, 0, 0, 0,
            0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 60.0f, 40.0f, 100.0f,
            new List<LootProba> { new LootProba(0.25f, 300, ObjectOnMapType.GOLD) },
            new List<int[]> { new int[] { 40, 40 } },
            BodyPartType.HEAD_BASIC,
            BodyPartType.BODY_BASIC,
            100,
            ObjectOnMapType.NO_OBJECT,
            0, 0, 0));

        Rows.Add(CharacterType.TOURIST, new CharacterDataRow( // CIVILIAN_FEMALE_SHY_VIOLET
            0, 0, 0, 0,
            0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 60.0f, 40.0f, 100.0f,
            new List<LootProba> { new LootProba(0.25f, 300, ObjectOnMapType.GOLD) },
            new List<int[]> { new int[] { 15, 40 } },
            BodyPartType.HEAD_BASIC,
            BodyPartType.BODY_BASIC,
            100,
            ObjectOnMapType.NO_OBJECT,
            0, 0, 0));

        // DOG passes an empty list of int arrays, as does VICTTM_FAMILLY_KID below. Code that
        // takes the first array from this list finds nothing to take for these two types.
        Rows.Add(CharacterType.DOG, new CharacterDataRow( // CIVILIAN_DOG_HUSKY
            0, 0, 0, 0,
            0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 60.0f, 40.0f, 100.0f,
            new List<LootProba> { new LootProba(0.25f, 50, ObjectOnMapType.GOLD) },
            new List<int[]> { },
            BodyPartType.HEAD_DOG,
            BodyPartType.BODY_DOG,
            100,
            ObjectOnMapType.NO_OBJECT,
            0, 0, 0));

        // Passes the same arguments as VICTIM_BASIC.
        Rows.Add(CharacterType.VICTTM_FAMILLY_ADULT, new CharacterDataRow( // CIVILIAN_FEMALE_SHY_BLACK
            0, 0, 0, 0,
            0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 60.0f, 40.0f, 100.0f,
            new List<LootProba> { new LootProba(0.25f, 200, ObjectOnMapType.GOLD) },
            new List<int[]> { new int[] { 10, 40 } },
            BodyPartType.HEAD_BASIC,
            BodyPartType.BODY_BASIC,
            100,
            ObjectOnMapType.NO_OBJECT,
            0, 0, 0));

        // Keeps the basic head and body, but its loot amount drops to 10 and its int-array list is
        // empty.
        Rows.Add(CharacterType.VICTTM_FAMILLY_KID, new CharacterDataRow( // CIVILIAN_FEMALE_SHY_RED
            0, 0, 0, 0,
            0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 60.0f, 40.0f, 100.0f,
            new List<LootProba> { new LootProba(0.25f, 10, ObjectOnMapType.GOLD) },
            new List<int[]> { },
            BodyPartType.HEAD_BASIC,
            BodyPartType.BODY_BASIC,
            100,
            ObjectOnMapType.NO_OBJECT,
            0, 0, 0));

        // The only civilian row with seventh and eighth floats below 60 and 40 (at 40 and 25). It
        // also uses the starving head and body parts.
        Rows.Add(CharacterType.VICTTM_STARVING, new CharacterDataRow( // CIVILIAN_MALE_DONTHAVEHOUSE_STARVING
            0, 0, 0, 0,
            0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 40.0f, 25.0f, 100.0f,
            new List<LootProba> { new LootProba(0.25f, 10, ObjectOnMapType.GOLD) },
            new List<int[]> { new int[] { 10, 40 } },
            BodyPartType.HEAD_STARVING,
            BodyPartType.BODY_STARVING,
            100,
            ObjectOnMapType.NO_OBJECT,
            0, 0, 0));

        // Monster run, through SUCCUBUS. All fifteen rows pass empty loot and int-array lists, a
        // first float of 100, a ninth float of 300, 150 as the post-body number, NO_OBJECT, and a
        // closing triple that starts with 1. The FIRST_MONSTER_ID key is stored like any other
        // key, so it has its own row, with an eighth float of 280.
        Rows.Add(CharacterType.FIRST_MONSTER_ID, new CharacterDataRow(
            0, 0, 1, 0,
            100.0f, 30.0f, 80.0f, 0.0f, 0.0f, 100.0f, 50.0f, 280.0f, 300.0f,
            new List<LootProba>(),
            new List<int[]> { },
            BodyPartType.HEAD_UNDEAD,
            BodyPartType.BODY_UNDEAD,
            150.0f,
            ObjectOnMapType.NO_OBJECT,
            1, 1, 2));

        // WEREWOLF and FRANKENSTEIN_MONSTER are the monsters whose first int is 3. PSYCHOPATH
        // starts with 1, and the rest of the run with 0.
        Rows.Add(CharacterType.WEREWOLF, new CharacterDataRow(
            3, 0, 0, 0,
            100.0f, 0.0f, 20.0f, 0.0f, 0.0f, 100.0f, 70.0f, 880.0f, 300.0f,
            new List<LootProba>(),
            new List<int[]> { },
            BodyPartType.HEAD_BASIC,
            BodyPartType.BODY_BASIC,
            150.0f,
            ObjectOnMapType.NO_OBJECT,
            1, 1, 2));

        // DRACULA and MUMMY share a seventh float of 80 and an eighth of 720. They differ in the
        // third int (3 against 1) and in the third float (10 against 0).
        Rows.Add(CharacterType.VAMPIRE_DRACULA, new CharacterDataRow(
            0, 0, 3, 0,
            100.0f, 0.0f, 10.0f, 0.0f, 0.0f, 100.0f, 80.0f, 720.0f, 300.0f,
            new List<LootProba>(),
            new List<int[]> { },
            BodyPartType.HEAD_UNDEAD,
            BodyPartType.BODY_UNDEAD,
            150.0f,
            ObjectOnMapType.NO_OBJECT,
            1, 1, 2));

        Rows.Add(CharacterType.MUMMY, new CharacterDataRow(
            0, 0, 1, 0,
            100.0f, 0.0f, 0.0f, 0.0f, 0.0f, 100.0f, 80.0f, 720.0f, 300.0f,
            new List<LootProba>(),
            new List<int[]> { },
            BodyPartType.HEAD_UNDEAD,
            BodyPartType.BODY_UNDEAD,
            150.0f,
            ObjectOnMapType.NO_OBJECT,
            1, 1, 2));

        // GAZ_MASTER, MEDUSA and PSYCHOPATH end with 1, 2, 2, and DR_FRANKENSTEIN ends with 1, 3,
        // 2; the other monsters end with 1, 1, 2 or, for TYRE, 1, 1, 1. At 90, GAZ_MASTER's second
        // float is the largest among monsters apart from TYRE's 100.
        Rows.Add(CharacterType.GAZ_MASTER, new CharacterDataRow(
            0, 0, 1, 0,
            100.0f, 90.0f, 0.0f, 0.0f, 0.0f, 100.0f, 70.0f, 720.0f, 300.0f,
            new List<LootProba>(),
            new List<int[]> { },
            BodyPartType.HEAD_BASIC,
            BodyPartType.BODY_BASIC,
            150.0f,
            ObjectOnMapType.NO_OBJECT,
            1, 2, 2));

        // Has the largest eighth float in the whole table, 2000. The next largest is
        // FIRST_HUNTER_ID at 1600.
        Rows.Add(CharacterType.FRANKENSTEIN_MONSTER, new CharacterDataRow(
            3, 0, 0, 0,
            100.0f, 0.0f, 40.0f, 0.0f, 0.0f, 100.0f, 50.0f, 2000.0f, 300.0f,
            new List<LootProba>(),
            new List<int[]> { },
            BodyPartType.HEAD_UNDEAD,
            BodyPartType.BODY_UNDEAD,
            150.0f,
            ObjectOnMapType.NO_OBJECT,
            1, 1, 2));

        Rows.Add(CharacterType.NOSFERATUS, new CharacterDataRow(
            0, 0, 0, 0,
            100.0f, 0.0f, 10.0f, 0.0f, 0.0f, 100.0f, 80.0f, 800.0f, 300.0f,
            new List<LootProba>(),
            new List<int[]> { },
            BodyPartType.HEAD_UNDEAD,
            BodyPartType.BODY_UNDEAD,
            150.0f,
            ObjectOnMapType.NO_OBJECT,
            1, 1, 2));

        Rows.Add(CharacterType.PUMPKIN_HEAD, new CharacterDataRow(
            0, 0, 0, 0,
            100.0f, 0.0f, 0.0f, 0.0f, 0.0f, 100.0f, 60.0f, 720.0f, 300.0f,
            new List<LootProba>(),
            new List<int[]> { },
            BodyPartType.HEAD_BASIC,
            BodyPartType.BODY_BASIC,
            150.0f,
            ObjectOnMapType.NO_OBJECT,
            1, 1, 2));

        // SKELETON is the only monster with nonzero values in all of its second, third and fourth
        // floats (70, 80 and 30).
        Rows.Add(CharacterType.SKELETON, new CharacterDataRow(
            0, 0, 0, 0,
            100.0f, 70.0f, 80.0f, 30.0f, 0.0f, 100.0f, 60.0f, 400.0f, 300.0f,
            new List<LootProba>(),
            new List<int[]> { },
            BodyPartType.HEAD_UNDEAD,
            BodyPartType.BODY_UNDEAD,
            150.0f,
            ObjectOnMapType.NO_OBJECT,
            1, 1, 2));

        Rows.Add(CharacterType.MEDUSA, new CharacterDataRow(
            0, 0, 0, 0,
            100.0f, 30.0f, 0.0f, 0.0f, 0.0f, 100.0f, 60.0f, 480.0f, 300.0f,
            new List<LootProba>(),
            new List<int[]> { },
            BodyPartType.HEAD_BASIC,
            BodyPartType.BODY_BASIC,
            150.0f,
            ObjectOnMapType.NO_OBJECT,
            1, 2, 2));

        Rows.Add(CharacterType.DR_FRANKENSTEIN, new CharacterDataRow(
            0, 0, 0, 3,
            100.0f, 40.0f, 0.0f, 0.0f, 0.0f, 100.0f, 60.0f, 480.0f, 300.0f,
            new List<LootProba>(),
            new List<int[]> { },
            BodyPartType.HEAD_BASIC,
            BodyPartType.BODY_BASIC,
            150.0f,
            ObjectOnMapType.NO_OBJECT,
            1, 3, 2));

        // TYRE is the only monster with a nonzero second int (2) and a nonzero fifth float (100).
        // It also has its own tyre head and body, a closing triple of 1, 1, 1, and the run's
        // highest seventh float, 90.
        Rows.Add(CharacterType.TYRE, new CharacterDataRow(
            0, 2, 1, 0,
            100.0f, 100.0f, 100.0f, 0.0f, 100.0f, 100.0f, 90.0f, 360.0f, 300.0f,
            new List<LootProba>(),
            new List<int[]> { },
            BodyPartType.HEAD_TYRE_MONSTER,
            BodyPartType.BODY_TYRE_MONSTER,
            150.0f,
            ObjectOnMapType.NO_OBJECT,
            1, 1, 1));

        // CLOWN and SUCCUBUS pass identical arguments.
        Rows.Add(CharacterType.CLOWN, new CharacterDataRow(
            0, 0, 0, 0,
            100.0f, 0.0f, 0.0f, 30.0f, 0.0f, 100.0f, 50.0f, 600.0f, 300.0f,
            new List<LootProba>(),
            new List<int[]> { },
            BodyPartType.HEAD_BASIC,
            BodyPartType.BODY_BASIC,
            150.0f,
            ObjectOnMapType.NO_OBJECT,
            1, 1, 2));

        // PSYCHOPATH is the only monster whose sixth float is 0 instead of 100. It is also one of
        // two monsters, with DR_FRANKENSTEIN, that have a nonzero fourth int.
        Rows.Add(CharacterType.PSYCHOPATH, new CharacterDataRow(
            1, 0, 0, 1,
            100.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 50.0f, 600.0f, 300.0f,
            new List<LootProba>(),
            new List<int[]> { },
            BodyPartType.HEAD_BASIC,
            BodyPartType.BODY_BASIC,
            150.0f,
            ObjectOnMapType.NO_OBJECT,
            1, 2, 2));

        Rows.Add(CharacterType.SUCCUBUS, new CharacterDataRow(
            0, 0, 0, 0,
            100.0f, 0.0f, 0.0f, 30.0f, 0.0f, 100.0f, 50.0f, 600.0f, 300.0f,
            new List<LootProba>(),
            new List<int[]> { },
            BodyPartType.HEAD_BASIC,
            BodyPartType.BODY_BASIC,
            150.0f,
            ObjectOnMapType.NO_OBJECT,
            1, 1, 2));

        // Run through GINNY: sixteen rows with empty loot lists, a ninth float of 200, 150 as the
        // post-body number and a closing triple starting 1, 0. Only the two policeman rows in this
        // run pass an int array (10 and 40). FIRST_HUNTER_ID has the run's highest first int, 20,
        // and an eighth float of 1600.
        Rows.Add(CharacterType.FIRST_HUNTER_ID, new CharacterDataRow(
            20, 0, 3, 10,
            100.0f, 10.0f, 10.0f, 0.0f, 60.0f, 100.0f, 80.0f, 1600.0f, 200.0f,
            new List<LootProba>(),
            new List<int[]> { },
            BodyPartType.HEAD_BASIC,
            BodyPartType.BODY_BASIC,
            150.0f,
            ObjectOnMapType.NO_OBJECT,
            1, 0, 0));

        // Matches FIRST_HUNTER_ID's floats except the fifth (0 against 60) and the eighth (600
        // against 1600). All four of its ints are 0.
        Rows.Add(CharacterType.HUNTER_NEED_TO_BE_RECYCLE, new CharacterDataRow(
            0, 0, 0, 0,
            100.0f, 10.0f, 10.0f, 0.0f, 0.0f, 100.0f, 80.0f, 600.0f, 200.0f,
            new List<LootProba>(),
            new List<int[]> { },
            BodyPartType.HEAD_BASIC,
            BodyPartType.BODY_BASIC,
            150.0f,
            ObjectOnMapType.NO_OBJECT,
            1, 0, 0));

        Rows.Add(CharacterType.EXORCIST_PRIEST, new CharacterDataRow(
            1, 0, 3, 4,
            100.0f, 10.0f, 0.0f, 0.0f, 0.0f, 100.0f, 80.0f, 400.0f, 200.0f,
            new List<LootProba>(),
            new List<int[]> { },
            BodyPartType.HEAD_BASIC,
            BodyPartType.BODY_BASIC,
            150.0f,
            ObjectOnMapType.NO_OBJECT,
            1, 0, 0));

        // VILLAGER_FLAME and VILLAGER, further down, share every int and float. They differ only
        // in the last closing int (0 against 1) and the object (TORCH against NO_OBJECT).
        // VILLAGER_FORK matches them in ints, but drops the fourth float to 0 and raises the
        // seventh to 40.
        Rows.Add(CharacterType.VILLAGER_FLAME, new CharacterDataRow(
            4, 0, 0, 1,
            0.0f, 0.0f, 0.0f, 30.0f, 0.0f, 10.0f, 30.0f, 160.0f, 200.0f,
            new List<LootProba>(),
            new List<int[]> { },
            BodyPartType.HEAD_BASIC,
            BodyPartType.BODY_BASIC,
            150.0f,
            ObjectOnMapType.TORCH,
            1, 0, 0));

        Rows.Add(CharacterType.VILLAGER_FORK, new CharacterDataRow(
            4, 0, 0, 1,
            0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 10.0f, 40.0f, 160.0f, 200.0f,
            new List<LootProba>(),
            new List<int[]> { },
            BodyPartType.HEAD_BASIC,
            BodyPartType.BODY_BASIC,
            150.0f,
            ObjectOnMapType.WEAPON_FORK,
            1, 0, 0));

        // The two policeman rows differ only in the first int (5 against 6) and in the object (GUN
        // against BATON).
        Rows.Add(CharacterType.POLICEMAN_GUN, new CharacterDataRow(
            5, 0, 0, 2,
            0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 40.0f, 70.0f, 280.0f, 200.0f,
            new List<LootProba>(),
            new List<int[]> { new int[] { 10, 40 } },
            BodyPartType.HEAD_BASIC,
            BodyPartType.BODY_BASIC,
            150.0f,
            ObjectOnMapType.GUN,
            1, 0, 0));

        Rows.Add(CharacterType.POLICEMAN_BATON, new CharacterDataRow(
            6, 0, 0, 2,
            0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 40.0f, 70.0f, 280.0f, 200.0f,
            new List<LootProba>(),
            new List<int[]> { new int[] { 10, 40 } },
            BodyPartType.HEAD_BASIC,
            BodyPartType.BODY_BASIC,
            150.0f,
            ObjectOnMapType.BATON,
            1, 0, 0));

        // From REDNECK to the end of the run, the closing triple is 1, 0, 1 rather than 1, 0, 0.
        // REDNECK_STRONG raises REDNECK's first two ints from 6 and 5 to 10 and 10, the sixth
        // float from 40 to 60, and the eighth from 320 to 1000.
        Rows.Add(CharacterType.REDNECK, new CharacterDataRow(
            6, 5, 0, 1,
            0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 40.0f, 70.0f, 320.0f, 200.0f,
            new List<LootProba>(),
            new List<int[]> { },
            BodyPartType.HEAD_BASIC,
            BodyPartType.BODY_BASIC,
            150.0f,
            ObjectOnMapType.NO_OBJECT,
            1, 0, 1));

        Rows.Add(CharacterType.REDNECK_STRONG, new CharacterDataRow(
            10, 10, 0, 1,
            0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 60.0f, 70.0f, 1000.0f, 200.0f,
            new List<LootProba>(),
            new List<int[]> { },
            BodyPartType.HEAD_BASIC,
            BodyPartType.BODY_BASIC,
            150.0f,
            ObjectOnMapType.NO_OBJECT,
            1, 0, 1));

        // PRIEST shares the run's largest fourth int, 10, with FIRST_HUNTER_ID while its first int
        // is 0. Its fifth float of 100 is the highest in the run.
        Rows.Add(CharacterType.PRIEST, new CharacterDataRow(
            0, 0, 0, 10,
            0.0f, 10.0f, 0.0f, 0.0f, 100.0f, 80.0f, 70.0f, 180.0f, 200.0f,
            new List<LootProba>(),
            new List<int[]> { },
            BodyPartType.HEAD_BASIC,
            BodyPartType.BODY_BASIC,
            150.0f,
            ObjectOnMapType.NO_OBJECT,
            1, 0, 1));

        Rows.Add(CharacterType.TEMPLAR, new CharacterDataRow(
            10, 5, 0, 2,
            0.0f, 0.0f, 20.0f, 10.0f, 0.0f, 60.0f, 60.0f, 600.0f, 200.0f,
            new List<LootProba>(),
            new List<int[]> { },
            BodyPartType.HEAD_BASIC,
            BodyPartType.BODY_BASIC,
            150.0f,
            ObjectOnMapType.NO_OBJECT,
            1, 0, 1));

        Rows.Add(CharacterType.SURVIVOR, new CharacterDataRow(
            2, 0, 5, 8,
            0.0f, 0.0f, 0.0f, 10.0f, 0.0f, 80.0f, 60.0f, 600.0f, 200.0f,
            new List<LootProba>(),
            new List<int[]> { },
            BodyPartType.HEAD_BASIC,
            BodyPartType.BODY_BASIC,
            150.0f,
            ObjectOnMapType.NO_OBJECT,
            1, 0, 1));

        Rows.Add(CharacterType.VILLAGER, new CharacterDataRow(
            4, 0, 0, 1,
            0.0f, 0.0f, 0.0f, 30.0f, 0.0f, 10.0f, 30.0f, 160.0f, 200.0f,
            new List<LootProba>(),
            new List<int[]> { },
            BodyPartType.HEAD_BASIC,
            BodyPartType.BODY_BASIC,
            150.0f,
            ObjectOnMapType.NO_OBJECT,
            1, 0, 1));

        // ASH, LAURIE and GINNY are the only rows in this run with nonzero values in all four
        // ints. ASH carries a CHAINSAW, and GINNY the same WEAPON_FORK object as VILLAGER_FORK.
        Rows.Add(CharacterType.ASH, new CharacterDataRow(
            5, 2, 2, 5,
            50.0f, 10.0f, 10.0f, 0.0f, 50.0f, 100.0f, 80.0f, 800.0f, 200.0f,
            new List<LootProba>(),
            new List<int[]> { },
            BodyPartType.HEAD_BASIC,
            BodyPartType.BODY_BASIC,
            150.0f,
            ObjectOnMapType.CHAINSAW,
            1, 0, 1));

        Rows.Add(CharacterType.LAURIE, new CharacterDataRow(
            4, 6, 5, 7,
            100.0f, 10.0f, 10.0f, 0.0f, 50.0f, 100.0f, 70.0f, 750.0f, 200.0f,
            new List<LootProba>(),
            new List<int[]> { },
            BodyPartType.HEAD_BASIC,
            BodyPartType.BODY_BASIC,
            150.0f,
            ObjectOnMapType.NO_OBJECT,
            1, 0, 1));

        Rows.Add(CharacterType.GINNY, new CharacterDataRow(
            4, 5, 6, 7,
            100.0f, 20.0f, 10.0f, 0.0f, 50.0f, 100.0f, 80.0f, 650.0f, 200.0f,
            new List<LootProba>(),
            new List<int[]> { },
            BodyPartType.HEAD_BASIC,
            BodyPartType.BODY_BASIC,
            150.0f,
            ObjectOnMapType.WEAPON_FORK,
            1, 0, 1));

        // The last four rows close with 0, 0, 0 like the civilian rows and pass empty loot and
        // int-array lists, and each uses its own head and body parts. FIRST_FOREST_CREATURE_ID and
        // SPIDER_SMALL pass the same ints and floats except the eighth float, 120 against 40.
        Rows.Add(CharacterType.FIRST_FOREST_CREATURE_ID, new CharacterDataRow(
            0, 0, 2, 0,
            0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 100.0f, 50.0f, 120.0f, 200.0f,
            new List<LootProba>(),
            new List<int[]> { },
            BodyPartType.HEAD_BIG_SPIDER,
            BodyPartType.BODY_BIG_SPIDER,
            150.0f,
            ObjectOnMapType.NO_OBJECT,
            0, 0, 0));

        Rows.Add(CharacterType.SPIDER_SMALL, new CharacterDataRow(
            0, 0, 2, 0,
            0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 100.0f, 50.0f, 40.0f, 200.0f,
            new List<LootProba>(),
            new List<int[]> { },
            BodyPartType.HEAD_SMALL_SPIDER,
            BodyPartType.BODY_SMALL_SPIDER,
            150.0f,
            ObjectOnMapType.NO_OBJECT,
            0, 0, 0));

        // The only row with a ninth float of 20 and a post-body number of 50. Every other row uses
        // a ninth float of 100, 200 or 300 and a post-body number of 100 or 150.
        Rows.Add(CharacterType.RAT_COMMON, new CharacterDataRow(
            0, 0, 0, 0,
            100.0f, 10.0f, 10.0f, 0.0f, 0.0f, 100.0f, 50.0f, 90.0f, 20.0f,
            new List<LootProba>(),
            new List<int[]> { },
            BodyPartType.HEAD_COMMON_RAT,
            BodyPartType.BODY_COMMON_RAT,
            50.0f,
            ObjectOnMapType.NO_OBJECT,
            0, 0, 0));

        // Pairs a first int of 20, matched only by FIRST_HUNTER_ID, with the lowest seventh float
        // in the table, 20.
        Rows.Add(CharacterType.TREE_MONSTER, new CharacterDataRow(
            20, 0, 0, 0,
            0.0f, 90.0f, 0.0f, 0.0f, 0.0f, 100.0f, 20.0f, 800.0f, 200.0f,
            new List<LootProba>(),
            new List<int[]> { },
            BodyPartType.HEAD_TREE_MONSTER,
            BodyPartType.BODY_TREE_MONSTER,
            150.0f,
            ObjectOnMapType.NO_OBJECT,
            0, 0, 0));
    }
}
