/*
 * Holds a fixed table of tombstone rows, built once by the private constructor and reached through
 * the static Instance. Each row bundles a list of integers, a list of LootProba entries and a list
 * of MonsterProba entries. The two rows here have identical loot lists and differ in their
 * integers and in the integer arguments given to the monsters. Rows is a plain public List, so
 * callers reach a row by its position and can also change the list at run time.
 */
using System.Collections.Generic;
using UnityEngine;

public class TombstoneBase
{
    /// <summary>
    /// Private, so Instance is the only object of this type. The field initializer for Rows has
    /// already run when this body starts, so Add always finds a list.
    /// </summary>
    private TombstoneBase()
    {
        // This is the row at index 0. Its 27 loot entries all use 0.1 except HUMAN_HAND_MUMMY at
        // 0.2, so the loot floats total 2.8. Each of the five monster types appears twice, once
        // plain and once with the trailing true, and the ten monster floats total 1.9.
        Rows.Add(new TombstoneRow(
            new List<int>() { 14, 20 },
            new List<LootProba>() {
                new LootProba(0.1f, 50, ObjectOnMapType.MUSH_ROOM_VIOLET_FOOD),
                new LootProba(0.1f, 50, ObjectOnMapType.MUSH_ROOM_DOTTIE_FOOD),               
                new LootProba(0.1f, 50, ObjectOnMapType.MUSH_ROOM_TESTIBOULE_FOOD),
                new LootProba(0.1f, 2000, ObjectOnMapType.GOLD),
                new LootProba(0.1f, 200, ObjectOnMapType.PLANK_WOOD_NORMAL),
                new LootProba(0.1f, 50, ObjectOnMapType.SPIDER_THREAD),                               
                new LootProba(0.1f, 3, ObjectOnMapType.KNIFE),
                new LootProba(0.1f, 2, ObjectOnMapType.MACE),
                new LootProba(0.1f, 2, ObjectOnMapType.DYNAMITE),
                new LootProba(0.1f, 2, ObjectOnMapType.SWORD),
                new LootProba(0.1f, 2, ObjectOnMapType.MEDIEVAL_AXE),
                new LootProba(0.1f, 4, ObjectOnMapType.GOLF_CLUB),
                new LootProba(0.1f, 1, ObjectOnMapType.CURSED_AMULET),
                new LootProba(0.1f, 1, ObjectOnMapType.NECRONOMICON_BOOK),
                new LootProba(0.1f, 1, ObjectOnMapType.FUNERAL_URN),
                new LootProba(0.1f, 1, ObjectOnMapType.SHRUNKED_HEAD_NECKLACE),
                new LootProba(0.1f, 1, ObjectOnMapType.CAT_MUMMY),
                new LootProba(0.1f, 1, ObjectOnMapType.BABOON_MUMMY),
                new LootProba(0.1f, 1, ObjectOnMapType.BAT_MUMMY),
                new LootProba(0.2f, 1, ObjectOnMapType.HUMAN_HAND_MUMMY),
                new LootProba(0.1f, 1, ObjectOnMapType.VOODOO_DOLL),
                new LootProba(0.1f, 1, ObjectOnMapType.BURLAP_MASK),
                new LootProba(0.1f, 1, ObjectOnMapType.MEDIEVAL_SHIELD),
                new LootProba(0.1f, 1, ObjectOnMapType.HANGMAN_NOOSE_NECKLACE),
                new LootProba(0.1f, 1, ObjectOnMapType.DEAD_FROG),
                new LootProba(0.1f, 1, ObjectOnMapType.GLASSES),
                new LootProba(0.1f, 1, ObjectOnMapType.BALL_CHAIN)
            },
            new List<MonsterProba>(){
                new MonsterProba(0.15f, CharacterType.SKELETON, 4, 2),
                new MonsterProba(0.15f, CharacterType.FIRST_MONSTER_ID, 2, 3),
                new MonsterProba(0.15f, CharacterType.VAMPIRE_DRACULA, 2, 4),
                new MonsterProba(0.15f, CharacterType.MUMMY, 2, 2),
                new MonsterProba(0.15f, CharacterType.FRANKENSTEIN_MONSTER, 4, 2),
                new MonsterProba(0.25f, CharacterType.SKELETON, 2, 2, true),
                new MonsterProba(0.25f, CharacterType.FIRST_MONSTER_ID, 2, 4, true),
                new MonsterProba(0.25f, CharacterType.VAMPIRE_DRACULA, 2, 4, true),
                new MonsterProba(0.25f, CharacterType.MUMMY, 1, 3, true),
                new MonsterProba(0.15f, CharacterType.FRANKENSTEIN_MONSTER, 2, 4, true)
            }
            ));
        // This is the row at index 1, with ten integers instead of two. Its loot list repeats row
        // 0's entry for entry, so a loot change must be made in both rows. Its plain monsters use
        // the two-argument constructor, and its flagged ones pass 0, 0 where row 0 passes pairs
        // such as 4, 2.
        Rows.Add(new TombstoneRow(
            new List<int>() { 16,18,38,42,41,39,40,37,36,35 },
            new List<LootProba>() {
                new LootProba(0.1f, 50, ObjectOnMapType.MUSH_ROOM_VIOLET_FOOD),
                new LootProba(0.1f, 50, ObjectOnMapType.MUSH_ROOM_DOTTIE_FOOD),               
                new LootProba(0.1f, 50, ObjectOnMapType.MUSH_ROOM_TESTIBOULE_FOOD),
                new LootProba(0.1f, 2000, ObjectOnMapType.GOLD),
                new LootProba(0.1f, 200, ObjectOnMapType.PLANK_WOOD_NORMAL),
                new LootProba(0.1f, 50, ObjectOnMapType.SPIDER_THREAD),                               
                new LootProba(0.1f, 3, ObjectOnMapType.KNIFE),
                new LootProba(0.1f, 2, ObjectOnMapType.MACE),
                new LootProba(0.1f, 2, ObjectOnMapType.DYNAMITE),
                new LootProba(0.1f, 2, ObjectOnMapType.SWORD),
                new LootProba(0.1f, 2, ObjectOnMapType.MEDIEVAL_AXE),
                new LootProba(0.1f, 4, ObjectOnMapType.GOLF_CLUB),
                new LootProba(0.1f, 1, ObjectOnMapType.CURSED_AMULET),
                new LootProba(0.1f, 1, ObjectOnMapType.NECRONOMICON_BOOK),
                new LootProba(0.1f, 1, ObjectOnMapType.FUNERAL_URN),
                new LootProba(0.1f, 1, ObjectOnMapType.SHRUNKED_HEAD_NECKLACE),
                new LootProba(0.1f, 1, ObjectOnMapType.CAT_MUMMY),
                new LootProba(0.1f, 1, ObjectOnMapType.BABOON_MUMMY),
                new LootProba(0.1f, 1, ObjectOnMapType.BAT_MUMMY),
                new LootProba(0.2f, 1, ObjectOnMapType.HUMAN_HAND_MUMMY),
                new LootProba(0.1f, 1, ObjectOnMapType.VOODOO_DOLL),
                new LootProba(0.1f, 1, ObjectOnMapType.BURLAP_MASK),
                new LootProba(0.1f, 1, ObjectOnMapType.MEDIEVAL_SHIELD),
                new LootProba(0.1f, 1, ObjectOnMapType.HANGMAN_NOOSE_NECKLACE),
                new LootProba(0.1f, 1, ObjectOnMapType.DEAD_FROG),
                new LootProba(0.1f, 1, ObjectOnMapType.GLASSES),
                new LootProba(0.1f, 1, ObjectOnMapType.BALL_CHAIN)
            },
            new List<MonsterProba>(){
                new MonsterProba(0.15f, CharacterType.SKELETON),
                new MonsterProba(0.15f, CharacterType.FIRST_MONSTER_ID),
                new MonsterProba(0.15f, CharacterType.VAMPIRE_DRACULA),
                new MonsterProba(0.15f, CharacterType.MUMMY),
                new MonsterProba(0.15f, CharacterType.FRANKENSTEIN_MONSTER),
                new MonsterProba(0.25f, CharacterType.SKELETON, 0, 0, true),
                new MonsterProba(0.25f, CharacterType.FIRST_MONSTER_ID, 0, 0, true),
                new MonsterProba(0.25f, CharacterType.VAMPIRE_DRACULA, 0, 0, true),
                new MonsterProba(0.25f, CharacterType.MUMMY, 0, 0, true),
                new MonsterProba(0.15f, CharacterType.FRANKENSTEIN_MONSTER, 0, 0, true)
            }
            ));
    }
    /// <summary>
    /// Only the constructor fills this list. Rows are identified by position, so inserting a row
    /// ahead of another shifts the index of every row after it.
    /// </summary>
    public List<TombstoneRow> Rows = new List<TombstoneRow>();
    /// <summary>
    /// The static initializer builds the single table the first time the type is used.
    /// </summary>
    public static TombstoneBase Instance = new TombstoneBase();
}
