/*
 * Defines a serializable record of 30 public fields describing one item, filled by a single
 * constructor that copies its arguments in order. The int fields from _METAL to
 * _MUSH_ROOM_TESTIBOULE_FOOD each hold the count for one material, so a row stores quantities side
 * by side rather than in a collection. _ITEM_CATEGORY comes last.
 */
using UnityEngine;

[System.Serializable]
public class ItemsDataRow
{
	public int _GoldValue;
	public float _PrestigeFactor;
	public float _Evilness;
	public float _EvilnessRange;
	public bool _Sellable;
	public bool _InCrate;
	public int _CraftQuantityProduce;
	public float _TimeInHour;
	/// <summary>
	/// Adding a material requires a new field, a new constructor parameter and an updated argument
	/// list in every call that constructs this type.
	/// </summary>
	public int _METAL;
	public int _METAL_PLATE;
	public int _COG;
	public int _PROCESSOR;
	public int _GOLD;
	public int _GOLD_NUGGET;
	public int _WOOD_NORMAL;
	public int _PLANK_WOOD_NORMAL;
	public int _WOOD_EVIL;
	public int _PLANK_WOOD_EVIL;
	public int _STONE;
	public int _STONE_BRICK;
	public int _SPIDER_POISON;
	public int _SPIDER_THREAD;
	public int _FOOD_FLESH;
	public int _FOOD_BONE;
	public int _FOOD_BLOOD;
	public int _FOOD_BRAIN;
	public int _MUSH_ROOM_VIOLET_FOOD;
	public int _MUSH_ROOM_DOTTIE_FOOD;
	public int _MUSH_ROOM_TESTIBOULE_FOOD;
	public ItemCategory _ITEM_CATEGORY;
	
	/// <summary>
	/// Takes all 30 values by position in field order. Most neighbouring parameters are int, so
	/// inserting or reordering one would shift material counts into the wrong fields with no
	/// compile error.
	/// </summary>
	public ItemsDataRow (int GoldValue, float PrestigeFactor, float Evilness, float EvilnessRange, bool Sellable, bool InCrate, int CraftQuantityProduce, float TimeInHour, int METAL, int METAL_PLATE, int COG, int PROCESSOR, int GOLD, int GOLD_NUGGET, int WOOD_NORMAL, int PLANK_WOOD_NORMAL, int WOOD_EVIL, int PLANK_WOOD_EVIL, int STONE, int STONE_BRICK, int SPIDER_POISON, int SPIDER_THREAD, int FOOD_FLESH, int FOOD_BONE, int FOOD_BLOOD, int FOOD_BRAIN, int MUSH_ROOM_VIOLET_FOOD, int MUSH_ROOM_DOTTIE_FOOD, int MUSH_ROOM_TESTIBOULE_FOOD, ItemCategory ITEM_CATEGORY)
	{
		_GoldValue = GoldValue;
		_PrestigeFactor = PrestigeFactor;
		_Evilness = Evilness;
		_EvilnessRange = EvilnessRange;
		_Sellable = Sellable;
		_InCrate = InCrate;
		_CraftQuantityProduce = CraftQuantityProduce;
		_TimeInHour = TimeInHour;
		_METAL = METAL;
		_METAL_PLATE = METAL_PLATE;
		_COG = COG;
		_PROCESSOR = PROCESSOR;
		_GOLD = GOLD;
		_GOLD_NUGGET = GOLD_NUGGET;
		_WOOD_NORMAL = WOOD_NORMAL;
		_PLANK_WOOD_NORMAL = PLANK_WOOD_NORMAL;
		_WOOD_EVIL = WOOD_EVIL;
		_PLANK_WOOD_EVIL = PLANK_WOOD_EVIL;
		_STONE = STONE;
		_STONE_BRICK = STONE_BRICK;
		_SPIDER_POISON = SPIDER_POISON;
		_SPIDER_THREAD = SPIDER_THREAD;
		_FOOD_FLESH = FOOD_FLESH;
		_FOOD_BONE = FOOD_BONE;
		_FOOD_BLOOD = FOOD_BLOOD;
		_FOOD_BRAIN = FOOD_BRAIN;
		_MUSH_ROOM_VIOLET_FOOD = MUSH_ROOM_VIOLET_FOOD;
		_MUSH_ROOM_DOTTIE_FOOD = MUSH_ROOM_DOTTIE_FOOD;
		_MUSH_ROOM_TESTIBOULE_FOOD = MUSH_ROOM_TESTIBOULE_FOOD;
		_ITEM_CATEGORY = ITEM_CATEGORY;
	}
}
