/*
 * Maps each crafting station type to the list of item types it can produce, filled once in the
 * private constructor behind the static Instance. Each entry is a CrafterDataRow wrapping one
 * list, and items keep the order written here. A station without a row has no entry, so the
 * indexer throws KeyNotFoundException for it and TryGetValue returns false.
 */
using UnityEngine;
using System.Collections.Generic;

public class CrafterDataBase 
{
    /// <summary>
    /// Created during type initialisation, so a duplicate key passed to Add in the constructor
    /// would make the type fail to initialise.
    /// </summary>
    public static CrafterDataBase Instance = new CrafterDataBase();
    public static EnumComparer<ObjectOnMapType> comparerObjectOnMapType = new EnumComparer<ObjectOnMapType>();
    public Dictionary<ObjectOnMapType, CrafterDataRow> Rows = new Dictionary<ObjectOnMapType, CrafterDataRow>(comparerObjectOnMapType);
    #region Constructor

    private CrafterDataBase()
    {
        // Each station maps to the products it offers. An item may appear under only some
        // stations, and consumables crafted at CHEMISTRY need a matching ConsumableBase row to
        // have an effect.
        Rows.Add(ObjectOnMapType.KITCHEN, new CrafterDataRow(
            new List<ObjectOnMapType>()
            {
                ObjectOnMapType.FOOD_COOKED_FLESH,
                ObjectOnMapType.FOOD_COOKED_BLOOD,
                ObjectOnMapType.FOOD_COOKED_BRAIN,
                ObjectOnMapType.FOOD_MEATBALL
            }));

        // SMOKER offers smoked forms of the same three foods that KITCHEN cooks, but no meatball.
        Rows.Add(ObjectOnMapType.SMOKER, new CrafterDataRow(
            new List<ObjectOnMapType>()
            {
                ObjectOnMapType.BLOOD_FOOD_SMOKED,
                ObjectOnMapType.BRAIN_FOOD_SMOKED,
                ObjectOnMapType.FLESH_FOOD_SMOKED,
            }));


        // PRESS_DESK and PRESS are separate keys with one product each: LETTER and
        // NEWS_PAPER_ANYONE.
        Rows.Add(ObjectOnMapType.PRESS_DESK, new CrafterDataRow(
            new List<ObjectOnMapType>()
            {
                ObjectOnMapType.LETTER,
            }));

        Rows.Add(ObjectOnMapType.PRESS, new CrafterDataRow(
            new List<ObjectOnMapType>()
            {
                ObjectOnMapType.NEWS_PAPER_ANYONE,
            }));

        Rows.Add(ObjectOnMapType.BENCH_BASIC, new CrafterDataRow(
            new List<ObjectOnMapType>()
            {
                ObjectOnMapType.GOLD,
                ObjectOnMapType.COG,
                ObjectOnMapType.STONE_BRICK,
                ObjectOnMapType.GOLD_NUGGET,
            }));

        // BENCH_ADVANCED also has an ElectricityDataBase row, with output -200 and heavy-use
        // output -500. BENCH_BASIC has no row there.
        Rows.Add(ObjectOnMapType.BENCH_ADVANCED, new CrafterDataRow(
            new List<ObjectOnMapType>()
            {
                ObjectOnMapType. PLANK_WOOD_NORMAL,
                ObjectOnMapType. PLANK_WOOD_EVIL,
                ObjectOnMapType. METAL_PLATE,
            }));

        // SPAM_COMPUTER likewise has an ElectricityDataBase row, at -150.
        Rows.Add(ObjectOnMapType.SPAM_COMPUTER, new CrafterDataRow(
            new List<ObjectOnMapType>()
            {
                ObjectOnMapType.SPAM,
            }));

        // These nine potions match the potion keys in ConsumableBase.
        // POTION_WALKING_SPEED has a consumable row but no station here.
        Rows.Add(ObjectOnMapType.CHEMISTRY, new CrafterDataRow(
            new List<ObjectOnMapType>()
            {
                ObjectOnMapType.POTION_IMMUNE_HEAL_1,
                ObjectOnMapType.POTION_IMMUNE_HEAL_2,
                ObjectOnMapType.POTION_STAMINA,
                ObjectOnMapType.POTION_STOP_FIRE,
                ObjectOnMapType.POTION_STOP_BLEED,
                ObjectOnMapType.POTION_STOP_POISON,
                ObjectOnMapType.POTION_STRENGH,
                ObjectOnMapType.POTION_MIND,
                ObjectOnMapType.POTION_DEXTERITY
            }));

        // Each research bench yields a single point type, and only the advanced bench appears in
        // ElectricityDataBase.
        Rows.Add(ObjectOnMapType.RESEARCH_BENCH_BASIC, new CrafterDataRow(
            new List<ObjectOnMapType>()
            {
                ObjectOnMapType.RESEARCH_POINT_BASIC,
        }));

        Rows.Add(ObjectOnMapType.RESEARCH_BENCH_ADVANCED, new CrafterDataRow(
        new List<ObjectOnMapType>()
        {
                ObjectOnMapType.RESEARCH_POINT_ADVANCED,
        }));
    }
    #endregion
}
