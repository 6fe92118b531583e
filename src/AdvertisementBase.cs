/*
 * Builds a fixed lookup table that maps each AdvertisementType to an AdvertisementRow of settings.
 * The private constructor fills Rows with one entry per type, and callers reach the table through
 * AdvertisementBase.Instance.Rows. Going from NO_ADD through the EASY, NORMAL and HARD types, the
 * numeric settings and the lists of Pair<int, VictimReplaceType> never shrink. The three
 * LocalizeEnum values that close each row choose its text keys.
 */
using System.Collections.Generic;

public class AdvertisementBase
{
    /// <summary>
    /// This is the only instance, because the constructor is private. All rows are built while the
    /// static fields are initialized, before Instance is first read.
    /// </summary>
    public static AdvertisementBase Instance = new AdvertisementBase();
    public static EnumComparer<AdvertisementType> comparerAdvertisementType = new EnumComparer<AdvertisementType>();
    /// <summary>
    /// Keyed by AdvertisementType. A type with no Add below has no entry, so the indexer throws
    /// KeyNotFoundException for it and TryGetValue returns false.
    /// </summary>
    public Dictionary<AdvertisementType, AdvertisementRow> Rows = new Dictionary<AdvertisementType, AdvertisementRow>(comparerAdvertisementType);

    /// <summary>
    /// Each Rows.Add passes the ten AdvertisementRow arguments by position: three ints, the pair
    /// list, three more ints, then three LocalizeEnum keys. Dictionary.Add throws ArgumentException
    /// on a repeated key, so listing a type twice makes the class's static initialization fail.
    /// </summary>
    private AdvertisementBase()
    {
        // NO_ADD is the empty row: every number is zero and the pair list has no entries, so a
        // loop over that list runs zero times. Its text keys are the empty title, the generic
        // description and NO_TEXT.
        Rows.Add(
            AdvertisementType.NO_ADD,
            new AdvertisementRow(
                0,
                0,
                0,
                new List<Pair<int, VictimReplaceType>>() { },
                0,
                0,
                0,
                LocalizeEnum.ADVERT_TITLE_EMPTY,
                LocalizeEnum.ADVERT_DESC,
                LocalizeEnum.NO_TEXT
                )
            );

        // In the EASY rows the first number climbs 5, 10, 20, 30, 40 while the second and third
        // stay 0. Each pair list starts with a FIRST_TYPE entry, and later rows append TYPE_A and
        // then TYPE_B after it.
        Rows.Add(
            AdvertisementType.EASY_1, // LOTERIE_WIN_DISHES
            new AdvertisementRow(
                5,
                0,
                0,
                new List<Pair<int, VictimReplaceType>>() { new Pair<int, VictimReplaceType>(2, VictimReplaceType.FIRST_TYPE) },
                0,
                0,
                0,
                LocalizeEnum.ADVERT_TITLE_WIN_LOTERIE,
                LocalizeEnum.ADVERT_DESC_WIN_LOTERIE_DISHES,
                LocalizeEnum.ADVERT_DESC_VICTIM_BASIC
                )
            );


        Rows.Add(
            AdvertisementType.EASY_2, // LOTERIE_WIN_TRAVEL
            new AdvertisementRow(
                10,
                0,
                0,
                new List<Pair<int, VictimReplaceType>>() { new Pair<int, VictimReplaceType>(3, VictimReplaceType.FIRST_TYPE) },
                0,
                0,
                0,
                LocalizeEnum.ADVERT_TITLE_WIN_TRAVEL,
                LocalizeEnum.ADVERT_DESC_WIN_LOTERIE_TRAVEL,
                LocalizeEnum.ADVERT_DESC_VICTIM_BASIC
                )
            );


        Rows.Add(
            AdvertisementType.EASY_3, // HOUSE
            new AdvertisementRow(
                20,
                0,
                0,
                new List<Pair<int, VictimReplaceType>>() { new Pair<int, VictimReplaceType>(3, VictimReplaceType.FIRST_TYPE), new Pair<int, VictimReplaceType>(1, VictimReplaceType.TYPE_A) },
                0,
                0,
                0,
                LocalizeEnum.ADVERT_TITLE_HOUSE_FOR_RENT,
                LocalizeEnum.ADVERT_DESC_HOUSE_FOR_RENT,
                LocalizeEnum.ADVERT_DESC_VICTIM_FAMILLY
                )
            );


        // EASY_4 is the first row whose middle three numbers are not all zero (1, 0, 1). From here
        // on they never fall, reaching 2, 4, 5 in the last three HARD rows.
        Rows.Add(
            AdvertisementType.EASY_4, // HOTEL
            new AdvertisementRow(
                30,
                0,
                0,
                new List<Pair<int, VictimReplaceType>>() { new Pair<int, VictimReplaceType>(3, VictimReplaceType.FIRST_TYPE), new Pair<int, VictimReplaceType>(1, VictimReplaceType.TYPE_A), new Pair<int, VictimReplaceType>(1, VictimReplaceType.TYPE_B) },
                1,
                0,
                1,
                LocalizeEnum.ADVERT_TITLE_HOTEL,
                LocalizeEnum.ADVERT_DESC_HOTEL,
                LocalizeEnum.ADVERT_DESC_VICTIM_BASIC
                )
            );


        Rows.Add(
            AdvertisementType.EASY_5, // GEEK_1
            new AdvertisementRow(
                40,
                0,
                0,
                new List<Pair<int, VictimReplaceType>>() { new Pair<int, VictimReplaceType>(3, VictimReplaceType.FIRST_TYPE), new Pair<int, VictimReplaceType>(2, VictimReplaceType.TYPE_A), new Pair<int, VictimReplaceType>(1, VictimReplaceType.TYPE_B) },
                1,
                1,
                2,
                LocalizeEnum.ADVERT_TITLE_GEEK_1,
                LocalizeEnum.ADVERT_DESC_GEEK_1,
                LocalizeEnum.ADVERT_DESC_VICTIM_GEEK
                )
            );


        // From NORMAL_1 on, the first number holds at 50 and the second takes over the climb: 5,
        // 10, 20, 30, then 40 for every HARD row. TYPE_C joins the pair list here, and TYPE_DOG
        // joins from NORMAL_3.
        Rows.Add(
            AdvertisementType.NORMAL_1, // GEEK_2
            new AdvertisementRow(
                50,
                5,
                0,
                new List<Pair<int, VictimReplaceType>>() { new Pair<int, VictimReplaceType>(4, VictimReplaceType.FIRST_TYPE), new Pair<int, VictimReplaceType>(2, VictimReplaceType.TYPE_A), new Pair<int, VictimReplaceType>(1, VictimReplaceType.TYPE_B), new Pair<int, VictimReplaceType>(1, VictimReplaceType.TYPE_C) },
                1,
                1,
                2,
                LocalizeEnum.ADVERT_TITLE_GEEK_2,
                LocalizeEnum.ADVERT_DESC_GEEK_2,
                LocalizeEnum.ADVERT_DESC_VICTIM_GEEK
                )
            );


        Rows.Add(
            AdvertisementType.NORMAL_2, // PARTY_1
            new AdvertisementRow(
                50,
                10,
                0,
                new List<Pair<int, VictimReplaceType>>() { new Pair<int, VictimReplaceType>(4, VictimReplaceType.FIRST_TYPE), new Pair<int, VictimReplaceType>(3, VictimReplaceType.TYPE_A), new Pair<int, VictimReplaceType>(2, VictimReplaceType.TYPE_B), new Pair<int, VictimReplaceType>(1, VictimReplaceType.TYPE_C) },
                1,
                2,
                3,
                LocalizeEnum.ADVERT_TITLE_PARTY_1,
                LocalizeEnum.ADVERT_DESC_PARTY_1,
                LocalizeEnum.ADVERT_DESC_VICTIM_JOKE
                )
            );


        Rows.Add(
            AdvertisementType.NORMAL_3, // PARTY_2
            new AdvertisementRow(
                50,
                20,
                0,
                new List<Pair<int, VictimReplaceType>>() { new Pair<int, VictimReplaceType>(5, VictimReplaceType.FIRST_TYPE), new Pair<int, VictimReplaceType>(3, VictimReplaceType.TYPE_A), new Pair<int, VictimReplaceType>(2, VictimReplaceType.TYPE_B), new Pair<int, VictimReplaceType>(1, VictimReplaceType.TYPE_C), new Pair<int, VictimReplaceType>(1, VictimReplaceType.TYPE_DOG) },
                1,
                2,
                3,
                LocalizeEnum.ADVERT_TITLE_PARTY_2,
                LocalizeEnum.ADVERT_DESC_PARTY_2,
                LocalizeEnum.ADVERT_DESC_VICTIM_JOKE
                )
            );


        Rows.Add(
            AdvertisementType.NORMAL_4, // STONER
            new AdvertisementRow(
                50,
                30,
                0,
                new List<Pair<int, VictimReplaceType>>() { new Pair<int, VictimReplaceType>(5, VictimReplaceType.FIRST_TYPE), new Pair<int, VictimReplaceType>(4, VictimReplaceType.TYPE_A), new Pair<int, VictimReplaceType>(2, VictimReplaceType.TYPE_B), new Pair<int, VictimReplaceType>(2, VictimReplaceType.TYPE_C), new Pair<int, VictimReplaceType>(1, VictimReplaceType.TYPE_DOG) },
                1,
                2,
                3,
                LocalizeEnum.ADVERT_TITLE_STONER,
                LocalizeEnum.ADVERT_DESC_STONER,
                LocalizeEnum.ADVERT_DESC_VICTIM_BASIC
                )
            );


        // The HARD rows are the only ones with a nonzero third number: 5000, 10000, 20000 and
        // 30000 across HARD_1, HARDL_2, HARD_3 and HARD_4. HARD_1 adds TYPE_D to the pair list.
        // The later HARD rows add TYPE_TOURIST before the closing TYPE_DOG entry.
        Rows.Add(
            AdvertisementType.HARD_1, // DENTIST_1
            new AdvertisementRow(
                50,
                40,
                5000,
                new List<Pair<int, VictimReplaceType>>() { new Pair<int, VictimReplaceType>(6, VictimReplaceType.FIRST_TYPE), new Pair<int, VictimReplaceType>(4, VictimReplaceType.TYPE_A), new Pair<int, VictimReplaceType>(3, VictimReplaceType.TYPE_B), new Pair<int, VictimReplaceType>(2, VictimReplaceType.TYPE_C), new Pair<int, VictimReplaceType>(1, VictimReplaceType.TYPE_D), new Pair<int, VictimReplaceType>(1, VictimReplaceType.TYPE_DOG) },
                2,
                2,
                4,
                LocalizeEnum.ADVERT_TITLE_DENTIST,
                LocalizeEnum.ADVERT_DESC_DENTIST,
                LocalizeEnum.ADVERT_DESC_VICTIM_DENTIST
                )
            );


        // This row and HARD_3 share the first two numbers (50, 40) and the middle three (2, 4, 5).
        // They differ in the third number, the pair values and the text keys.
        Rows.Add(
            AdvertisementType.HARDL_2, // BANK
            new AdvertisementRow(
                50,
                40,
                10000,
                new List<Pair<int, VictimReplaceType>>() { new Pair<int, VictimReplaceType>(7, VictimReplaceType.FIRST_TYPE), new Pair<int, VictimReplaceType>(4, VictimReplaceType.TYPE_A), new Pair<int, VictimReplaceType>(3, VictimReplaceType.TYPE_B), new Pair<int, VictimReplaceType>(2, VictimReplaceType.TYPE_C), new Pair<int, VictimReplaceType>(2, VictimReplaceType.TYPE_D), new Pair<int, VictimReplaceType>(1, VictimReplaceType.TYPE_TOURIST), new Pair<int, VictimReplaceType>(1, VictimReplaceType.TYPE_DOG) },
                2,
                4,
                5,
                LocalizeEnum.ADVERT_TITLE_BANKER,
                LocalizeEnum.ADVERT_DESC_BANKER,
                LocalizeEnum.ADVERT_DESC_VICTIM_BANKER
                )
            );


        Rows.Add(
            AdvertisementType.HARD_3, // TOURIST_1
            new AdvertisementRow(
                50,
                40,
                20000,
                new List<Pair<int, VictimReplaceType>>() { new Pair<int, VictimReplaceType>(8, VictimReplaceType.FIRST_TYPE), new Pair<int, VictimReplaceType>(4, VictimReplaceType.TYPE_A), new Pair<int, VictimReplaceType>(3, VictimReplaceType.TYPE_B), new Pair<int, VictimReplaceType>(3, VictimReplaceType.TYPE_C), new Pair<int, VictimReplaceType>(3, VictimReplaceType.TYPE_D), new Pair<int, VictimReplaceType>(1, VictimReplaceType.TYPE_TOURIST), new Pair<int, VictimReplaceType>(2, VictimReplaceType.TYPE_DOG) },
                2,
                4,
                5,
                LocalizeEnum.ADVERT_TITLE_TOURIST_1,
                LocalizeEnum.ADVERT_DESC_TOURIST_1,
                LocalizeEnum.ADVERT_DESC_VICTIM_TOURIST
                )
            );


        // HARD_4 differs from HARD_3 in its third number (30000 against 20000) and in higher first
        // elements for TYPE_A (5), TYPE_B (4) and TYPE_TOURIST (2). Its title and description keys
        // are its own, but both rows use ADVERT_DESC_VICTIM_TOURIST.
        Rows.Add(
            AdvertisementType.HARD_4, // TOURIST_2
            new AdvertisementRow(
                50,
                40,
                30000,
                new List<Pair<int, VictimReplaceType>>() { new Pair<int, VictimReplaceType>(8, VictimReplaceType.FIRST_TYPE), new Pair<int, VictimReplaceType>(5, VictimReplaceType.TYPE_A), new Pair<int, VictimReplaceType>(4, VictimReplaceType.TYPE_B), new Pair<int, VictimReplaceType>(3, VictimReplaceType.TYPE_C), new Pair<int, VictimReplaceType>(3, VictimReplaceType.TYPE_D), new Pair<int, VictimReplaceType>(2, VictimReplaceType.TYPE_TOURIST), new Pair<int, VictimReplaceType>(2, VictimReplaceType.TYPE_DOG) },
                2,
                4,
                5,
                LocalizeEnum.ADVERT_TITLE_TOURIST_2,
                LocalizeEnum.ADVERT_DESC_TOURIST_2,
                LocalizeEnum.ADVERT_DESC_VICTIM_TOURIST
                )
            );
    }
}
