using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static partial class Scenes
{
	// ---------------------------------------------------------------------------------------------
	/// <summary>
	/// The pools of the map: ObjectOnMapManager (one prefab a ObjectOnMapType, the pool index being
	/// the type), ObjectOnMapIcons, and CharacterSpawn's four pools (the index being the type's offset
	/// from the first victim, monster, hunter and forest creature type).
	/// </summary>
	static void BuildPools(GameObject oRoot)
	{
		GameObject oPools = NewChild("Pools", oRoot);
		m_oSpriteMaterial = new Material((Shader)null);
		m_oSpriteMaterial.name = "Sprites";

		ObjectOnMapManager oObjectOnMapManager = NewChild<ObjectOnMapManager>("ObjectOnMapManager", oPools);
		oObjectOnMapManager.m_oPrefabList = new GameObject[(int)ObjectOnMapType.LAST_TYPE];
		oRoot.GetComponentInChildren<MapSaveLoad>(true).m_oObjectOnMapPool = oObjectOnMapManager;

		ObjectOnMapIcons oObjectOnMapIcons = NewChild<ObjectOnMapIcons>("ObjectOnMapIcons", oPools);
		oObjectOnMapIcons.m_oObjectOnMapManager = oObjectOnMapManager;
		oObjectOnMapIcons.m_oPrefabList = new GameObject[(int)ObjectOnMapType.LAST_TYPE];
		// A type's icon in the interface (prices, lists): its image, its quantity texts and crate
		// (no art: the same icon for each type). Its image is its own (the build menu's buttons
		// colour it there).
		ObjectOnMapIcon oIcon = NewUIPrefab<ObjectOnMapIcon>("ObjectOnMapIcon");
		oIcon.gameObject.AddComponent<UnityEngine.UI.Image>();
		// Its tap zone (the inventory grid selects the type's objects with it).
		oIcon.gameObject.AddComponent<Object2DInputEvent>();
		NewWidgets(oIcon);
		for (int i = 0; i < oObjectOnMapIcons.m_oPrefabList.Length; ++i)
		{
			oObjectOnMapIcons.m_oPrefabList[i] = oIcon.gameObject;
		}

		CharacterSpawn oCharacterSpawn = NewChild<CharacterSpawn>("CharacterSpawn", oPools);
		oCharacterSpawn.m_oVictimPool = NewPool("VictimPool", oPools, new GameObject[CharacterType.____LAST_VICTIM_TYPE - CharacterType.FIRST_VICTIM]);
		oCharacterSpawn.m_oMonsterPool = NewPool("MonsterPool", oPools, new GameObject[CharacterType.____LAST_MONSTER_TYPE - CharacterType.FIRST_MONSTER_ID]);
		oCharacterSpawn.m_oHunterPool = NewPool("HunterPool", oPools, new GameObject[CharacterType.____LAST_HUNTER_TYPE - CharacterType.FIRST_HUNTER_ID]);
		oCharacterSpawn.m_oForestCreaturePool = NewPool("ForestCreaturePool", oPools, new GameObject[CharacterType.____LAST_FOREST_CREATUR_TYPE - CharacterType.FIRST_FOREST_CREATURE_ID]);

		BuildMapObjectPrefabs(oRoot);
		BuildCharacterPrefabs(oRoot);
	}

	// ---------------------------------------------------------------------------------------------
	/// <summary>
	/// Sets the prefab ObjectOnMapManager copies for eType; other areas call it from their hooks.
	/// </summary>
	public static void SetObjectOnMapPrefab(GameObject oRoot, ObjectOnMapType eType, GameObject oPrefab)
	{
		oRoot.GetComponentInChildren<ObjectOnMapManager>(true).m_oPrefabList[(int)eType] = oPrefab;
	}

	/// <summary>
	/// Sets the prefab CharacterSpawn's pools copy for eType.
	/// </summary>
	public static void SetCharacterPrefab(GameObject oRoot, CharacterType eType, GameObject oPrefab)
	{
		CharacterSpawn oCharacterSpawn = oRoot.GetComponentInChildren<CharacterSpawn>(true);
		if (eType >= CharacterType.FIRST_FOREST_CREATURE_ID) oCharacterSpawn.m_oForestCreaturePool.m_oPrefabList[eType - CharacterType.FIRST_FOREST_CREATURE_ID] = oPrefab;
		else if (eType >= CharacterType.FIRST_HUNTER_ID) oCharacterSpawn.m_oHunterPool.m_oPrefabList[eType - CharacterType.FIRST_HUNTER_ID] = oPrefab;
		else if (eType >= CharacterType.FIRST_MONSTER_ID) oCharacterSpawn.m_oMonsterPool.m_oPrefabList[eType - CharacterType.FIRST_MONSTER_ID] = oPrefab;
		else oCharacterSpawn.m_oVictimPool.m_oPrefabList[(int)eType] = oPrefab;
	}

	/// <summary>
	/// The prefab ObjectOnMapManager copies for eType, null while none is set.
	/// </summary>
	public static GameObject ObjectOnMapPrefab(GameObject oRoot, ObjectOnMapType eType)
	{
		return oRoot.GetComponentInChildren<ObjectOnMapManager>(true).m_oPrefabList[(int)eType];
	}

	/// <summary>
	/// A prefab of a map object of type eType holding a T (with its sprite where the class draws
	/// one), set in ObjectOnMapManager's list.
	/// </summary>
	public static T NewObjectOnMapPrefab<T>(GameObject oRoot, ObjectOnMapType eType) where T : ObjectOnMap
	{
		T oObjectOnMap = NewPrefab<T>(eType.ToString());
		SetObjectOnMapPrefab(oRoot, eType, oObjectOnMap.gameObject);
		return oObjectOnMap;
	}

	/// <summary>
	/// The material the sprites share (the sprite collection's, no art).
	/// </summary>
	public static Material m_oSpriteMaterial;

	/// <summary>
	/// The drawing of a map object: a child with its sprite, kept in depth order (SpriteDepth).
	/// </summary>
	public static tk2dSprite NewSprite(GameObject oParent)
	{
		tk2dSprite oSprite = NewChild<tk2dSprite>("Sprite", oParent);
		oSprite.GetComponent<Renderer>().sharedMaterial = m_oSpriteMaterial;
		oSprite.gameObject.AddComponent<SpriteDepth>();
		return oSprite;
	}

	/// <summary>
	/// The colouring of oObject's sprites (GameSpriteColor: tints, preview and stone looks).
	/// </summary>
	public static GameSpriteColor NewSpriteColor(GameObject oObject, params tk2dSprite[] oSprites)
	{
		GameSpriteColor oSpriteColor = oObject.AddComponent<GameSpriteColor>();
		oSpriteColor.m_otk2dSpriteList = oSprites;
		oSpriteColor.m_oSprite = new SpriteRenderer[0];
		return oSpriteColor;
	}

	/// <summary>
	/// The quad a sprite draws in (vertices bottom left, bottom right, top left, top right), for
	/// the scripts that bend it.
	/// </summary>
	public static Mesh NewQuadMesh(float fWidth, float fHeight)
	{
		Mesh oMesh = new Mesh();
		oMesh.vertices = new Vector3[] { new Vector3(-fWidth / 2f, 0f, 0f), new Vector3(fWidth / 2f, 0f, 0f), new Vector3(-fWidth / 2f, fHeight, 0f), new Vector3(fWidth / 2f, fHeight, 0f) };
		oMesh.triangles = new int[] { 0, 2, 1, 2, 3, 1 };
		return oMesh;
	}

	/// <summary>
	/// A building on the grid drawn by its sprite (ObjectOnMapFuncSpriteBuild), tinted while
	/// previewed or built (GameSpriteColor). Furniture, walls and doors can be damaged, burnt
	/// and repaired (ObjectOnMapFuncDestructible, with the class's solidity and the heat that
	/// lights it).
	/// </summary>
	public static T NewBuildPrefab<T>(GameObject oRoot, ObjectOnMapType eType) where T : ObjectOnMapBuild
	{
		T oBuild = NewObjectOnMapPrefab<T>(oRoot, eType);
		SetBuildLook(oBuild);
		return oBuild;
	}

	/// <summary>
	/// What every building's prefab has (NewBuildPrefab's, a light's): its sprite, tinted, the
	/// floor's evilness, and what can be damaged.
	/// </summary>
	static void SetBuildLook(ObjectOnMapBuild oBuild)
	{
		tk2dSprite oSprite = NewSprite(oBuild.gameObject);
		NewSpriteColor(oBuild.gameObject, oSprite);
		oBuild.gameObject.AddComponent<ObjectOnMapFuncSpriteBuild>().m_oCurrentSpriteList = new tk2dSprite[] { oSprite };
		// A floor adds the item table's evilness to its cell.
		if (oBuild is ObjectOnMapFloor) oBuild.gameObject.AddComponent<ObjectOnMapFuncFloorEvilness>();
		if (oBuild is ObjectOnMapFurniture || oBuild is ObjectOnMapWall || oBuild is ObjectOnMapDoor) oBuild.gameObject.AddComponent<ObjectOnMapFuncDestructible>();
	}

	/// <summary>
	/// Where a worker stands to use the object (a cell below it).
	/// </summary>
	public static void NewWorkingPosition(GameObject oObject)
	{
		GameObject oWorkingPosition = NewChild("WorkingPosition", oObject);
		oWorkingPosition.transform.localPosition = new Vector3(F_CELL_SIZE * 0.5f, -F_CELL_SIZE * 1.5f, 0f);
		NewWidgets(oWorkingPosition.AddComponent<WorkingPosition>());
	}

	/// <summary>
	/// A scenery object (grass, graves...) drawn by one sprite among its variants.
	/// </summary>
	public static T NewEnvironnementPrefab<T>(GameObject oRoot, ObjectOnMapType eType) where T : ObjectOnMapEnvironnement
	{
		T oEnvironnement = NewObjectOnMapPrefab<T>(oRoot, eType);
		oEnvironnement.m_oTreeSprite = NewSprite(oEnvironnement.gameObject);
		oEnvironnement.m_oSprite_ToID = new int[] { 0 };
		return oEnvironnement;
	}

	/// <summary>
	/// A stack of things on the ground (T, an ObjectOnMapQuantityType naming its type): it rolls
	/// and is carried (collider, body, its sprite moving with it), counts in the inventory and is
	/// picked by the cursor in its cell.
	/// </summary>
	public static T NewQuantityPrefab<T>(GameObject oRoot, ObjectOnMapType eType) where T : ObjectOnMapQuantityType
	{
		T oQuantity = NewObjectOnMapPrefab<T>(oRoot, eType);
		oQuantity.m_eObjectType = eType;
		oQuantity.gameObject.AddComponent<BoxCollider2D>();
		oQuantity.gameObject.AddComponent<Rigidbody2D>();
		oQuantity.gameObject.AddComponent<ObjectOnMapFuncInsideInventory>();
		tk2dSprite oSprite = NewSprite(oQuantity.gameObject);
		oQuantity.gameObject.AddComponent<ObjectOnMapFuncMovingSprite>().m_oSprite = oSprite;
		NewSpriteColor(oQuantity.gameObject, oSprite);
		NewMapInput(oQuantity.gameObject, 1f, 1f);
		return oQuantity;
	}

	/// <summary>
	/// A stack (NewQuantityPrefab) of each of eTypes that has no prefab yet: what several areas
	/// take or drop.
	/// </summary>
	public static void EnsureQuantityPrefabs(GameObject oRoot, params ObjectOnMapType[] eTypes)
	{
		foreach (ObjectOnMapType eType in eTypes)
		{
			if (ObjectOnMapPrefab(oRoot, eType) == null) NewQuantityPrefab<ObjectOnMapQuantityType>(oRoot, eType);
		}
	}

	/// <summary>
	/// A thing a character equips (T: a weapon, a wearable, a consumable) of eType unless it has a
	/// prefab: a stack of one (the game equips one: EquipementManager.GiveEquipement) with its
	/// equipment function and what it shows on its holder.
	/// </summary>
	public static void EnsureEquipementPrefab<T>(GameObject oRoot, ObjectOnMapType eType) where T : ObjectOnMapFuncEquipement
	{
		if (ObjectOnMapPrefab(oRoot, eType) != null) return;
		ObjectOnMapQuantityType oEquipement = NewQuantityPrefab<ObjectOnMapQuantityType>(oRoot, eType);
		oEquipement.m_iMaxQuantity = 1;
		oEquipement.gameObject.AddComponent<T>().m_oEquipementDisplay = NewChild("EquipementDisplay", oEquipement.gameObject);
	}

	/// <summary>
	/// The materials several areas take, make or drop, as stacks on the ground counted in the
	/// inventory.
	/// </summary>
	public static readonly ObjectOnMapType[] S_SHARED_MATERIALS =
	{
		ObjectOnMapType.WOOD_NORMAL, ObjectOnMapType.WOOD_EVIL, ObjectOnMapType.STONE, ObjectOnMapType.METAL, ObjectOnMapType.GOLD,
	};

	/// <summary>
	/// The map objects that map generation places: trees, mushrooms, grass, the cemetery and its
	/// door, the road, the nests and the border spawn (with no creature to spawn: the creatures'
	/// area sets their spawn settings and the creatures' prefabs), the food, the shared materials,
	/// the letter box, and every item the game's tables drop, sell or make (BuildItemPrefabs).
	/// </summary>
	static void BuildMapObjectPrefabs(GameObject oRoot)
	{
		ObjectOnMapTree oTree = NewObjectOnMapPrefab<ObjectOnMapTree>(oRoot, ObjectOnMapType.TREE);
		oTree.m_oTreeSprite = NewSprite(oTree.gameObject);
		oTree.m_oTreeSprite.gameObject.AddComponent<MeshFilter>().sharedMesh = NewQuadMesh(F_CELL_SIZE * 2f, F_CELL_SIZE * 3f);
		oTree.m_oTreeSprite.gameObject.AddComponent<TreeBend2DMesh>();
		oTree.gameObject.AddComponent<ObjectOnMapFuncProximity>();
		NewMapInput(oTree.gameObject, 2f, 3f);

		foreach (ObjectOnMapType eMushroom in new ObjectOnMapType[] { ObjectOnMapType.MUSH_ROOM_VIOLET, ObjectOnMapType.MUSH_ROOM_DOTTIE, ObjectOnMapType.MUSH_ROOM_TESTIBOULE })
		{
			ObjectOnMapMushroom oMushroom = NewObjectOnMapPrefab<ObjectOnMapMushroom>(oRoot, eMushroom);
			NewSprite(oMushroom.gameObject);
			NewMapInput(oMushroom.gameObject, 1f, 1f);
		}

		NewEnvironnementPrefab<ObjectOnMapEnvironnement>(oRoot, ObjectOnMapType.GRASS);
		NewEnvironnementPrefab<ObjectOnMapCemetary>(oRoot, ObjectOnMapType.CEMETARY);
		NewEnvironnementPrefab<ObjectOnMapEnvironnement>(oRoot, ObjectOnMapType.CEMETARY_DOOR);

		ObjectOnMapRoad oRoad = NewBuildPrefab<ObjectOnMapRoad>(oRoot, ObjectOnMapType.ROAD);
		oRoad.m_oSprite_ToID = new int[] { 0 };

		foreach (ObjectOnMapType eNest in new ObjectOnMapType[] { ObjectOnMapType.SPIDER_NEST, ObjectOnMapType.SPAWN_TREE_MONSTER })
		{
			ObjectOnMapNest oNest = NewObjectOnMapPrefab<ObjectOnMapNest>(oRoot, eNest);
			oNest.m_oCreatureCreatePos = NewChild("CreatureCreatePos", oNest.gameObject);
			// The spider nest spawns as SpanwConfig's defaults say (chosen): a small spider once
			// enabled, up to 10; the tree monsters' nest nothing.
			oNest.m_oForestCreatureSpawnConfig = eNest == ObjectOnMapType.SPIDER_NEST ? new[] { new SpanwConfig() } : new SpanwConfig[0];
			NewSprite(oNest.gameObject);
		}
		ObjectOnMapSpawnBorder oSpawnBorder = NewObjectOnMapPrefab<ObjectOnMapSpawnBorder>(oRoot, ObjectOnMapType.SPAWN_BORDER);
		oSpawnBorder.m_oForestCreatureSpawnConfig = new SpanwConfig[0];

		// The food: the monsters' (FoodManager drops the team's), fresh and smoked, the kitchen's
		// meals (ObjectOnMapFoodCooked) and the mushrooms' (ObjectOnMapMushroomFood). Each rots or
		// keeps as FoodManager says of its kind.
		FoodManager oFoodManager = oRoot.GetComponentInChildren<FoodManager>(true);
		foreach (ObjectOnMapType eFood in new ObjectOnMapType[] { ObjectOnMapType.FOOD_FLESH, ObjectOnMapType.FOOD_BONE, ObjectOnMapType.FOOD_BLOOD, ObjectOnMapType.FOOD_BRAIN,
			ObjectOnMapType.FLESH_FOOD_SMOKED, ObjectOnMapType.BLOOD_FOOD_SMOKED, ObjectOnMapType.BRAIN_FOOD_SMOKED,
			ObjectOnMapType.FOOD_COOKED_FLESH, ObjectOnMapType.FOOD_COOKED_BLOOD, ObjectOnMapType.FOOD_COOKED_BRAIN, ObjectOnMapType.FOOD_MEATBALL,
			ObjectOnMapType.MUSH_ROOM_VIOLET_FOOD, ObjectOnMapType.MUSH_ROOM_DOTTIE_FOOD, ObjectOnMapType.MUSH_ROOM_TESTIBOULE_FOOD })
		{
			ObjectOnMapFood oFood;
			if (CrafterDataBase.Instance.Rows[ObjectOnMapType.KITCHEN]._ItemsCraft.Contains(eFood)) oFood = NewQuantityPrefab<ObjectOnMapFoodCooked>(oRoot, eFood);
			else if (eFood >= ObjectOnMapType.MUSH_ROOM_VIOLET_FOOD && eFood <= ObjectOnMapType.MUSH_ROOM_TESTIBOULE_FOOD) oFood = NewQuantityPrefab<ObjectOnMapMushroomFood>(oRoot, eFood);
			else oFood = NewQuantityPrefab<ObjectOnMapFood>(oRoot, eFood);
			oFood.m_oFXPerishing = NewHidden("FXPerishing", oFood.gameObject);
			oFood.m_bPerichable = oFoodManager.IsPerichable(eFood);
		}

		// The materials the map gives and several areas take, make or drop (the workers' harvest,
		// the crafts, the shops' money, the cheat codes): wood, evil wood, stone, metal, gold.
		foreach (ObjectOnMapType eMaterial in S_SHARED_MATERIALS)
		{
			NewQuantityPrefab<ObjectOnMapQuantityType>(oRoot, eMaterial);
		}

		ObjectOnMapMailBox oMailBox = NewBuildPrefab<ObjectOnMapMailBox>(oRoot, ObjectOnMapType.LETTER_BOX);
		oMailBox.m_oMailBoxMailEmpty = NewChild("MailEmpty", oMailBox.gameObject);
		oMailBox.m_oMailBoxMailFilled = NewHidden("MailFilled", oMailBox.gameObject);
		oMailBox.m_oMailBoxMailClosed = NewHidden("MailClosed", oMailBox.gameObject);

		BuildItemPrefabs(oRoot);
	}

	/// <summary>
	/// A prefab for every object the game's tables drop, sell or make: the items the item table
	/// gives a category (the sandbox's starting items; the furniture is built, the body parts are
	/// the victims area's), the weapons (weaponBase), the characters'
	/// default weapons and loot, the bodies' loot (CharacterDataBase, BodyDataBase, as CharacterConfigurator and
	/// ObjectOnMapBodyPart read them), the merchants' goods (MarchandDataBase) and the crafters'
	/// products (CrafterDataBase). Each is a stack on the ground; a weapon, a wearable or a
	/// consumable (the item table's category) is equipped.
	/// </summary>
	static void BuildItemPrefabs(GameObject oRoot)
	{
		HashSet<ObjectOnMapType> oTypes = new HashSet<ObjectOnMapType>(weaponBase.Instance.Rows.Keys);
		oTypes.UnionWith(ItemsDataBase.Instance.Rows.Where(o => o.Value._ITEM_CATEGORY != ItemCategory.NONE && o.Value._ITEM_CATEGORY != ItemCategory.FURNITURE
			&& o.Value._ITEM_CATEGORY != ItemCategory.BODY_PART).Select(o => o.Key));
		foreach (CharacterDataRow oRow in CharacterDataBase.Instance.Rows.Values)
		{
			oTypes.UnionWith(oRow._LootPossible.SelectMany(o => o.m_oCraftLoot.m_oObjectOnMapTypeValueList.Keys));
			oTypes.UnionWith(oRow._LootAlways.Select(o => (ObjectOnMapType)o[1]));
			oTypes.Add(oRow._DefaultWeapon);
		}
		oTypes.Remove(ObjectOnMapType.NO_OBJECT);
		oTypes.UnionWith(BodyDataBase.Instance.Rows.Values.SelectMany(o => o._Loot).Select(o => (ObjectOnMapType)o[1]));
		oTypes.UnionWith(MarchandDataBase.Instance.Rows.Values.SelectMany(o => o._ItemSelling.Concat(o._RareItemSelling)).Where(o => o != null).Select(o => o.Second));
		oTypes.UnionWith(CrafterDataBase.Instance.Rows.Values.SelectMany(o => o._ItemsCraft));

		foreach (ObjectOnMapType eType in oTypes)
		{
			switch (ItemsDataBase.Instance.Rows[eType]._ITEM_CATEGORY)
			{
				case ItemCategory.WEAPON: EnsureEquipementPrefab<ObjectOnMapFuncEquipementWeapon>(oRoot, eType); break;
				case ItemCategory.WEARABLE: EnsureEquipementPrefab<ObjectOnMapFuncEquipementWearable>(oRoot, eType); break;
				case ItemCategory.CONSUMABLE: EnsureEquipementPrefab<ObjectOnMapFuncEquipementConsumable>(oRoot, eType); break;
				default: EnsureQuantityPrefabs(oRoot, eType); break;
			}
		}
	}

	/// <summary>
	/// The zone where the cursor picks a map object standing on the ground (its sprite's box,
	/// fWidth x fHeight cells above its foot), seen by the player's camera.
	/// </summary>
	public static Object2DInputEvent NewMapInput(GameObject oObject, float fWidth, float fHeight)
	{
		Object2DInputEvent oInput = oObject.AddComponent<Object2DInputEvent>();
		oInput.m_eInputCamera = Object2DInputEventManager.InputCamera.PLAYER_CAMERA;
		oInput.m_fWidth = fWidth * F_CELL_SIZE;
		oInput.m_fHeight = fHeight * F_CELL_SIZE;
		oInput.m_vAnchorPosition = new Vector2(0f, oInput.m_fHeight * 0.5f);
		return oInput;
	}

	/// <summary>
	/// The layer of the characters' hit boxes, which projectiles' rays look for.
	/// </summary>
	public const int I_LAYER_CHARACTER_HIT = 8;

	/// <summary>
	/// One prefab a character type of CharacterSpawn's four pools (the types GetTempCharacter and
	/// the debug panel spawn): the monsters, the forest creatures, the hunters and the victims.
	/// Victims and hunters have one skin of blank sprites (no art) for their display to pick;
	/// victims talk.
	/// </summary>
	static void BuildCharacterPrefabs(GameObject oRoot)
	{
		for (CharacterType eType = CharacterType.FIRST_MONSTER_ID; eType < CharacterType.____LAST_MONSTER_TYPE; ++eType)
		{
			NewCharacterPrefab<Monster, MonsterAI>(oRoot, eType, CharacterFamily.MONSTER);
		}
		for (CharacterType eType = CharacterType.FIRST_FOREST_CREATURE_ID; eType < CharacterType.____LAST_FOREST_CREATUR_TYPE; ++eType)
		{
			// The nests, the border spawn and the tree monsters' event play its appear animation.
			NewCharacterPrefab<ForestCreature, ForestCreatureAI>(oRoot, eType, CharacterFamily.FOREST_CREATURE).gameObject.AddComponent<AnimateScale>();
		}
		for (CharacterType eType = CharacterType.FIRST_HUNTER_ID; eType < CharacterType.____LAST_HUNTER_TYPE; ++eType)
		{
			Hunter oHunter = NewCharacterPrefab<Hunter, HunterAI>(oRoot, eType, CharacterFamily.HUNTER);
			oHunter.m_oCharacterDisplay.m_oAlternateBody_Head = new CharacterDisplay.Head_Body[] { new CharacterDisplay.Head_Body() };
		}
		for (CharacterType eType = CharacterType.FIRST_VICTIM; eType < CharacterType.____LAST_VICTIM_TYPE; ++eType)
		{
			Victim oVictim = NewCharacterPrefab<Victim, VictimAI>(oRoot, eType, CharacterFamily.VICTIM);
			oVictim.m_oCharacterTalk = NewWidgets(NewChild<CharacterTalk>("Talk", oVictim.gameObject));
			oVictim.m_oCharacterDisplay.m_oAlternateBody_Head = new CharacterDisplay.Head_Body[] { new CharacterDisplay.Head_Body() };
		}
	}

	/// <summary>
	/// A character's prefab, set in CharacterSpawn's pool of its family: the character (TCharacter)
	/// and its AI (TAI), its move along paths (CharacterMove and A*'s Seeker), its display (a root
	/// with body, head, hat, tool and shadow; the body squashes and sways, the head nods), its colouring, its
	/// visibility, the collider that keeps characters apart and the zone the cursor picks it by
	/// (a cell wide, two high). The display comes first on the
	/// object: it wakes (no skin picked) before the character, whose OnEnable picks its skin.
	/// </summary>
	public static TCharacter NewCharacterPrefab<TCharacter, TAI>(GameObject oRoot, CharacterType eType, CharacterFamily eFamily)
		where TCharacter : Character where TAI : CharacterAI
	{
		CharacterDisplay oDisplay = NewPrefab<CharacterDisplay>(eType.ToString());
		GameObject oObject = oDisplay.gameObject;
		TCharacter oCharacter = oObject.AddComponent<TCharacter>();
		oCharacter.m_eCharacterType = eType;
		oCharacter.m_eCharacterFamily = eFamily;

		oDisplay.m_oRoot = NewChild("Display", oObject);
		oDisplay.m_oBody = NewSprite(oDisplay.m_oRoot);
		oDisplay.m_oBody.name = "Body";
		oDisplay.m_oBody.gameObject.AddComponent<Squeesh>();
		oDisplay.m_oBody.gameObject.AddComponent<CharacterBalancing>();
		oDisplay.m_oHead = NewSprite(oDisplay.m_oBody.gameObject);
		oDisplay.m_oHead.name = "Head";
		oDisplay.m_oHeadBalance = oDisplay.m_oHead.gameObject.AddComponent<Balance>();
		oDisplay.m_oHat = NewChild("Hat", oDisplay.m_oHead.gameObject);
		oDisplay.m_oTool = NewChild("Tool", oDisplay.m_oBody.gameObject);
		oDisplay.m_oShadow = NewChild("Shadow", oDisplay.m_oRoot);

		TAI oAI = oObject.AddComponent<TAI>();
		oAI.m_oCharacter = oCharacter;
		CharacterMove oMove = oObject.AddComponent<CharacterMove>();
		oMove.m_oCharacterAI = oAI;
		oMove.m_oMoverGameObject = oObject;
		oMove.m_oSeeker = oObject.AddComponent<Pathfinding.Seeker>();
		oAI.m_oCharacterMove = oMove;

		oCharacter.m_oCharaterAI = oAI;
		oCharacter.m_oCharacterMove = oMove;
		oCharacter.m_oCharacterDisplay = oDisplay;
		oCharacter.m_oSpriteColor = NewSpriteColor(oObject, oDisplay.m_oBody, oDisplay.m_oHead);
		oCharacter.m_oCharacterVisibility = oObject.AddComponent<CharacterVisibility>();
		oCharacter.m_oCharacterVisibility.m_oCharacter = oCharacter;
		oDisplay.m_oBody.GetComponent<CharacterBalancing>().m_oCharacterMove = oMove;
		oDisplay.m_oGUISmoothGaugeList = NewChild<GUISmoothList>("Gauges", oDisplay.m_oRoot);
		oCharacter.m_oBetweenCharacterCollision = oObject.AddComponent<CircleCollider2D>();
		// The box projectiles hit (Projectile looks for the character on its collider's parent),
		// half a cell round, on its own layer.
		GameObject oHitBox = NewChild("HitBox", oObject);
		oHitBox.layer = I_LAYER_CHARACTER_HIT;
		oHitBox.AddComponent<CircleCollider2D>().radius = 0.5f * F_CELL_SIZE;
		NewMapInput(oObject, 1f, 2f);

		SetCharacterPrefab(oRoot, eType, oObject);
		return oCharacter;
	}
}
