/*
 * Maps creature types to the foods they accept and the quantity they need, filled once behind the
 * static Instance. Creatures that eat nothing are written as a single NO_OBJECT entry with
 * quantity 0, never as an empty list.
 */
using UnityEngine;
using System.Collections.Generic;

public class CreatureDataBase 
{
    public static CreatureDataBase Instance = new CreatureDataBase();
    public static EnumComparer<CharacterType> comparerCharacterType = new EnumComparer<CharacterType>();
    public Dictionary<CharacterType , CreatureDataRow> Rows = new Dictionary<CharacterType , CreatureDataRow>(comparerCharacterType);
    #region Constructor

    private CreatureDataBase()
    {
        // MUMMY and PSYCHOPATH both accept only FOOD_FLESH but need 3 and 2. SKELETON accepts four
        // raw foods and needs 3.
        Rows.Add(CharacterType.MUMMY, new CreatureDataRow( new List<ObjectOnMapType>() { ObjectOnMapType.FOOD_FLESH } ,3));
        Rows.Add(CharacterType.PSYCHOPATH, new CreatureDataRow( new List<ObjectOnMapType>() { ObjectOnMapType.FOOD_FLESH },2));
        Rows.Add(CharacterType.SKELETON, new CreatureDataRow( new List<ObjectOnMapType>() { ObjectOnMapType.FOOD_FLESH, ObjectOnMapType.FOOD_BLOOD, ObjectOnMapType.FOOD_BONE,ObjectOnMapType.FOOD_BRAIN },3));
        // Any type missing from Rows makes the indexer throw KeyNotFoundException, so a new
        // creature type needs a row here.
        Rows.Add(CharacterType.ANIMAL_DOG, new CreatureDataRow( new List<ObjectOnMapType>() { ObjectOnMapType.NO_OBJECT }, 0));
        // The sources give no diet for the forest creatures, so they take ANIMAL_DOG's eat-nothing form.
        Rows.Add(CharacterType.SPIDER_BIG, new CreatureDataRow( new List<ObjectOnMapType>() { ObjectOnMapType.NO_OBJECT }, 0));
        Rows.Add(CharacterType.SPIDER_SMALL, new CreatureDataRow( new List<ObjectOnMapType>() { ObjectOnMapType.NO_OBJECT }, 0));
        Rows.Add(CharacterType.RAT_COMMON, new CreatureDataRow( new List<ObjectOnMapType>() { ObjectOnMapType.NO_OBJECT }, 0));
        Rows.Add(CharacterType.TREE_MONSTER, new CreatureDataRow( new List<ObjectOnMapType>() { ObjectOnMapType.NO_OBJECT }, 0));
    }
    #endregion
}
