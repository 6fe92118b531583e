/*
 * Declares the level and item-category enums and an interface whose members both take a Newtonsoft
 * JObject.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using UnityEngine;

public enum LevelID
{
    LEVEL_1,
    LEVEL_2,
    LEVEL_3,
    /// <summary>
    /// NB_LEVEL follows the three levels, so its value is 3, their count.
    /// </summary>
    NB_LEVEL
}

public enum ItemCategory
{
    NONE,
    FOOD_NOT_PERICHABLE,
    FOOD_PERICHABLE,
    FURNITURE,
    PAPER_AD,
    CONSTRUCT_MAT,
    OTHER_MATERIAL,
    PRECIOUS,
    BODY_PART,
    WEAPON,
    CONSUMABLE,
    WEARABLE,
    RESEARCH_POINT,
    NB_CATEGORY
}

public interface ISaveLoad
{
    void AddData(JObject oData);
    void GetData(JObject oData);
}
