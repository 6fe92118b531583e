/*
 * Defines a static research table keyed by ResearchType, built once in a private constructor and
 * exposed through Instance. Each row names one prerequisite research key, two point amounts, the
 * ObjectOnMapType values it is linked to, and title and description localization keys.
 * Prerequisites form chains through the same dictionary, ending at NO_RESEARCH, which is never
 * itself a key. For example, VIRGIN_DETECTOR leads to FIRE_HYDRANT, then
 * ADVANCED_VICTIM_FURNITURE, then NO_RESEARCH. Callers look rows up by key, so the order of the
 * Add calls only matters for duplicate detection.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class ResearchDataRow {
	/// <summary>
	/// Holds the key of another row in ResearchDataBase.Rows that this research depends on.
	/// NO_RESEARCH has no row, so a lookup with it would find nothing.
	/// </summary>
	public ResearchType _ResearchDependency;
	public int _BasicPoint;
	/// <summary>
	/// This is a second amount, separate from _BasicPoint. Rows that leave it at 0 need only basic
	/// points, while ELECTRICITY_ADVANCED uses 0 basic and 10 advanced.
	/// </summary>
	public int _AdvancedPoint;
	/// <summary>
	/// The constructor overwrites this initializer's list with the caller's list, so the new empty
	/// list never survives construction.
	/// </summary>
	public List<ObjectOnMapType> _ObjectOnMapTypeUnlocked = new List<ObjectOnMapType>();
	public LocalizeEnum _Title;
	public LocalizeEnum _Description;
	/// <summary>
	/// The constructor stores the passed list by reference rather than copying it. Later changes to
	/// that list show up in the row, and a null argument leaves the field null.
	/// </summary>
	public ResearchDataRow (ResearchType ResearchDependency, int BasicPoint, int AdvancedPoint, List<ObjectOnMapType> ObjectOnMapTypeUnlocked, LocalizeEnum Title, LocalizeEnum Description)
	{
		_ResearchDependency = ResearchDependency;
		_BasicPoint = BasicPoint;
		_AdvancedPoint = AdvancedPoint;
		_ObjectOnMapTypeUnlocked = ObjectOnMapTypeUnlocked;
		_Title = Title;
		_Description = Description;
	}
}

/// <summary>
/// A singleton research table, reachable only through Instance because the constructor is private.
/// </summary>
public class ResearchDataBase {

	/// <summary>
	/// Static fields initialize in textual order, so this comparer is set before Instance runs the
	/// constructor that builds Rows. If Instance were declared first, the comparer would still be
	/// null at that point, and the Dictionary would fall back to its default key comparer.
	/// </summary>
	public static EnumComparer<ResearchType> comparerResearchType = new EnumComparer<ResearchType> ();
	/// <summary>
	/// Dictionary.Add throws ArgumentException on a duplicate key. A repeated ResearchType in the
	/// constructor would therefore fail the type initializer, and NamesBase-style lazy access to
	/// Instance would then throw.
	/// </summary>
	public Dictionary<ResearchType, ResearchDataRow> Rows = new Dictionary<ResearchType, ResearchDataRow>(comparerResearchType);

	public static ResearchDataBase Instance = new ResearchDataBase ();
	private ResearchDataBase() {
		// The three tool rows, starting with this one, list only NO_OBJECT. They are linked to no
		// map object, unlike the rows that follow.
		Rows.Add (ResearchType.AXE_UPGRADE, new ResearchDataRow (ResearchType.NO_RESEARCH, 10, 0, new List<ObjectOnMapType>{ ObjectOnMapType.NO_OBJECT }, LocalizeEnum.RESEARCH_EVIL_AXE_TITLE, LocalizeEnum.RESEARCH_EVIL_AXE_DESC));
		Rows.Add (ResearchType.BROOM_UPGRADED, new ResearchDataRow (ResearchType.AXE_UPGRADE, 20, 0, new List<ObjectOnMapType>{ ObjectOnMapType.NO_OBJECT }, LocalizeEnum.RESEARCH_BROOM_TITLE, LocalizeEnum.RESEARCH_BROOM_DESC));
		Rows.Add (ResearchType.PICK_AXE_UPGRADE, new ResearchDataRow (ResearchType.AXE_UPGRADE, 5, 0, new List<ObjectOnMapType>{ ObjectOnMapType.NO_OBJECT }, LocalizeEnum.RESEARCH_PICKAXE_TITLE, LocalizeEnum.RESEARCH_PICKAXE_DESC));
		Rows.Add (ResearchType.FOOD_GO_BAD_SMOCKER, new ResearchDataRow (ResearchType.NO_RESEARCH, 10, 0, new List<ObjectOnMapType>{ ObjectOnMapType.SMOKER }, LocalizeEnum.RESEARCH_FOOD_GO_BAD_TITLE, LocalizeEnum.RESEARCH_FOOD_GO_BAD_DESC));
		Rows.Add (ResearchType.HEALING,  	new ResearchDataRow (ResearchType.NO_RESEARCH, 15, 0, new List<ObjectOnMapType>{ ObjectOnMapType.HEALING }, LocalizeEnum.RESEARCH_HEALING_TITLE, LocalizeEnum.RESEARCH_HEALING_DESC));
		Rows.Add (ResearchType.PRESS, new  ResearchDataRow (ResearchType.NO_RESEARCH, 10, 0, new List<ObjectOnMapType>{ ObjectOnMapType.PRESS }, LocalizeEnum.GUI_OBJECT_TITLE_PRESS, LocalizeEnum.GUI_OBJECT_DESC_PRESS));
		// This row depends on SKELETON_TURRET, whose row is added further down. Insertion order
		// does not matter for dependencies, since they are plain key values resolved at lookup
		// time.
		Rows.Add (ResearchType.ADVANCED_BED, new ResearchDataRow (ResearchType.SKELETON_TURRET, 5, 10, new List<ObjectOnMapType>{ ObjectOnMapType.BED_MUMMY_SKELETON, ObjectOnMapType.BED_VAMPIRE, ObjectOnMapType.BED_WEREWOLF_PRETTY, ObjectOnMapType.BED_ZOMBIE , ObjectOnMapType.BED_GAZ_MASTER }, LocalizeEnum.GUI_OBJECT_TITLE_ADVANCED_BED, LocalizeEnum.GUI_OBJECT_DESC_ADVANCED_BED));
		Rows.Add (ResearchType.CHEMISTRY, new ResearchDataRow (ResearchType.HEALING,  5, 15, new  List<ObjectOnMapType>{ ObjectOnMapType.CHEMISTRY },LocalizeEnum.RESEARCH_CHEMISTRY_TITLE, LocalizeEnum.RESEARCH_CHEMISTRY_DESC));
		Rows.Add (ResearchType.FOOD_GO_BAD_FRIDGE, new ResearchDataRow (ResearchType.FOOD_GO_BAD_SMOCKER, 5, 10, new List<ObjectOnMapType>{ ObjectOnMapType.FRIDGE }, LocalizeEnum.RESEARCH_FOOD_GO_BAD_FRIDGE_TITLE, LocalizeEnum.RESEARCH_FOOD_GO_BAD_FRIDGE_DESC));
		// This row depends on ADVANCED_VICTIM_FURNITURE, and VIRGIN_DETECTOR in turn depends on
		// it. Together they form the three-step chain given as the example above.
		Rows.Add (ResearchType.FIRE_HYDRANT, new ResearchDataRow (ResearchType.ADVANCED_VICTIM_FURNITURE, 5, 0, new List<ObjectOnMapType>{ ObjectOnMapType.FIRE_HYDRANT }, LocalizeEnum.RESEARCH_FIRE_HYDRANT_TITLE, LocalizeEnum.RESEARCH_FIRE_HYDRANT_DESC));
		Rows.Add (ResearchType.VIRGIN_DETECTOR, new ResearchDataRow (ResearchType.FIRE_HYDRANT, 5, 10, new List<ObjectOnMapType>{ ObjectOnMapType.DETECTOR_ADVANCED }, LocalizeEnum.RESEARCH_VIRGIN_DETECTOR_TITLE, LocalizeEnum.RESEARCH_VIRGIN_DETECTOR_DESC));
		Rows.Add (ResearchType.INTERNET, new ResearchDataRow (ResearchType.PRESS, 5, 10, new List<ObjectOnMapType>{ ObjectOnMapType.SPAM_COMPUTER }, LocalizeEnum.RESEARCH_INTERNET_TITLE, LocalizeEnum.RESEARCH_INTERNET_DESC));
		Rows.Add (ResearchType.WALL_FLOOR, new ResearchDataRow (ResearchType.NO_RESEARCH, 10, 0, new List<ObjectOnMapType>{ ObjectOnMapType.WALL_BRICK, ObjectOnMapType.WALL_CONCRETE, ObjectOnMapType.WALL_IRON, ObjectOnMapType.FLOOR_HEXAGON, ObjectOnMapType.FLOOR_CHECKED_BOARD, ObjectOnMapType.FLOOR_WHITE_TILE, ObjectOnMapType.FLOOR_CARPET_PATTERN_BLACK, ObjectOnMapType.FLOOR_CARPET_PATTERN_PINK,ObjectOnMapType.WALL_TAPESTRY_BLUE,ObjectOnMapType.WALL_TAPESTRY_GREEN,ObjectOnMapType.WALL_TAPESTRY_RED,ObjectOnMapType.WALL_TAPESTRY_YELLOW }, LocalizeEnum.RESEARCH_WALL_FLOOR_TITLE, LocalizeEnum.RESEARCH_WALL_FLOOR_DESC));
		Rows.Add (ResearchType.DECORATION_ADVANCE, new ResearchDataRow (ResearchType.WALL_FLOOR, 20, 0, new List<ObjectOnMapType>{ ObjectOnMapType.CLOCK, ObjectOnMapType.STATUE_MOBILE,ObjectOnMapType.FOUNTAIN_STONE,ObjectOnMapType.FOUNTAIN_GOLD,ObjectOnMapType.SKELETON_CHAIR,ObjectOnMapType.SKELETON_TABLE,ObjectOnMapType.FLOWER_SPIKE,ObjectOnMapType.FLOWER_TONG}, LocalizeEnum.RESEARCH_DECORATION_ADVANCE_TITLE, LocalizeEnum.RESEARCH_DECORATION_ADVANCE_DESC));
		Rows.Add (ResearchType.FOOD_GO_BAD_STOVE, new ResearchDataRow (ResearchType.FOOD_GO_BAD_SMOCKER, 5, 10, new List<ObjectOnMapType>{ ObjectOnMapType.KITCHEN }, LocalizeEnum.RESEARCH_STOVE_TITLE, LocalizeEnum.RESEARCH_STOVE_DESC));
		Rows.Add (ResearchType.ADVANCED_VICTIM_FURNITURE, new ResearchDataRow (ResearchType.NO_RESEARCH, 5, 0, new List<ObjectOnMapType>{ ObjectOnMapType.ARCADE_CABINET,ObjectOnMapType.JACUZZI,ObjectOnMapType.WATCHES_STAND,ObjectOnMapType.VENDING_MACHINE,ObjectOnMapType.TOOTH_FURNITURE }, LocalizeEnum.RESEARCH_ADVANCED_VICTIM_FURNITURE_TITLE, LocalizeEnum.RESEARCH_ADVANCED_VICTIM_FURNITURE_DESC));
		Rows.Add (ResearchType.SKELETON_TURRET, new ResearchDataRow (ResearchType.NO_RESEARCH, 20, 0, new List<ObjectOnMapType>{ ObjectOnMapType.TURRET_SKELETON }, LocalizeEnum.RESEARCH_SKELETON_TURRET_TITLE, LocalizeEnum.RESEARCH_SKELETON_TURRET_DESC));
		Rows.Add (ResearchType.ELECTRICITY_IMPROVED, new ResearchDataRow (ResearchType.NO_RESEARCH, 10, 0, new List<ObjectOnMapType>{ ObjectOnMapType.ELECTRICITY_WOOD_GENERATOR, ObjectOnMapType.ELECTRICITY_BATTERY_BIG, ObjectOnMapType.DOOR_ELECTRIC, ObjectOnMapType.ELECTRICITY_ALARM, ObjectOnMapType.ELECTRICITY_SWITCH_DETECT_CHARACTER, ObjectOnMapType.ELECTRICITY_TESLA_COIL}, LocalizeEnum.RESEARCH_ELECTRICITY_IMPROVED_TITLE, LocalizeEnum.RESEARCH_ELECTRICITY_IMPROVED_DESC));
		// This is the only row whose basic amount is 0. Its dependency, ELECTRICITY_IMPROVED, is a
		// root row with 10 basic points.
		Rows.Add (ResearchType.ELECTRICITY_ADVANCED, new ResearchDataRow (ResearchType.ELECTRICITY_IMPROVED, 0, 10, new List<ObjectOnMapType>{ ObjectOnMapType.ELECTRICITY_EVIL_FINGER}, LocalizeEnum.RESEARCH_ELECTRICITY_ADVANCED_TITLE, LocalizeEnum.RESEARCH_ELECTRICITY_ADVANCED_DESC));
	}
}
