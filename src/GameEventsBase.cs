/*
 * Holds a fixed catalog of named game events in one shared GameEventsBase.Instance, each mapped to
 * a GameEventsRow of six tuning values. GameEventsRow is a plain serializable record whose
 * constructor copies its arguments into public fields. GameEventsBase fills a string-keyed
 * dictionary with 67 rows when its static Instance is created. The rows fall into groups by
 * GameEventType: four OTHER or SPECIAL_EVENT entries with zero day and delta values, GOOD_EVENT
 * entries whose _DayMin ranges from 10 to 50, and BAD_EVENT and HUNTER_ATTACK entries that start
 * at day 0 with nonzero difficulties. Callers read entries by event name through Instance.Rows.
 */
using System.Collections.Generic;

/// <summary>
/// Marks the row for serialization, so serializers that honor this attribute, such as Unity's, can
/// store the public fields below.
/// </summary>
[System.Serializable]
public class GameEventsRow
{
	/// <summary>
	/// The fields are public and writable. A change made to a row held in GameEventsBase.Instance
	/// is seen by every later lookup of that event name.
	/// </summary>
	public int _DayMin;
	public float _DeltaTimeMinDay;
	public bool _CanBeRepeated;
	/// <summary>
	/// _Proba is 1 or 2 for the OTHER, SPECIAL_EVENT and GOOD_EVENT rows. It is 0.2 for most
	/// BAD_EVENT and HUNTER_ATTACK rows and 0.1 for EventOneSpider and EventTwoSpiders. Nothing
	/// here scales or normalizes these values.
	/// </summary>
	public float _Proba;
	public GameEventType _EventType;
	/// <summary>
	/// _Difficulty is 0 for every OTHER, SPECIAL_EVENT and GOOD_EVENT row, and ranges from 1 to 80
	/// for BAD_EVENT and HUNTER_ATTACK rows.
	/// </summary>
	public float _Difficulty;
	
	/// <summary>
	/// Parameters map one to one, in order, onto the underscored fields. Every call passes all six
	/// by position, so reordering parameters of the same type, such as the floats DeltaTimeMinDay,
	/// Proba and Difficulty, would swap values with no compile error.
	/// </summary>
	public GameEventsRow (int DayMin, float DeltaTimeMinDay, bool CanBeRepeated, float Proba, GameEventType EventType, float Difficulty)
	{
		_DayMin = DayMin;
		_DeltaTimeMinDay = DeltaTimeMinDay;
		_CanBeRepeated = CanBeRepeated;
		_Proba = Proba;
		_EventType = EventType;
		_Difficulty = Difficulty;
	}
}

public class GameEventsBase
{
	/// <summary>
	/// Private, so the catalog exists only as Instance. Rows is an instance field, so its
	/// initializer runs before this body even though it is declared after Instance. Dictionary.Add
	/// throws ArgumentException on a repeated key, and the default string comparer is
	/// case-sensitive, so each event name must be unique exactly as written.
	/// </summary>
	private GameEventsBase()
	{
		Rows.Add("EventMarchandMonsterPhone", new GameEventsRow (0, 0, true, 1, GameEventType.OTHER, 0.0f));
		Rows.Add("EventMarchandItemPhone", new GameEventsRow (0, 0, true, 1, GameEventType.OTHER, 0.0f));
		Rows.Add("EventMarchandFoodPhone", new GameEventsRow (0, 0, true, 1, GameEventType.OTHER, 0.0f));
		Rows.Add("EventHunterGroupVillager", new GameEventsRow (0, 0, true, 2, GameEventType.SPECIAL_EVENT, 0.0f));
		Rows.Add("EventMarchandFood", new GameEventsRow (13, 3, true, 2, GameEventType.GOOD_EVENT, 0.0f));
		Rows.Add("EventMarchandMonster", new GameEventsRow (13, 3, true, 2, GameEventType.GOOD_EVENT, 0.0f));
		Rows.Add("EventMarchandItem", new GameEventsRow (13, 3, true, 2, GameEventType.GOOD_EVENT, 0.0f));
		Rows.Add("EventUnderTaker", new GameEventsRow (13, 5, true, 1, GameEventType.GOOD_EVENT, 0.0f));
		Rows.Add("EventVampireBar", new GameEventsRow (13, 5, true, 1, GameEventType.GOOD_EVENT, 0.0f));
		Rows.Add("EventComic-con", new GameEventsRow (15, 5, true, 1, GameEventType.GOOD_EVENT, 0.0f));
		Rows.Add("EventSales", new GameEventsRow (20, 5, true, 1, GameEventType.GOOD_EVENT, 0.0f));
		Rows.Add("EventNecromancer", new GameEventsRow (20, 5, true, 1, GameEventType.GOOD_EVENT, 0.0f));
		Rows.Add("EventVillageParty", new GameEventsRow (20, 5, true, 1, GameEventType.GOOD_EVENT, 0.0f));
		Rows.Add("EventCorpseBurger", new GameEventsRow (23, 5, true, 1, GameEventType.GOOD_EVENT, 0.0f));
		Rows.Add("EventChampigonHallucinogenes", new GameEventsRow (23, 5, true, 1, GameEventType.GOOD_EVENT, 0.0f));
		Rows.Add("EventGoths", new GameEventsRow (23, 5, true, 1, GameEventType.GOOD_EVENT, 0.0f));
		Rows.Add("EventTombRider", new GameEventsRow (25, 5, true, 1, GameEventType.GOOD_EVENT, 0.0f));
		Rows.Add("EventBloodMoon", new GameEventsRow (30, 5, true, 1, GameEventType.GOOD_EVENT, 0.0f));
		// EventGhost is one of six rows with CanBeRepeated false, along with EventCoffin,
		// EventChest and the three EventColonelSkeleton entries.
		Rows.Add("EventGhost", new GameEventsRow (30, 5, false, 1, GameEventType.GOOD_EVENT, 0.0f));
		Rows.Add("EventLootBox", new GameEventsRow (40, 5, true, 1, GameEventType.GOOD_EVENT, 0.0f));
		Rows.Add("EventCoffin", new GameEventsRow (50, 5, false, 1, GameEventType.GOOD_EVENT, 0.0f));
		Rows.Add("EventChest", new GameEventsRow (50, 5, false, 1, GameEventType.GOOD_EVENT, 0.0f));
		Rows.Add("EventSuspicionHitman", new GameEventsRow (50, 5, true, 1, GameEventType.GOOD_EVENT, 0.0f));
		Rows.Add("EventSuspicionHacker", new GameEventsRow (50, 5, true, 1, GameEventType.GOOD_EVENT, 0.0f));
		// The EventColonelSkeleton rows are not listed in _DayMin order: Easy uses 10, Hard 20 and
		// the plain entry 13.
		Rows.Add("EventColonelSkeletonEasy", new GameEventsRow (10, 5, false, 1, GameEventType.GOOD_EVENT, 0.0f));
		Rows.Add("EventColonelSkeletonHard", new GameEventsRow (20, 5, false, 1, GameEventType.GOOD_EVENT, 0.0f));
		Rows.Add("EventColonelSkeleton", new GameEventsRow (13, 5, false, 1, GameEventType.GOOD_EVENT, 0.0f));
		// Every BAD_EVENT row uses DayMin 0 and Proba 0.2. Only EventVirus has DeltaTimeMinDay 10;
		// the others use 3.
		Rows.Add("EventRainEasy", new GameEventsRow (0, 3, true, 0.2f, GameEventType.BAD_EVENT, 1.0f));
		Rows.Add("EventMonsterTree", new GameEventsRow (0, 3, true, 0.2f, GameEventType.BAD_EVENT, 10.0f));
		Rows.Add("EventVirus", new GameEventsRow (0, 10, true, 0.2f, GameEventType.BAD_EVENT, 20.0f));
		Rows.Add("EventCutRoad", new GameEventsRow (0, 3, true, 0.2f, GameEventType.BAD_EVENT, 20.0f));
		Rows.Add("EventSummerBreak", new GameEventsRow (0, 3, true, 0.2f, GameEventType.BAD_EVENT, 20.0f));
		Rows.Add("EventVillainWeak", new GameEventsRow (0, 3, true, 0.2f, GameEventType.BAD_EVENT, 20.0f));
		Rows.Add("EventRainHard", new GameEventsRow (0, 3, true, 0.2f, GameEventType.BAD_EVENT, 40.0f));
		Rows.Add("EventCutRoadHard", new GameEventsRow (0, 3, true, 0.2f, GameEventType.BAD_EVENT, 40.0f));
		// From here every row is HUNTER_ATTACK, and all use DayMin 0 and DeltaTimeMinDay 3.
		// Difficulty rises from 1.0 for the two spider rows to 80.0 for the last two.
		Rows.Add("EventOneSpider", new GameEventsRow (0, 3, true, 0.1f, GameEventType.HUNTER_ATTACK, 1.0f));
		Rows.Add("EventTwoSpiders", new GameEventsRow (0, 3, true, 0.1f, GameEventType.HUNTER_ATTACK, 1.0f));
		Rows.Add("EventHunterGroup1VillagerUnarmed", new GameEventsRow (0, 3, true, 0.2f, GameEventType.HUNTER_ATTACK, 10.0f));
		Rows.Add("EventHunterGroup2VillagerUnarmed", new GameEventsRow (0, 3, true, 0.2f, GameEventType.HUNTER_ATTACK, 20.0f));
		Rows.Add("EventHunterGroup2RedNeck", new GameEventsRow (0, 3, true, 0.2f, GameEventType.HUNTER_ATTACK, 20.0f));
		Rows.Add("EventHunterGroup2Survivor", new GameEventsRow (0, 3, true, 0.2f, GameEventType.HUNTER_ATTACK, 20.0f));
		Rows.Add("EventHunterGroupGinny", new GameEventsRow (0, 3, true, 0.2f, GameEventType.HUNTER_ATTACK, 20.0f));
		Rows.Add("EventHunterGroup2VillagerArmed", new GameEventsRow (0, 3, true, 0.2f, GameEventType.HUNTER_ATTACK, 25.0f));
		Rows.Add("EventHunterGroupVanHelsingPriestKill", new GameEventsRow (0, 3, true, 0.2f, GameEventType.HUNTER_ATTACK, 30.0f));
		Rows.Add("EventHunterGroupPoliceman", new GameEventsRow (0, 3, true, 0.2f, GameEventType.HUNTER_ATTACK, 30.0f));
		Rows.Add("EventHunterGroup2Survivor1Golf", new GameEventsRow (0, 3, true, 0.2f, GameEventType.HUNTER_ATTACK, 30.0f));
		Rows.Add("EventHunterGroup1Templar", new GameEventsRow (0, 3, true, 0.2f, GameEventType.HUNTER_ATTACK, 30.0f));
		Rows.Add("EventHunterGroup3RedNeckProtect", new GameEventsRow (0, 3, true, 0.2f, GameEventType.HUNTER_ATTACK, 30.0f));
		Rows.Add("EventHunterGroup2RedNeckBat", new GameEventsRow (0, 3, true, 0.2f, GameEventType.HUNTER_ATTACK, 30.0f));
		Rows.Add("EventHunterGroupGinnySurvivorRedneck", new GameEventsRow (0, 3, true, 0.2f, GameEventType.HUNTER_ATTACK, 40.0f));
		Rows.Add("EventHunterGroup2RedNeckBatProtect", new GameEventsRow (0, 3, true, 0.2f, GameEventType.HUNTER_ATTACK, 40.0f));
		Rows.Add("EventHunterGroup2Templar1Shield", new GameEventsRow (0, 3, true, 0.2f, GameEventType.HUNTER_ATTACK, 40.0f));
		Rows.Add("EventHunterGroup2TemplarNoShield1Priest", new GameEventsRow (0, 3, true, 0.2f, GameEventType.HUNTER_ATTACK, 40.0f));
		Rows.Add("EventHunterGroup3SurvivorGolf2Bat1Helmet", new GameEventsRow (0, 3, true, 0.2f, GameEventType.HUNTER_ATTACK, 40.0f));
		Rows.Add("EventHunterGroupLaurie", new GameEventsRow (0, 3, true, 0.2f, GameEventType.HUNTER_ATTACK, 45.0f));
		Rows.Add("EventHunterGroup3RedNeckShotgun", new GameEventsRow (0, 3, true, 0.2f, GameEventType.HUNTER_ATTACK, 50.0f));
		Rows.Add("EventHunterGroupLaurieSurvivorGun", new GameEventsRow (0, 3, true, 0.2f, GameEventType.HUNTER_ATTACK, 50.0f));
		Rows.Add("EventHunterGroup2TemplarNoShield1Shield1Priest", new GameEventsRow (0, 3, true, 0.2f, GameEventType.HUNTER_ATTACK, 50.0f));
		Rows.Add("EventHunterGroup4Survivor2batDiskGolf", new GameEventsRow (0, 3, true, 0.2f, GameEventType.HUNTER_ATTACK, 50.0f));
		Rows.Add("EventHunterGroup3RedNeckDynamit", new GameEventsRow (0, 3, true, 0.2f, GameEventType.HUNTER_ATTACK, 60.0f));
		Rows.Add("EventHunterGroupAsh", new GameEventsRow (0, 3, true, 0.2f, GameEventType.HUNTER_ATTACK, 60.0f));
		Rows.Add("EventHunterGroup5Survivor2ShotgunBatGolf", new GameEventsRow (0, 3, true, 0.2f, GameEventType.HUNTER_ATTACK, 60.0f));
		Rows.Add("EventHunterGroup3TemplarShield1Priest", new GameEventsRow (0, 3, true, 0.2f, GameEventType.HUNTER_ATTACK, 60.0f));
		Rows.Add("EventHunterGroup3TemplarShield2Priest", new GameEventsRow (0, 3, true, 0.2f, GameEventType.HUNTER_ATTACK, 70.0f));
		Rows.Add("EventHunterGroup5SurvivorBatDiskGolfHandHlementShotgun", new GameEventsRow (0, 3, true, 0.2f, GameEventType.HUNTER_ATTACK, 70.0f));
		Rows.Add("EventHunter5GroupSurvivor2Bat3Shotgun", new GameEventsRow (0, 3, true, 0.2f, GameEventType.HUNTER_ATTACK, 80.0f));
		Rows.Add("EventHunterGroupAsh2SurvivorKnifeShotgun", new GameEventsRow (0, 3, true, 0.2f, GameEventType.HUNTER_ATTACK, 80.0f));
	}

	/// <summary>
	/// Built during type initialization, so Rows is already filled through the constructor before
	/// any code can read Instance. The field is not readonly and can be replaced.
	/// </summary>
	public static GameEventsBase Instance = new GameEventsBase();
	
	/// <summary>
	/// Keyed by event name. Looking up a name not added above with the indexer throws
	/// KeyNotFoundException, while TryGetValue returns false.
	/// </summary>
	public Dictionary<string, GameEventsRow> Rows = new Dictionary<string, GameEventsRow>();
}
