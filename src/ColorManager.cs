/*
 * Holds colours by name for any code to use, and the colours the interface reads through the scene
 * instance's m_sInstance. For example, EffectOn_Stamina uses this for its stamina message, and
 * EffecttOn_StunnedLowMind for the mind limit in its description.
 */
using UnityEngine;

/// <summary>
/// The game's colours: named colours as statics (standard CSS colour values), and the colours of
/// the interface set on the instance in the scene.
/// </summary>
public class ColorManager : Singleton<ColorManager>
{
	// --- Named colours -----------------------------------------------------------------------------
	public static readonly Color White = new Color32(255, 255, 255, 255);
	/// <summary>
	/// Each byte becomes a 0–1 float channel, byte/255, so DarkRed's 139 gives about 0.545. These
	/// are readonly statics rather than constants because a Color cannot be a compile-time
	/// constant.
	/// </summary>
	public static readonly Color Black = new Color32(0, 0, 0, 255);
	public static readonly Color Red = new Color32(255, 0, 0, 255);
	public static readonly Color DarkRed = new Color32(139, 0, 0, 255);
	public static readonly Color Orange = new Color32(255, 165, 0, 255);
	public static readonly Color DarkOrange = new Color32(255, 140, 0, 255);
	public static readonly Color LightSalmon = new Color32(255, 160, 122, 255);
	/// <summary>
	/// This green has 128 in its green channel, about 0.502, so it is darker than Unity's
	/// Color.green, whose green channel is 1; EffectOn_ThrowUp uses Color.green.
	/// </summary>
	public static readonly Color Green = new Color32(0, 128, 0, 255);
	public static readonly Color ForestGreen = new Color32(34, 139, 34, 255);
	public static readonly Color Olive = new Color32(128, 128, 0, 255);
	public static readonly Color Aquamarine = new Color32(127, 255, 212, 255);
	public static readonly Color LightBlue = new Color32(173, 216, 230, 255);
	public static readonly Color PowderBlue = new Color32(176, 224, 230, 255);
	public static readonly Color LightSteelBlue = new Color32(176, 196, 222, 255);
	public static readonly Color RoyalBlue = new Color32(65, 105, 225, 255);
	public static readonly Color Gray = new Color32(128, 128, 128, 255);
	public static readonly Color DimGray = new Color32(105, 105, 105, 255);

	// --- Interface colours, set in the scene -----------------------------------------------------
	public Color TEXT_COLOR_MIND = Color.white;
	/// <summary>
	/// White is only the default: values set on the instance in the scene replace it, and a colour
	/// left unset there shows white.
	/// </summary>
	public Color TEXT_COLOR_STENGTH = Color.white;
	public Color TEXT_COLOR_ENDURANCE = Color.white;
	public Color TEXT_COLOR_DEXTERITY = Color.white;
	public Color TEXT_COLOR_STAMINA = Color.white;
	public Color TEXT_COLOR_EFFECT_PERCENTAGE_SUCCESS = Color.white;
	public Color PRESTIGE_TEXT_COLOR = Color.white;
	public Color EVILNESS_TEXT_COLOR = Color.white;
	public Color TRAITS_TEXT_COLOR = Color.white;
	public Color REWARD_TEXT_COLOR = Color.white;
	public Color POWER_TITLE_TEXT_COLOR = Color.white;

	/// <summary>
	/// Left unset, all four steps are white, so nothing drawn with them differs.
	/// </summary>
	public Color GAUGE_LINE_WORST = Color.white;
	public Color GAUGE_LINE_BAD = Color.white;
	public Color GAUGE_LINE_NEUTRAL = Color.white;
	public Color GAUGE_LINE_GOOD = Color.white;

	public Color SUSPICION_OK = Color.white;
	public Color SUSPICION_MALUS = Color.white;
	public Color SUSPICION_BONUS = Color.white;
	public Color VICTIM_AFRAID = Color.white;
	public Color VICTIME_HAPPY = Color.white;

	public Color CRAFT_SELECTED = Color.white;
	public Color CRAFT_UNSELECTED = Color.white;
	public Color ATTRIBUT_COLOR = Color.white;
	public Color ELECTRICITY_COLOR = Color.white;
	public Color SHIELD = Color.white;
	public Color OBJECT_ON_MAP_HIGHTLIGHT = Color.white;
}
