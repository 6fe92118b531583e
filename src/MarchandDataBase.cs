/*
 * Builds one shared table of merchant settings keyed by MarchandType. The static Instance runs the
 * private constructor, which adds one MarchandDataRow for each of three merchant kinds, and
 * callers then read the rows through Instance.Rows. Each row bundles two buying percentages, the
 * items and categories the merchant buys, two lists of (int, object) pairs it sells, counts for
 * rare items and monsters, and two lists of character types it deals in. Rows is public and
 * mutable, so a change made through one caller is seen by every other.
 */
using System.Collections.Generic;

public class MarchandDataBase
{
    #region Singleton
    /// <summary>
    /// Assigned during static initialization of the type, so the constructor and every Rows.Add in
    /// it run the first time the type is touched; an exception thrown there surfaces as a
    /// TypeInitializationException rather than at the failing Add.
    /// </summary>
    public static MarchandDataBase Instance = new MarchandDataBase();
    #endregion
    #region Singleton

    public static EnumComparer<MarchandType> comparerMarchandType = new EnumComparer<MarchandType>();
    #endregion

    /// <summary>
    /// Holds one row per MarchandType. Add throws ArgumentException on a repeated key, so each
    /// merchant kind can be added only once, and reading a kind that was never added through the
    /// indexer throws KeyNotFoundException, which TryGetValue avoids.
    /// </summary>
    public Dictionary<MarchandType, MarchandDataRow> Rows = new Dictionary<MarchandType, MarchandDataRow>(comparerMarchandType);

    /// <summary>
    /// This is the Marchand Database
    /// </summary>
    private MarchandDataBase()
    {
        // Item merchant: 0.7 as its default percentage and 0.9 for the three mushroom foods, with
        // weapons and wearables as the categories it buys most. Its common sell list pairs 100,
        // 400 and 50 with metal, evil wood and processor, and every rare entry carries 1.
        // WOOD_STAKE, BATON and TORCH are each listed twice, and a List keeps both entries, so
        // code that counts or picks from the entries sees them twice. It allows 4 rare items and 0
        // monsters, has RANDOM as its only monster entry and NO_CHARACTER as its only victim
        // entry.
        Rows.Add(MarchandType.ITEM_MARCHAND,
            new MarchandDataRow(
                0.7f,
                0.9f,
                new List<ObjectOnMapType> { ObjectOnMapType.MUSH_ROOM_VIOLET_FOOD, ObjectOnMapType.MUSH_ROOM_DOTTIE_FOOD, ObjectOnMapType.MUSH_ROOM_TESTIBOULE_FOOD, },
                new List<ItemCategory> { ItemCategory.WEAPON, ItemCategory.WEARABLE, },
                new List<Pair<int, ObjectOnMapType>>
                {
                    new Pair<int, ObjectOnMapType>(100, ObjectOnMapType.METAL),
                    new Pair<int, ObjectOnMapType>(400, ObjectOnMapType.WOOD_EVIL),
                    new Pair<int, ObjectOnMapType>(50, ObjectOnMapType.PROCESSOR),
                },
                new List<Pair<int, ObjectOnMapType>>
                {
                    new Pair<int, ObjectOnMapType>(1, ObjectOnMapType.TOOTH_NECKLACE),
                    new Pair<int, ObjectOnMapType>(1, ObjectOnMapType.EAR_NECKLACE),
                    new Pair<int, ObjectOnMapType>(1, ObjectOnMapType.EYES_CROWN),
                    new Pair<int, ObjectOnMapType>(1, ObjectOnMapType.PUZZLE_BOX),
                    new Pair<int, ObjectOnMapType>(1, ObjectOnMapType.FOOT_FINGER_NECKLACE),
                    new Pair<int, ObjectOnMapType>(1, ObjectOnMapType.HAND_FINGER_NECKLACE),
                    new Pair<int, ObjectOnMapType>(1, ObjectOnMapType.CURSED_AMULET),
                    new Pair<int, ObjectOnMapType>(1, ObjectOnMapType.VIDEO_CASETTE),
                    new Pair<int, ObjectOnMapType>(1, ObjectOnMapType.EVIL_BOOK),
                    new Pair<int, ObjectOnMapType>(1, ObjectOnMapType.NECRONOMICON_BOOK),
                    new Pair<int, ObjectOnMapType>(1, ObjectOnMapType.FUNERAL_URN),
                    new Pair<int, ObjectOnMapType>(1, ObjectOnMapType.SCARECORW_HEAD_NECKLACE),
                    new Pair<int, ObjectOnMapType>(1, ObjectOnMapType.SHRUNKED_HEAD_NECKLACE),
                    new Pair<int, ObjectOnMapType>(1, ObjectOnMapType.METEORITE_NECKLACE),
                    new Pair<int, ObjectOnMapType>(1, ObjectOnMapType.PIRHANA_FOSSIL),
                    new Pair<int, ObjectOnMapType>(1, ObjectOnMapType.TANNIC_ROOT_PENDANT),
                    new Pair<int, ObjectOnMapType>(1, ObjectOnMapType.CAT_MUMMY),
                    new Pair<int, ObjectOnMapType>(1, ObjectOnMapType.BABOON_MUMMY),
                    new Pair<int, ObjectOnMapType>(1, ObjectOnMapType.BAT_MUMMY),
                    new Pair<int, ObjectOnMapType>(1, ObjectOnMapType.HUMAN_HAND_MUMMY),
                    new Pair<int, ObjectOnMapType>(1, ObjectOnMapType.TWO_HEAD_BABY_DUCK_IN_JAR),
                    new Pair<int, ObjectOnMapType>(1, ObjectOnMapType.CREEPY_BABBY_PLUSH),
                    new Pair<int, ObjectOnMapType>(1, ObjectOnMapType.VOODOO_DOLL),
                    new Pair<int, ObjectOnMapType>(1, ObjectOnMapType.TOE_TAG),
                    new Pair<int, ObjectOnMapType>(1, ObjectOnMapType.GAZ_MASK),
                    new Pair<int, ObjectOnMapType>(1, ObjectOnMapType.WORM_IN_JAR),
                    new Pair<int, ObjectOnMapType>(1, ObjectOnMapType.BABY_SHARK_IN_JAR),
                    new Pair<int, ObjectOnMapType>(1, ObjectOnMapType.MASK_IN_LEATHER),
                    new Pair<int, ObjectOnMapType>(1, ObjectOnMapType.HOCKEY_HELMET),
                    new Pair<int, ObjectOnMapType>(1, ObjectOnMapType.BURLAP_MASK),
                    new Pair<int, ObjectOnMapType>(1, ObjectOnMapType.HEAD_UMBRELLA_VAMPIRE),
                    new Pair<int, ObjectOnMapType>(1, ObjectOnMapType.FOOTBALL_HELMET),
                    new Pair<int, ObjectOnMapType>(1, ObjectOnMapType.VENITIAN_PLAGUE_MASK),
                    new Pair<int, ObjectOnMapType>(1, ObjectOnMapType.POLICEMAN_SHIELD),
                    new Pair<int, ObjectOnMapType>(1, ObjectOnMapType.POLICEMAN_HELMET),
                    new Pair<int, ObjectOnMapType>(1, ObjectOnMapType.BASEBALL_HELMET),
                    new Pair<int, ObjectOnMapType>(1, ObjectOnMapType.FENCING_HELMET),
                    new Pair<int, ObjectOnMapType>(1, ObjectOnMapType.MACHETE),
                    new Pair<int, ObjectOnMapType>(1, ObjectOnMapType.HAMMER),
                    new Pair<int, ObjectOnMapType>(1, ObjectOnMapType.MACE),
                    new Pair<int, ObjectOnMapType>(1, ObjectOnMapType.KNIFE),
                    new Pair<int, ObjectOnMapType>(1, ObjectOnMapType.ICE_PICK),
                    new Pair<int, ObjectOnMapType>(1, ObjectOnMapType.CHAINSAW),
                    new Pair<int, ObjectOnMapType>(1, ObjectOnMapType.NAILER),
                    new Pair<int, ObjectOnMapType>(1, ObjectOnMapType.GUN),
                    new Pair<int, ObjectOnMapType>(1, ObjectOnMapType.RIFLE),
                    new Pair<int, ObjectOnMapType>(1, ObjectOnMapType.WOOD_STAKE),
                    new Pair<int, ObjectOnMapType>(1, ObjectOnMapType.BATON),
                    new Pair<int, ObjectOnMapType>(1, ObjectOnMapType.TORCH),
                    new Pair<int, ObjectOnMapType>(1, ObjectOnMapType.WOOD_STAKE),
                    new Pair<int, ObjectOnMapType>(1, ObjectOnMapType.BATON),
                    new Pair<int, ObjectOnMapType>(1, ObjectOnMapType.TORCH),
                    new Pair<int, ObjectOnMapType>(1, ObjectOnMapType.LUCKY_CHARM_NECKLACE),
                    new Pair<int, ObjectOnMapType>(1, ObjectOnMapType.HANGMAN_NOOSE_NECKLACE),
                    new Pair<int, ObjectOnMapType>(1, ObjectOnMapType.DEAD_FROG),
                    new Pair<int, ObjectOnMapType>(1, ObjectOnMapType.LIGHTING_BALL),
                    new Pair<int, ObjectOnMapType>(1, ObjectOnMapType.MASK_MOUSTACHE),
                    new Pair<int, ObjectOnMapType>(1, ObjectOnMapType.INTESTINE_NACKLACE),
                    new Pair<int, ObjectOnMapType>(1, ObjectOnMapType.GLASSES),
                    new Pair<int, ObjectOnMapType>(1, ObjectOnMapType.BALL_CHAIN),
                },
                4,
                0,
                new List<CharacterType> { CharacterType.RANDOM, }, //Realy Random 
                new List<CharacterType> { CharacterType.NO_CHARACTER }
                ));

        // Monster merchant: both sell lists hold a single null element, so they report Count 1 yet
        // contain no Pair, and any code reading Pair fields from them must skip null. Its
        // preferred and category lists hold only NO_OBJECT and NONE, so they are not empty either.
        // Each of the 11 types in its monster list has a row in MonsterDataBase.Rows, so a lookup
        // there by any of them finds data. It allows no rare items.
        Rows.Add(MarchandType.MONSTER_MARCHAND,
            new MarchandDataRow(
                0.5f, // default percent
                0.9f, // Percent if is Prefered,
                new List<ObjectOnMapType> { ObjectOnMapType.NO_OBJECT, },//Preferred
                new List<ItemCategory> { ItemCategory.NONE },
                new List<Pair<int, ObjectOnMapType>> { null,},
                new List<Pair<int, ObjectOnMapType>> { null,},//Item he want to sell
                0,// max nb rare item in the world
                5, // Max nb monster in the world 
                new List<CharacterType> { CharacterType.FIRST_MONSTER_ID, CharacterType.WEREWOLF,  CharacterType.MUMMY,  CharacterType.GAZ_MASTER,  CharacterType.FRANKENSTEIN_MONSTER,  CharacterType.PUMPKIN_HEAD,  CharacterType.MEDUSA,  CharacterType.NOSFERATUS,  CharacterType.DR_FRANKENSTEIN, CharacterType.TYRE, CharacterType.PSYCHOPATH, },
                new List<CharacterType> { CharacterType.NO_CHARACTER }
                ));

        // Food merchant: 0.5 as its default percentage and 0.9 for bone, blood and brain food,
        // buying perishable and non-perishable food most. FOOD_BONE is both preferred for buying
        // and on its own common sell list at 50. The common list pairs 50 with each smoked or
        // cooked food and 5 and 2 with the two heal potions; the rare list pairs 30 with each
        // mushroom, 50 with the meatball and 1 with each potion. It allows 2 rare items and no
        // monsters. Its victim list is the only one of the three rows that holds real characters
        // instead of NO_CHARACTER.
        Rows.Add(MarchandType.MARCHAND_FOOD,
             new MarchandDataRow(
                 0.5f,
                 0.9f,
                 new List<ObjectOnMapType> { ObjectOnMapType.FOOD_BONE, ObjectOnMapType.FOOD_BLOOD, ObjectOnMapType.FOOD_BRAIN, },
                 new List<ItemCategory> { ItemCategory.FOOD_NOT_PERICHABLE, ItemCategory.FOOD_PERICHABLE, },
                 new List<Pair<int, ObjectOnMapType>>
                 {
                    new Pair<int, ObjectOnMapType>(50, ObjectOnMapType.BLOOD_FOOD_SMOKED),
                    new Pair<int, ObjectOnMapType>(50, ObjectOnMapType.BRAIN_FOOD_SMOKED),
                    new Pair<int, ObjectOnMapType>(50, ObjectOnMapType.FLESH_FOOD_SMOKED),
                    new Pair<int, ObjectOnMapType>(50, ObjectOnMapType.FOOD_COOKED_BLOOD),
                    new Pair<int, ObjectOnMapType>(50, ObjectOnMapType.FOOD_COOKED_FLESH),
                    new Pair<int, ObjectOnMapType>(50, ObjectOnMapType.FOOD_COOKED_BRAIN),
                    new Pair<int, ObjectOnMapType>(50, ObjectOnMapType.FOOD_BONE),
                    new Pair<int, ObjectOnMapType>(5, ObjectOnMapType.POTION_IMMUNE_HEAL_1),
                    new Pair<int, ObjectOnMapType>(2, ObjectOnMapType.POTION_IMMUNE_HEAL_2),
                 },
                 new List<Pair<int, ObjectOnMapType>>
                 {
                    new Pair<int, ObjectOnMapType>(30, ObjectOnMapType.MUSH_ROOM_VIOLET_FOOD),
                    new Pair<int, ObjectOnMapType>(30, ObjectOnMapType.MUSH_ROOM_DOTTIE_FOOD),
                    new Pair<int, ObjectOnMapType>(30, ObjectOnMapType.MUSH_ROOM_TESTIBOULE_FOOD),
                    new Pair<int, ObjectOnMapType>(50, ObjectOnMapType.FOOD_MEATBALL),
                    new Pair<int, ObjectOnMapType>(1, ObjectOnMapType.POTION_STAMINA),
                    new Pair<int, ObjectOnMapType>(1, ObjectOnMapType.POTION_STOP_FIRE),
                    new Pair<int, ObjectOnMapType>(1, ObjectOnMapType.POTION_STOP_BLEED),
                    new Pair<int, ObjectOnMapType>(1, ObjectOnMapType.POTION_STOP_POISON),
                    new Pair<int, ObjectOnMapType>(1, ObjectOnMapType.POTION_STRENGH),
                    new Pair<int, ObjectOnMapType>(1, ObjectOnMapType.POTION_MIND),
                    new Pair<int, ObjectOnMapType>(1, ObjectOnMapType.POTION_DEXTERITY),
                    new Pair<int, ObjectOnMapType>(1, ObjectOnMapType.POTION_WALKING_SPEED),
                 },
                 2,
                 0,
                 new List<CharacterType> { CharacterType.RANDOM, }, //Realy Random 
                 new List<CharacterType> { CharacterType.FIRST_VICTIM, CharacterType.JOKE1, CharacterType.BANKER, CharacterType.DOG, }
                 ));
    }

}
