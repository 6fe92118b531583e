using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// The monsters each bed serves (ObjectOnMapMonsterBed.m_oCharacterTypeBed), as the bed's name
	/// says; the generic bed and the victim's bed serve any monster (RANDOM, chosen: no code names
	/// their sleepers).
	/// </summary>
	static readonly Dictionary<ObjectOnMapType, CharacterType[]> s_oBedMonsters = new Dictionary<ObjectOnMapType, CharacterType[]>
	{
		{ ObjectOnMapType.BED_GENERIC, new CharacterType[] { CharacterType.RANDOM } },
		{ ObjectOnMapType.BED_VICTIM, new CharacterType[] { CharacterType.RANDOM } },
		{ ObjectOnMapType.BED_ZOMBIE, new CharacterType[] { CharacterType.ZOMBIE } },
		{ ObjectOnMapType.BED_VAMPIRE, new CharacterType[] { CharacterType.VAMPIRE_DRACULA, CharacterType.NOSFERATUS } },
		{ ObjectOnMapType.BED_WEREWOLF_PRETTY, new CharacterType[] { CharacterType.WEREWOLF } },
		{ ObjectOnMapType.BED_MUMMY_SKELETON, new CharacterType[] { CharacterType.MUMMY, CharacterType.SKELETON } },
		{ ObjectOnMapType.BED_GAZ_MASTER, new CharacterType[] { CharacterType.GAZ_MASTER } },
	};

	/// <summary>
	/// The machines that craft (ObjectOnMapCrafter), each the class whose crafting task takes its
	/// products (CrafterDataBase's rows).
	/// </summary>
	static readonly Dictionary<ObjectOnMapType, Func<GameObject, ObjectOnMapType, ObjectOnMapCrafter>> s_oFurnitureCrafters = new Dictionary<ObjectOnMapType, Func<GameObject, ObjectOnMapType, ObjectOnMapCrafter>>
	{
		{ ObjectOnMapType.KITCHEN, NewCrafterPrefab<ObjectOnMapKitchen> },
		{ ObjectOnMapType.SMOKER, NewCrafterPrefab<ObjectOnMapSmokeHouse> },
		{ ObjectOnMapType.PRESS, NewCrafterPrefab<ObjectOnMapPress> },
		{ ObjectOnMapType.CHEMISTRY, NewCrafterPrefab<ObjectOnMapPotion> },
		{ ObjectOnMapType.RESEARCH_BENCH_ADVANCED, NewCrafterPrefab<ObjectOnMapResearchBenchAdvanced> },
	};

	// ---------------------------------------------------------------------------------------------
	/// <summary>
	/// The mansion's furniture, set on a floor, one cell each: the monsters' beds, the chairs and
	/// tables the monsters eat at, the lamps and candles, the decorations (those of the traps'
	/// table lure victims to the cells below them and please them), the fridge, the crafting
	/// machines, the butcher table and the healing pad; the garden's fountain and flowers, set on
	/// the ground as the stone fountain and the flower are. What the electricity table powers
	/// draws its power at its plug and works only when powered. The medieval shield, which the
	/// tombstones drop, is a stack on the ground as the other loot.
	/// </summary>
	static void BuildFurniturePrefabs(GameObject oRoot)
	{
		GUIProvider oGUIProvider = oRoot.GetComponentInChildren<GUIProvider>(true);
		SetGUIPrefab(oGUIProvider, GUIProvider.GUIType.GENT_TEXT, NewUIPrefab<TMPro.TextMeshProUGUI>("GentText").gameObject);
		SetGUIPrefab(oGUIProvider, GUIProvider.GUIType.TRAP_START, NewWidgets(NewPrefab<ProgressionGUI>("TrapStart")).gameObject);
		SetGUIPrefab(oGUIProvider, GUIProvider.GUIType.WRONG_ROOM_TYPE, NewPrefab<Transform>("WrongRoomType").gameObject);
		// The evilness a floor or a decoration being set adds (its label).
		SetGUIPrefab(oGUIProvider, GUIProvider.GUIType.EVILNESS_GUI, NewUIPrefab<TMPro.TextMeshProUGUI>("EvilnessGUI").gameObject);

		Dictionary<ObjectOnMapType, GameObject> oFurniture = new Dictionary<ObjectOnMapType, GameObject>();

		// A bed: turned as the player sets it, the sleeper's head laid at its centre; it types its
		// room, a bedroom (ROOM_BEDROOM), the victims' bed a victims' room (ROOM_VICTIM), as a
		// table its kitchen (chosen: the ranks ask for these rooms, no code names their objects).
		foreach (KeyValuePair<ObjectOnMapType, CharacterType[]> oBedMonsters in s_oBedMonsters)
		{
			ObjectOnMapMonsterBed oBed = NewBuildPrefab<ObjectOnMapMonsterBed>(oRoot, oBedMonsters.Key);
			oBed.m_oCharacterTypeBed = new List<CharacterType>(oBedMonsters.Value);
			oBed.m_oHeadPos = new GameObject[] { NewCellPoint("Head", oBed.gameObject, 0, 0) };
			oBed.gameObject.AddComponent<ObjectOnMapFuncGridRotate>();
			oBed.gameObject.AddComponent<ObjectOnMapFuncActiveOnRoomType>().m_oRoomType = oBedMonsters.Key == ObjectOnMapType.BED_VICTIM ? RoomType.ROOM_VICTIM : RoomType.ROOM_BEDROOM;
			oFurniture.Add(oBedMonsters.Key, oBed.gameObject);
		}

		// A chair: turned as the player sets it to face a table, the sitter's body at its centre
		// whichever way it faces.
		foreach (ObjectOnMapType eChair in new ObjectOnMapType[] { ObjectOnMapType.BASIC_CHAIR, ObjectOnMapType.SKELETON_CHAIR, ObjectOnMapType.ARM_CHAIR })
		{
			ObjectOnMapChair oChair = NewBuildPrefab<ObjectOnMapChair>(oRoot, eChair);
			GameObject oSeat = NewCellPoint("Seat", oChair.gameObject, 0, 0);
			oChair.m_oSitPosition = new SitConfig[(int)ObjectOnMapFuncGridRotate.Angle.NB_SIDE];
			for (int i = 0; i < oChair.m_oSitPosition.Length; ++i)
			{
				oChair.m_oSitPosition[i] = new SitConfig();
				oChair.m_oSitPosition[i].m_oBodyRootPosition = oSeat;
			}
			oChair.gameObject.AddComponent<ObjectOnMapFuncGridRotate>();
			oFurniture.Add(eChair, oChair.gameObject);
		}

		// A table: one plate at its centre, for the chair facing it; it works in a kitchen
		// (ROOM_KITCHEN, chosen: the code names no room for it).
		foreach (ObjectOnMapType eTable in new ObjectOnMapType[] { ObjectOnMapType.BASIC_TABLE, ObjectOnMapType.SKELETON_TABLE })
		{
			ObjectOnMapTable oTable = NewBuildPrefab<ObjectOnMapTable>(oRoot, eTable);
			oTable.m_oPlatePositionList = new GameObject[] { NewCellPoint("Plate", oTable.gameObject, 0, 0) };
			oTable.gameObject.AddComponent<ObjectOnMapFuncActiveOnRoomType>().m_oRoomType = RoomType.ROOM_KITCHEN;
			oFurniture.Add(eTable, oTable.gameObject);
		}

		// A lamp lights the cells around it (its range, the class's default); a candle while lit,
		// a worker lighting it again when it has burnt out (ObjectOnMapFuncReload), its flame
		// shown meanwhile.
		foreach (ObjectOnMapType eLamp in new ObjectOnMapType[] { ObjectOnMapType.LAMP, ObjectOnMapType.SKELETON_LAMP })
		{
			oFurniture.Add(eLamp, NewLightPrefab(oRoot, eLamp, NewPrefab<ObjectOnMapFurnitureLight>(eLamp.ToString())).gameObject);
		}
		foreach (ObjectOnMapType eCandle in new ObjectOnMapType[] { ObjectOnMapType.CANDLE, ObjectOnMapType.CANDLE_SKULLHEAD })
		{
			// Its reload comes first on its object: the candle spends it as it is enabled.
			GameObject oCandleObject = NewPrefab<ObjectOnMapFuncReload>(eCandle.ToString()).gameObject;
			ObjectOnMapFurnitureCandle oCandle = NewLightPrefab(oRoot, eCandle, oCandleObject.AddComponent<ObjectOnMapFurnitureCandle>());
			oCandle.m_oFlameSprites = new List<tk2dSprite> { NewSprite(oCandle.m_oLight) };
			oFurniture.Add(eCandle, oCandleObject);
		}

		// A decoration spreads the item table's evilness around it.
		foreach (ObjectOnMapType eDecoration in ItemsDataBase.S_DECORATIONS)
		{
			ObjectOnMapFurniture oDecoration = NewBuildPrefab<ObjectOnMapFurniture>(oRoot, eDecoration);
			oDecoration.gameObject.AddComponent<ObjectOnMapFuncCircularEvilness>();
			oFurniture.Add(eDecoration, oDecoration.gameObject);
		}
		foreach (ObjectOnMapType eGarden in new ObjectOnMapType[] { ObjectOnMapType.FOUNTAIN_GOLD, ObjectOnMapType.FLOWER_SPIKE, ObjectOnMapType.FLOWER_TONG })
		{
			NewBuildPrefab<ObjectOnMapBuildGround>(oRoot, eGarden);
		}

		// The fridge: a store of two slots whose food keeps while it is powered; it takes the food
		// that rots.
		ObjectOnMapFurniture oFridge = NewBuildPrefab<ObjectOnMapFurniture>(oRoot, ObjectOnMapType.FRIDGE);
		oFridge.gameObject.AddComponent<ObjectOnMapFuncStorageFridge>().m_oItemCategoryListDefaultSelected = new ItemCategory[] { ItemCategory.FOOD_PERICHABLE };
		oFurniture.Add(ObjectOnMapType.FRIDGE, oFridge.gameObject);

		// The crafting machines, each with the place its worker stands (the smoker is picked by
		// the cursor in the map editor too). (The foundry, ObjectOnMapFoundry, has no row: its
		// recipes, read as it is placed, throw, so it gets no prefab.)
		foreach (KeyValuePair<ObjectOnMapType, Func<GameObject, ObjectOnMapType, ObjectOnMapCrafter>> oCrafter in s_oFurnitureCrafters)
		{
			oFurniture.Add(oCrafter.Key, oCrafter.Value(oRoot, oCrafter.Key).gameObject);
		}
		NewMapInput(oFurniture[ObjectOnMapType.SMOKER], 1f, 1f);

		// The butcher table: the body part cut up lies at its centre. The healing pad: the
		// patient lies on it, the doctor stands below it.
		ObjectOnMapBucherTable oButcherTable = NewBuildPrefab<ObjectOnMapBucherTable>(oRoot, ObjectOnMapType.BUTCHER_TABLE);
		oButcherTable.m_oBodyPosition = new GameObject[] { NewCellPoint("Body", oButcherTable.gameObject, 0, 0) };
		oFurniture.Add(ObjectOnMapType.BUTCHER_TABLE, oButcherTable.gameObject);
		ObjectOnMapHealing oHealing = NewBuildPrefab<ObjectOnMapHealing>(oRoot, ObjectOnMapType.HEALING);
		oHealing.m_oPatientPosition = new WorkingPosition[] { NewWidgets(NewCellPoint("Patient", oHealing.gameObject, 0, 0).AddComponent<WorkingPosition>()) };
		oHealing.m_oDoctorPosition = new WorkingPosition[] { NewWidgets(NewCellPoint("Doctor", oHealing.gameObject, 0, 1).AddComponent<WorkingPosition>()) };
		oFurniture.Add(ObjectOnMapType.HEALING, oHealing.gameObject);

		foreach (KeyValuePair<ObjectOnMapType, GameObject> oEntry in oFurniture)
		{
			TrapsRow oLure;
			if (TrapsBase.Instance.Rows.TryGetValue(oEntry.Key, out oLure)) AddLure(oEntry.Value, oLure._NbVictims);
			ElectricityDataRow oPower;
			if (ElectricityDataBase.Instance.Rows.TryGetValue(oEntry.Key, out oPower))
			{
				AddPlug(oPower._ElectricityOutputPerHourInHeavyUse != 0f ? oEntry.Value.AddComponent<ObjectOnMapFuncEnergyConsumeVariable>() : oEntry.Value.AddComponent<ObjectOnMapFuncEnergyConsume>());
				oEntry.Value.AddComponent<ObjectOnMapFuncActiveOnEnergy>();
			}
		}

		foreach (TombstoneRow oTombstone in TombstoneBase.Instance.Rows)
		{
			EnsureQuantityPrefabs(oRoot, oTombstone._LootInTomb.SelectMany(o => o.m_oCraftLoot.m_oObjectOnMapTypeValueList.Keys).ToArray());
		}
	}

	/// <summary>
	/// A child of oParent at the centre of the cell iRight cells right of and iDown cells below its
	/// first.
	/// </summary>
	static GameObject NewCellPoint(string sName, GameObject oParent, int iRight, int iDown)
	{
		GameObject oChild = NewChild(sName, oParent);
		oChild.transform.localPosition = new Vector3(F_CELL_SIZE * (iRight + 0.5f), -F_CELL_SIZE * (iDown + 0.5f), 0f);
		return oChild;
	}

	/// <summary>
	/// The prefab of eType, oLight's object, a furniture that lights the cells of its range while it
	/// works: drawn and destructible as NewBuildPrefab's furniture is, its light (a Light2D, shown
	/// while lit), the zone of the cells it lights and the zone it shows.
	/// </summary>
	static T NewLightPrefab<T>(GameObject oRoot, ObjectOnMapType eType, T oLight) where T : ObjectOnMapFurnitureLight
	{
		SetObjectOnMapPrefab(oRoot, eType, oLight.gameObject);
		SetBuildLook(oLight);
		oLight.m_oLight = NewCellPoint("Light", oLight.gameObject, 0, 0);
		oLight.m_oLight.AddComponent<Light2D>();
		oLight.m_oObjectOnMapFuncCircularZone = oLight.gameObject.AddComponent<ObjectOnMapFuncCircularZoneTrigger>();
		oLight.m_oObjectOnMapFuncCircularZoneLightDisplay = oLight.gameObject.AddComponent<ObjectOnMapFuncCircularLightDisplay>();
		return oLight;
	}

	/// <summary>
	/// What lures victims to a decoration (its row of the traps' table: which victims, how many,
	/// how long, how it pleases them): the places they stand at, one a victim it holds, in the row
	/// below it from its left; the room's watch; the cool-down after they leave.
	/// </summary>
	static void AddLure(GameObject oObject, int iNbVictims)
	{
		for (int i = 0; i < iNbVictims; ++i)
		{
			NewWidgets(NewCellPoint("VictimPosition" + i, oObject, i, 1).AddComponent<WorkingPosition>()).eCharacterType = CharacterFamily.VICTIM;
		}
		oObject.AddComponent<ObjectOnMapFuncWorkingPoint>();
		oObject.AddComponent<ObjectOnMapFuncRoomTriggerAttract>();
		oObject.AddComponent<ObjectOnMapFuncCoolDown>();
		oObject.AddComponent<ObjectOnMapFuncDistract>();
	}
}
