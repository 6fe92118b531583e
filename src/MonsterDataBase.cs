// This file is the data base for a Monster.
using System.Collections.Generic;
using UnityEngine;
using static TaskManager;

/// <summary>
/// Lookup from CharacterType to monster stats. The table is built once through the static Instance.
/// </summary>
public class MonsterDataBase
{
    #region Singleton
    public static MonsterDataBase Instance = new MonsterDataBase();
    #endregion
    #region Singleton

    public static EnumComparer<CharacterType> comparerCharacterType = new EnumComparer<CharacterType>();
    #endregion

    /// <summary>
    /// Add throws on a duplicate CharacterType, so each monster may be listed only once.
    /// </summary>
    public Dictionary<CharacterType, MonsterDataRow> Rows = new Dictionary<CharacterType, MonsterDataRow>(comparerCharacterType);

    /// <summary>
    /// This is the Monster Database
    /// </summary>
    private MonsterDataBase()
    {
        
        
        // Costs 1500, which is $150, and eats 4 brain. Every row sets iNbRandomTaskBonus to 3, and
        // the task tokens range from 5 to 8.
        Rows.Add(CharacterType.WEREWOLF, //Werewolf
            new MonsterDataRow(
                /*GoldValue = */ 1500,
                /*ListTaskGroupType.TaskGroupBonus = */ new List<TaskGroupType> {  TaskGroupType.STORE_RESSOURCES},
                /*iNbRandomTaskBonus = */ 3,
                /*iNbTaskToken = */ 5,
                /*List<ObjectOnMapType> EatFood = */ new List<ObjectOnMapType> {  ObjectOnMapType.FOOD_BRAIN },
                /*ingFoodQuantity = */4
                ));

        Rows.Add(CharacterType.MUMMY, //Mummy
            new MonsterDataRow(
                /*GoldValue = */ 4000,
                /*ListTaskGroupType.TaskGroupBonus = */ new List<TaskGroupType> { TaskGroupType.STORE_RESSOURCES },
                /*iNbRandomTaskBonus = */ 3,
                /*iNbTaskToken = */ 5,
                /*List<ObjectOnMapType> EatFood = */ new List<ObjectOnMapType> { ObjectOnMapType.FOOD_FLESH },
                /*ingFoodQuantity = */ 11
                ));

        Rows.Add(CharacterType.GAZ_MASTER, //Gaz Master
            new MonsterDataRow(
                /*GoldValue = */ 5000,
                /*ListTaskGroupType.TaskGroupBonus = */ new List<TaskGroupType>{  TaskGroupType.DIGGING, TaskGroupType.LABORATORY},
                /*iNbRandomTaskBonus = */ 3,
                /*iNbTaskToken = */ 7,
                /*List<ObjectOnMapType> EatFood = */ new List<ObjectOnMapType> { ObjectOnMapType.FOOD_BLOOD },
                /*ingFoodQuantity = */ 9
                ));

        Rows.Add(CharacterType.FRANKENSTEIN_MONSTER, //Frankenstein 
            new MonsterDataRow(
                /*GoldValue = */ 2500,
                /*ListTaskGroupType.TaskGroupBonus = */ new List<TaskGroupType>{  TaskGroupType.MAINTENANCE},
                /*iNbRandomTaskBonus = */ 3,
                /*iNbTaskToken = */ 6,
                /*List<ObjectOnMapType> EatFood = */ new List<ObjectOnMapType> { ObjectOnMapType.FOOD_FLESH },
                /*ingFoodQuantity = */ 7
                ));

        
        Rows.Add(CharacterType.PUMPKIN_HEAD, // Pumpkin 
            new MonsterDataRow(
                /*GoldValue = */ 4000,
                /*ListTaskGroupType.TaskGroupBonus = */ new List<TaskGroupType>{  TaskGroupType.GATHERING_RESOURCE, TaskGroupType.LABORATORY },
                /*iNbRandomTaskBonus = */ 3,
                /*iNbTaskToken = */ 5,
                /*List<ObjectOnMapType> EatFood = */ new List<ObjectOnMapType> { ObjectOnMapType.FOOD_FLESH },
                /*ingFoodQuantity = */ 8
                ));

        Rows.Add(CharacterType.MEDUSA, // Medusa
            new MonsterDataRow(
                /*GoldValue = */ 4000, 
                /*ListTaskGroupType.TaskGroupBonus = */new List<TaskGroupType>{  TaskGroupType.CUTTING_WOOD, TaskGroupType.STORE_RESSOURCES },
                /*iNbRandomTaskBonus = */ 3,
                /*iNbTaskToken = */ 5,
                /*List<ObjectOnMapType> EatFood = */ new List<ObjectOnMapType> { ObjectOnMapType.FOOD_FLESH },
                /*ingFoodQuantity = */ 11
                ));

        Rows.Add(CharacterType.NOSFERATUS, // Nosferatus
            new MonsterDataRow(
                /*GoldValue = */ 4500, 
                /*ListTaskGroupType.TaskGroupBonus = */new List<TaskGroupType>{  TaskGroupType.COMMUNICATION},
                /*iNbRandomTaskBonus = */ 3,
                /*iNbTaskToken = */ 6,
                /*List<ObjectOnMapType> EatFood = */ new List<ObjectOnMapType> { ObjectOnMapType.FOOD_BLOOD },
                /*ingFoodQuantity = */ 9
                ));

        Rows.Add(CharacterType.DR_FRANKENSTEIN, // Dr Frankenstein 
            new MonsterDataRow(
                /*GoldValue = */ 4000, 
                /*ListTaskGroupType.TaskGroupBonus = */new List<TaskGroupType>{  TaskGroupType.GATHERING_RESOURCE, TaskGroupType.DIGGING },
                /*iNbRandomTaskBonus = */ 3,
                /*iNbTaskToken = */ 5,
                /*List<ObjectOnMapType> EatFood = */ new List<ObjectOnMapType> { ObjectOnMapType.FOOD_BLOOD },
                /*ingFoodQuantity = */ 8));

        // STORE_RESSOURCES is listed twice. The list keeps duplicates, so any code that counts
        // bonuses per entry counts this group twice.
        Rows.Add(CharacterType.TYRE, // Tyre 
            new MonsterDataRow(
                /*GoldValue = */ 2000, 
                /*ListTaskGroupType.TaskGroupBonus = */new List<TaskGroupType>{  TaskGroupType.STORE_RESSOURCES, TaskGroupType.STORE_RESSOURCES },
                /*iNbRandomTaskBonus = */ 3,
                /*iNbTaskToken = */ 6,
                /*List<ObjectOnMapType> EatFood = */ new List<ObjectOnMapType> { ObjectOnMapType.FOOD_BONE },
                /*ingFoodQuantity = */ 5));

        // COMMUNICATION appears twice in this list. The same repetition occurs for THE_WITCH,
        // INVISIBLE_MAN, THE_BLOB and CAPTAIN_SCARECROW.
        Rows.Add(CharacterType.PSYCHOPATH, // Psycopath 
            new MonsterDataRow(
                /*GoldValue = */ 4000,
                /*ListTaskGroupType.TaskGroupBonus = */new List<TaskGroupType>{  TaskGroupType.COMMUNICATION, TaskGroupType.COMMUNICATION },
                /*iNbRandomTaskBonus = */ 3,
                /*iNbTaskToken = */ 7,
                /*List<ObjectOnMapType> EatFood = */ new List<ObjectOnMapType> { ObjectOnMapType.FOOD_FLESH },
                /*ingFoodQuantity = */ 7));

        // Has the top token count of 8 and shares the top price of 5000 with GAZ_MASTER.
        Rows.Add(CharacterType.THE_WITCH, // The Witch
            new MonsterDataRow(
                /*GoldValue = */ 5000,
                /*ListTaskGroupType.TaskGroupBonus = */new List<TaskGroupType>{  TaskGroupType.LABORATORY, TaskGroupType.LABORATORY },
                /*iNbRandomTaskBonus = */ 3,
                /*iNbTaskToken = */ 8,
                /*List<ObjectOnMapType> EatFood = */ new List<ObjectOnMapType> { ObjectOnMapType.FOOD_FLESH },
                /*ingFoodQuantity = */ 7));

        Rows.Add(CharacterType.INVISIBLE_MAN, // The Invisible Man 
            new MonsterDataRow(
                /*GoldValue = */ 4000, 
                /*ListTaskGroupType.TaskGroupBonus = */new List<TaskGroupType>{  TaskGroupType.STORE_RESSOURCES, TaskGroupType.STORE_RESSOURCES },
                /*iNbRandomTaskBonus = */ 3,
                /*iNbTaskToken = */ 5,
                /*List<ObjectOnMapType> EatFood = */ new List<ObjectOnMapType> { ObjectOnMapType.FOOD_BLOOD },
                /*ingFoodQuantity = */ 5));

        Rows.Add(CharacterType.THE_BLOB, // The Blob 
            new MonsterDataRow(
                /*GoldValue = */ 4000,
                /*ListTaskGroupType.TaskGroupBonus = */new List<TaskGroupType>{  TaskGroupType.FIRE, TaskGroupType.FIRE },
                /*iNbRandomTaskBonus = */ 3,
                /*iNbTaskToken = */ 6,
                /*List<ObjectOnMapType> EatFood = */ new List<ObjectOnMapType> { ObjectOnMapType.FOOD_FLESH },
                /*ingFoodQuantity = */ 7));

        Rows.Add(CharacterType.CAPTAIN_SCARECROW, // Captain scarecrow
            new MonsterDataRow(
                /*GoldValue = */ 4500,
                /*ListTaskGroupType.TaskGroupBonus = */new List<TaskGroupType>{  TaskGroupType.COOKING, TaskGroupType.COOKING },
                /*iNbRandomTaskBonus = */ 3,
                /*iNbTaskToken = */ 6,
                /*List<ObjectOnMapType> EatFood = */ new List<ObjectOnMapType> { ObjectOnMapType.FOOD_BRAIN },
                /*ingFoodQuantity = */ 7));

        // No inline comment names this entry. It is keyed by CharacterType.RICHARD_ELLIS, and its
        // values match NOSFERATUS apart from the diet.
        Rows.Add(CharacterType.RICHARD_ELLIS,
            new MonsterDataRow(
                /*GoldValue = */ 4500,
                /*ListTaskGroupType.TaskGroupBonus = */new List<TaskGroupType>{  TaskGroupType.COMMUNICATION},
                /*iNbRandomTaskBonus = */ 3,
                /*iNbTaskToken = */ 6,
                /*List<ObjectOnMapType> EatFood = */ new List<ObjectOnMapType> { ObjectOnMapType.FOOD_FLESH },
                /*ingFoodQuantity = */ 7));

        // None of these had a row and no table gives their values: they all take the mummy's (the
        // crypt's other undead). The crypt offers the first two from the start (CryptBase), the
        // merchants sell the first; the rank reward, the graves, the coffin event and the debug
        // panel name the other three.
        foreach (CharacterType eUndead in new CharacterType[] { CharacterType.FIRST_MONSTER_ID, CharacterType.SKELETON, CharacterType.VAMPIRE_DRACULA, CharacterType.CLOWN, CharacterType.SUCCUBUS })
        {
            Rows.Add(eUndead,
                new MonsterDataRow(
                    /*GoldValue = */ 4000,
                    /*ListTaskGroupType.TaskGroupBonus = */ new List<TaskGroupType> { TaskGroupType.STORE_RESSOURCES },
                    /*iNbRandomTaskBonus = */ 3,
                    /*iNbTaskToken = */ 5,
                    /*List<ObjectOnMapType> EatFood = */ new List<ObjectOnMapType> { ObjectOnMapType.FOOD_FLESH },
                    /*ingFoodQuantity = */ 11
                    ));
        }
    }
}
