using System;
using System.Collections.Generic;
using UnityEngine;

public static partial class Scenes
{
	// ---------------------------------------------------------------------------------------------
	/// <summary>
	/// The mansion's structure besides the wooden floor and wall, the doors and the generic
	/// storage the building and economy areas build: every other floor and wall of the game's
	/// types (FLOOR_*, WALL_*, each its FloorType or WallType of the same name), the hidden, exit
	/// and priority doors (their DoorType), the storages, and two things the inventory drops that
	/// the player does not build (no build button: not an ObjectOnMapBuild): the crate an item kept
	/// in crates is dropped in, and evilium (as a stack, until RulesManager counts it instead).
	/// (Nothing spawns a rock or a web on the ground: they have no prefab.)
	/// </summary>
	static void BuildStructurePrefabs(GameObject oRoot)
	{
		foreach (ObjectOnMapType eType in Enum.GetValues(typeof(ObjectOnMapType)))
		{
			string sName = eType.ToString();
			if (sName.StartsWith("FLOOR_") && ObjectOnMapPrefab(oRoot, eType) == null)
			{
				// Two floors are spelt otherwise in FloorType.
				FloorType eFloor = eType == ObjectOnMapType.FLOOR_CHECKED_BOARD ? FloorType.FLOOR_CHECKERBOARD
					: eType == ObjectOnMapType.FLOOR_HEXAGON ? FloorType.FLOOR_HEXAGONE : (FloorType)Enum.Parse(typeof(FloorType), sName);
				NewBuildPrefab<ObjectOnMapFloor>(oRoot, eType).m_eFloorType = eFloor;
			}
			else if (sName.StartsWith("WALL_") && ObjectOnMapPrefab(oRoot, eType) == null)
			{
				NewBuildPrefab<ObjectOnMapWall>(oRoot, eType).m_eWallType = (WallType)Enum.Parse(typeof(WallType), sName.Replace("WALL_", "").Replace("TAPESTRY_", ""));
			}
		}

		foreach (KeyValuePair<ObjectOnMapType, DoorType> oDoor in new Dictionary<ObjectOnMapType, DoorType> { { ObjectOnMapType.DOOR_HIDE, DoorType.HIDDEN_DOOR },
			{ ObjectOnMapType.DOOR_EXIT, DoorType.EXIT_DOOR }, { ObjectOnMapType.DOOR_PRIORITY, DoorType.PRIORITY_DOOR } })
		{
			NewBuildPrefab<ObjectOnMapDoor>(oRoot, oDoor.Key).m_oDoorType = oDoor.Value;
		}

		// The gold chest: furniture whose sprite shows how full it is (one look, no art).
		ObjectOnMapFurniture oChest = NewBuildPrefab<ObjectOnMapFurniture>(oRoot, ObjectOnMapType.STORAGE_CHEST_GOLD);
		ObjectOnMapFuncStorageChest oChestStorage = oChest.gameObject.AddComponent<ObjectOnMapFuncStorageChest>();
		oChestStorage.m_oChestSprite = oChest.GetComponentInChildren<tk2dSprite>(true);
		oChestStorage.m_oChestSpriteID = new ChestSprite[] { new ChestSprite() };
		oChestStorage.m_oItemCategoryListDefaultSelected = new ItemCategory[] { ItemCategory.PRECIOUS };

		// The stockpiles on the ground, as the generic storage (2 x 2 cells, one slot a cell), each
		// taking the item table's categories its name says.
		foreach (KeyValuePair<ObjectOnMapType, ItemCategory[]> oStockpile in new Dictionary<ObjectOnMapType, ItemCategory[]> {
			{ ObjectOnMapType.STORAGE_FOOD, new ItemCategory[] { ItemCategory.FOOD_PERICHABLE, ItemCategory.FOOD_NOT_PERICHABLE } },
			{ ObjectOnMapType.STORAGE_GOLD, new ItemCategory[] { ItemCategory.PRECIOUS } },
			{ ObjectOnMapType.STORAGE_ITEMS, new ItemCategory[] { ItemCategory.WEAPON, ItemCategory.CONSUMABLE, ItemCategory.WEARABLE } },
			{ ObjectOnMapType.STORAGE_MATERIALS, new ItemCategory[] { ItemCategory.CONSTRUCT_MAT, ItemCategory.OTHER_MATERIAL } } })
		{
			ObjectOnMapBuildGround oStorage = NewBuildPrefab<ObjectOnMapBuildGround>(oRoot, oStockpile.Key);
			oStorage.m_iGridWidth = 2;
			oStorage.m_iGridHeight = 2;
			oStorage.gameObject.AddComponent<ObjectOnMapFuncStorageWoodArea>().m_oItemCategoryListDefaultSelected = oStockpile.Value;
		}

		ObjectOnMapCrate oCrate = NewQuantityPrefab<ObjectOnMapCrate>(oRoot, ObjectOnMapType.CRATE);
		oCrate.m_oIconContainPos = NewChild("IconContainPos", oCrate.gameObject);
		EnsureQuantityPrefabs(oRoot, ObjectOnMapType.EVILIUM);
	}
}
