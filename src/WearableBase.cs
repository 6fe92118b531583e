/*
 * Builds one shared lookup table that maps each wearable ObjectOnMapType to a WearableRow
 * describing it. A WearableRow holds a category, a rarity, a shield number and two modifier slots,
 * each pairing a modifier Type with a list of Param objects built from two strings each.
 * WearableBase is created once by its static Instance field, and its private constructor fills
 * Rows with every entry, reached through WearableBase.Instance.Rows. The rows are plain data here:
 * nothing in this file creates modifiers or reads the Param values.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Each row is built once through the constructor below; its two modifier slots are independent, so
/// a row can fill neither, either or both.
/// </summary>
[Serializable]
public class WearableRow 
{
	public WearableType	_WearableType;
	public EquipementRarity _Rare;
	/// <summary>
	/// Zero for most rows; only a few set it, for example 100 for FOOTBALL_HELMET and 600 for
	/// HEAD_MASK_CLASSIC_SECOND.
	/// </summary>
	public int _ShieldPhysical;

	/// <summary>
	/// Null when the slot is unused; the rows below leave _Modifier2 null in most cases, and
	/// _Modifier null for FOOTBALL_HELMET and HOOD_WATERMELON.
	/// </summary>
	public Type _Modifier;
	public Type _Modifier2;

	/// <summary>
	/// These initial empty lists are replaced by the constructor's arguments, so a row holds the
	/// very list objects its caller passed in, not copies; every row below passes a list, empty
	/// when the slot has no parameters.
	/// </summary>
	public List<Param> _ModifierParam = new List<Param>();
	public List<Param> _ModifierParam2 = new List<Param>();

	/// <summary>
	/// Arguments come in slot pairs: Modifier with ModifierParam, then Modifier2 with
	/// ModifierParam2. Each list is assigned without a null check, so passing null leaves that
	/// field null.
	/// </summary>
	public WearableRow(WearableType WearableType, EquipementRarity Rare, int ShieldPhysical, Type Modifier, List<Param> ModifierParam, Type Modifier2, List<Param> ModifierParam2)
	{
		this._WearableType = WearableType;
		this._Rare = Rare;
		this._ShieldPhysical = ShieldPhysical;

		this._Modifier = Modifier;
		this._ModifierParam = ModifierParam;

		this._Modifier2 = Modifier2;
		this._ModifierParam2 = ModifierParam2;
	}
}

public class WearableBase 
{
	/// <summary>
	/// Created by the static field initializer the first time WearableBase is used; the private
	/// constructor means this is the only instance the class makes.
	/// </summary>
	public static WearableBase Instance = new WearableBase();
	public static EnumComparer<ObjectOnMapType> comparerObjectOnMapType = new EnumComparer<ObjectOnMapType>();

	/// <summary>
	/// Only keys added in the constructor are present; the indexer throws KeyNotFoundException for
	/// any other ObjectOnMapType, so lookups of unknown types need TryGetValue or ContainsKey.
	/// </summary>
	public Dictionary<ObjectOnMapType, WearableRow> Rows = new Dictionary<ObjectOnMapType, WearableRow>(comparerObjectOnMapType);

	/// <summary>
	/// Dictionary.Add throws ArgumentException on a repeated key, so each ObjectOnMapType may
	/// appear once; since this runs inside a static initializer, a duplicate makes the first use of
	/// WearableBase fail with TypeInitializationException.
	/// </summary>
	private WearableBase()
	{
		// Example: HEAD_PRETORIAN is a FACE item of QUEST rarity with shield 0; slot one holds
		// CharacterModifierAttributPermanent with one Param named m_fAddPercentageStrength set to
		// the text "0.25", and slot two is null with an empty list.
		this.Rows.Add(ObjectOnMapType.HEAD_PRETORIAN, new WearableRow(WearableType.FACE, EquipementRarity.QUEST, 0, typeof(CharacterModifierAttributPermanent), new List<Param>() { new Param("m_fAddPercentageStrength", "0.25") }, null, new List<Param>() { }));
		this.Rows.Add(ObjectOnMapType.HEAD_PRETORIAN_2, new WearableRow(WearableType.FACE, EquipementRarity.QUEST, 0, typeof(CharacterModifierAttributPermanent), new List<Param>() { new Param("m_fAddPercentageStrength", "0.21") }, null, new List<Param>() { }));
		this.Rows.Add(ObjectOnMapType.HEAD_GLASSES_SUN, new WearableRow(WearableType.GLASSES, EquipementRarity.COMMON, 0, typeof(CharacterModifierSeeDistancePermanent), new List<Param>() { new Param("m_fRangeIncreasePercentage", "0.6") }, null, new List<Param>() { }));

		// A slot's list can hold several Params, all for the same modifier Type; here both
		// m_oMindAdd and m_oDexterityAdd go to CharacterModifierAttributPermanent.
		this.Rows.Add(ObjectOnMapType.HEAD_DEVIL, new WearableRow(WearableType.HAT, EquipementRarity.COMMON, 0, typeof(CharacterModifierAttributPermanent), new List<Param>() { new Param("m_oMindAdd", "5"), new Param("m_oDexterityAdd", "7") }, null, new List<Param>() { }));
		this.Rows.Add(ObjectOnMapType.HEAD_HOOD, new WearableRow(WearableType.FACE, EquipementRarity.COMMON, 0, typeof(CharacterModifierAttributPermanent), new List<Param>() { new Param("m_fWalkingSpeedFactor", "0.3") }, null, new List<Param>() { }));
		this.Rows.Add(ObjectOnMapType.HEAD_HOOD_POINTED, new WearableRow(WearableType.FACE, EquipementRarity.QUEST, 0, typeof(CharacterModifierAttributPermanent), new List<Param>() { new Param("m_oAddPercentageDexterity", "0.25") }, null, new List<Param>() { }));
		this.Rows.Add(ObjectOnMapType.HEAD_MASK_BLINDFOLDED, new WearableRow(WearableType.FACE, EquipementRarity.COMMON, 0, typeof(CharacterModifierAttributPermanent), new List<Param>() { new Param("m_oDexterityAdd", "20") }, null, new List<Param>() { }));
		this.Rows.Add(ObjectOnMapType.HEAD_MASK_THINKER, new WearableRow(WearableType.HAT, EquipementRarity.COMMON, 0, typeof(CharacterModifierAttributPermanent), new List<Param>() { new Param("m_oAddPercentageMind", "0.4") }, null, new List<Param>() { }));
		this.Rows.Add(ObjectOnMapType.HEAD_THINKER, new WearableRow(WearableType.HAT, EquipementRarity.QUEST, 0, typeof(CharacterModifierAttributPermanent), new List<Param>() { new Param("m_oAddPercentageMind", "0.1") }, null, new List<Param>() { }));
		this.Rows.Add(ObjectOnMapType.HEAD_MASK_VENECIAN, new WearableRow(WearableType.HAT, EquipementRarity.COMMON, 0, typeof(CharacterModifierAttributPermanent), new List<Param>() { new Param("m_fStrengthAdd", "8"), new Param("m_oMindAdd", "10") }, null, new List<Param>() { }));
		this.Rows.Add(ObjectOnMapType.HEAD_MASK_WOLF, new WearableRow(WearableType.HAT, EquipementRarity.QUEST, 0, typeof(CharacterModifierAttributPermanent), new List<Param>() { new Param("m_oFullLifeAdd", "50") }, null, new List<Param>() { }));
		this.Rows.Add(ObjectOnMapType.HEAD_HELMET, new WearableRow(WearableType.FACE, EquipementRarity.COMMON, 0, typeof(CharacterModifierAttributPermanent), new List<Param>() { new Param("m_oFullLifeAdd", "200") }, null, new List<Param>() { }));
		// Param names and values are plain strings, so the compiler checks neither them nor values
		// such as MOOD_EQUIPEMENT_BOOST_2; only the modifier Type, given with typeof, is checked
		// when building.
		this.Rows.Add(ObjectOnMapType.HOOD_FLOWER, new WearableRow(WearableType.FACE, EquipementRarity.COMMON, 0, typeof(CharacterModifierMoodPermanent), new List<Param>() { new Param("m_eMoodEvent", "MOOD_EQUIPEMENT_BOOST_2") }, null, new List<Param>() { }));
		// Both slots used: slot one holds a mood modifier and slot two an attribute modifier with
		// its own two Params, so one item carries two modifier Types.
		this.Rows.Add(ObjectOnMapType.HOOD_SKALL, new WearableRow(WearableType.FACE, EquipementRarity.COMMON, 0, typeof(CharacterModifierMoodPermanent), new List<Param>() { new Param("m_eMoodEvent", "MOOD_EQUIPEMENT_REDUCE_1") }, typeof(CharacterModifierAttributPermanent), new List<Param>() { new Param("m_oFullLifeAdd", "50"), new Param("m_fStrengthAdd", "10") }));
		this.Rows.Add(ObjectOnMapType.HOOD_WOLF, new WearableRow(WearableType.HAT, EquipementRarity.QUEST, 0, typeof(CharacterModifierMoodPermanent), new List<Param>() { new Param("m_eMoodEvent", "MOOD_EQUIPEMENT_BOOST_1") }, null, new List<Param>() { }));
		this.Rows.Add(ObjectOnMapType.HEAD_MASK_CLASSIC_GOLD, new WearableRow(WearableType.FACE, EquipementRarity.QUEST, 0, typeof(CharacterModifierAttributPermanent), new List<Param>() { new Param("m_oAddPercentageDexterity", "0.12") }, null, new List<Param>() { }));

		this.Rows.Add(ObjectOnMapType.HEAD_MASK_PLAGUE, new WearableRow(WearableType.HAT, EquipementRarity.COMMON, 0, typeof(CharacterModifierAttributPermanent), new List<Param>() { new Param("m_oImmunToFireAdd", "0.25"), new Param("m_oImmunToBleedAdd", "0.35") }, null, new List<Param>() { }));
		this.Rows.Add(ObjectOnMapType.HAT_SAMURAI, new WearableRow(WearableType.HAT, EquipementRarity.QUEST, 0, typeof(CharacterModifierAttributPermanent), new List<Param>() { new Param("m_fWalkingSpeedFactor", "0.15") }, null, new List<Param>() { }));
		this.Rows.Add(ObjectOnMapType.CRYSTALBALL, new WearableRow(WearableType.HAT, EquipementRarity.QUEST, 0, typeof(CharacterModifierAttributPermanent), new List<Param>() { new Param("m_oImmunToCurseBlessAdd", "0.30") }, null, new List<Param>() { }));
		this.Rows.Add(ObjectOnMapType.CRYSTALBALL_ALCHEMIST, new WearableRow(WearableType.HAT, EquipementRarity.COMMON, 0, typeof(CharacterModifierAttributPermanent), new List<Param>() { new Param("m_oImmunToCurseBlessAdd", "1") }, null, new List<Param>() { }));
		this.Rows.Add(ObjectOnMapType.BOX_PANDORA, new WearableRow(WearableType.HAT, EquipementRarity.QUEST, 0, typeof(CharacterModifierAttributPermanent), new List<Param>() { new Param("m_oImmunToBleedAdd", "0.35") }, null, new List<Param>() { }));
		this.Rows.Add(ObjectOnMapType.BOW_FLAME, new WearableRow(WearableType.HAT, EquipementRarity.QUEST, 0, typeof(CharacterModifierAttributPermanent), new List<Param>() { new Param("m_oImmunToFireAdd", "0.25") }, null, new List<Param>() { }));

		this.Rows.Add(ObjectOnMapType.HEAD_THINKER_ALCHEMIST, new WearableRow(WearableType.HAT, EquipementRarity.COMMON, 0, typeof(CharacterModifierAttributPermanent), new List<Param>() { new Param("m_oImmunToFireAdd", "1") }, null, new List<Param>() { }));
		this.Rows.Add(ObjectOnMapType.HEAD_MASK_BLINDFOLDED_ALCHEMIST, new WearableRow(WearableType.HAT, EquipementRarity.COMMON, 0, typeof(CharacterModifierAttributPermanent), new List<Param>() { new Param("m_oImmunToBleedAdd", "1") }, null, new List<Param>() { }));
		this.Rows.Add(ObjectOnMapType.HOOD_POISON_ALCHEMIST, new WearableRow(WearableType.HOOD, EquipementRarity.COMMON, 0, typeof(CharacterModifierAttributPermanent), new List<Param>() { new Param("m_oImmunToPoisonAdd", "1") }, null, new List<Param>() { }));

		// The category comes only from the WearableType argument, not from the key's name:
		// HOOD_BERSERKER is a HAT while HEAD_BERSERKER below is a HOOD. Values may be negative, as
		// with -0.2 here.
		this.Rows.Add(ObjectOnMapType.HOOD_BERSERKER, new WearableRow(WearableType.HAT, EquipementRarity.COMMON, 0, typeof(CharacterModifierAttributPermanent), new List<Param>() { new Param("m_fAddPercentageStrength", "0.4"), new Param("m_oAddPercentageEndurance", "-0.2") }, null, new List<Param>() { }));
		this.Rows.Add(ObjectOnMapType.HEAD_MASK_BERSERKER, new WearableRow(WearableType.HAT, EquipementRarity.COMMON, 0, typeof(CharacterModifierAttributPermanent), new List<Param>() { new Param("m_fStrengthAdd", "20") }, null, new List<Param>() { }));
		this.Rows.Add(ObjectOnMapType.HEAD_BERSERKER, new WearableRow(WearableType.HOOD, EquipementRarity.COMMON, 0, typeof(CharacterModifierAttributPermanent), new List<Param>() { new Param("m_oAddPercentageEndurance", "0.35") }, null, new List<Param>() { }));

		// Both slots use the same Type, CharacterModifierAttributPermanent, each with different
		// Params, and the shield value is 20.
		this.Rows.Add(ObjectOnMapType.HOOD_SAMOURAI, new WearableRow(WearableType.HOOD, EquipementRarity.QUEST, 20, typeof(CharacterModifierAttributPermanent), new List<Param>() { new Param("m_fAddPercentageStrength", "0.2") }, typeof(CharacterModifierAttributPermanent), new List<Param>() { new Param("m_oImmunToTransformAdd", "0.20") }));
		this.Rows.Add(ObjectOnMapType.HOOD_POISON, new WearableRow(WearableType.HOOD, EquipementRarity.QUEST, 0, typeof(CharacterModifierAttributPermanent), new List<Param>() { new Param("m_oImmunToPoisonAdd", "0.25"), new Param("m_fStrengthAdd", "10"), new Param("m_oMindAdd", "-5") }, null, new List<Param>() { }));

		// A modifier Type with an empty Param list: slot one is filled but carries no values.
		this.Rows.Add(ObjectOnMapType.HEAD_UMBRELLA_VAMPIRE, new WearableRow(WearableType.HAT, EquipementRarity.QUEST, 0, typeof(CharacterModifierDeactivateSunurnPermanent), new List<Param>() { }, null, new List<Param>() { }));
		// No modifier at all: both Types are null and the row only sets a shield value of 100.
		this.Rows.Add(ObjectOnMapType.FOOTBALL_HELMET, new WearableRow(WearableType.HAT, EquipementRarity.COMMON, 100, null, new List<Param>(), null, new List<Param>() { }));
		this.Rows.Add(ObjectOnMapType.MASK_BAD_HUMOR, new WearableRow(WearableType.HOOD, EquipementRarity.COMMON, 0, typeof(CharacterModifierAttributPermanent), new List<Param>() { new Param("m_oImmunToPoisonAdd", "0.25"), new Param("m_oImmunToBleedAdd", "0.15"), new Param("m_oImmunToFireAdd", "0.15") }, null, new List<Param>() { }));
		this.Rows.Add(ObjectOnMapType.HEAD_SHESH, new WearableRow(WearableType.HELMET, EquipementRarity.QUEST, 500, typeof(CharacterModifierAttributPermanent), new List<Param>() { new Param("m_oImmunToBleedAdd", "1") }, null, new List<Param>() { }));
		// Slot one is null with an empty list while slot two is filled, so a row cannot be assumed
		// to have _Modifier set whenever _Modifier2 is.
		this.Rows.Add(ObjectOnMapType.HOOD_WATERMELON, new WearableRow(WearableType.HOOD, EquipementRarity.QUEST, 100, null, new List<Param>() { }, typeof(CharacterModifierAttributPermanent), new List<Param>() { new Param("m_oImmunToTransformAdd", "0.30") }));
		this.Rows.Add(ObjectOnMapType.HEAD_MASK_MERIDA_QUEST, new WearableRow(WearableType.HOOD, EquipementRarity.QUEST, 70, typeof(CharacterModifierAttributPermanent), new List<Param>() { new Param("m_fWalkingSpeedFactor", "0.05") }, typeof(CharacterModifierAttributPermanent), new List<Param>() { new Param("m_oImmunToTransformAdd", "0.10") }));
		this.Rows.Add(ObjectOnMapType.HAT_SWISS, new WearableRow(WearableType.HOOD, EquipementRarity.QUEST, 50, typeof(CharacterModifierAttributPermanent), new List<Param>() { new Param("m_oImmunToBleedAdd", "0.10") }, typeof(CharacterModifierAttributPermanent), new List<Param>() { new Param("m_oImmunToTransformAdd", "0.20") }));
		// Mixes a positive and a negative value in one list, m_oImmunToBleedAdd at 0.2 and
		// m_fWalkingSpeedFactor at -0.3, alongside the largest shield value in the table, 600.
		this.Rows.Add(ObjectOnMapType.HEAD_MASK_CLASSIC_SECOND, new WearableRow(WearableType.HELMET, EquipementRarity.COMMON, 600, typeof(CharacterModifierAttributPermanent), new List<Param>() { new Param("m_oImmunToBleedAdd", "0.2"), new Param("m_fWalkingSpeedFactor", "-0.3") }, null, new List<Param>() { }));
		this.Rows.Add(ObjectOnMapType.EAR_SUPERPOWER, new WearableRow(WearableType.FACE, EquipementRarity.QUEST, 0, typeof(CharacterModifierAttributPermanent), new List<Param>() { new Param("m_oDexterityAdd", "10") }, null, new List<Param>() { }));
		this.Rows.Add(ObjectOnMapType.EAR_FACTION_SUPERPOWER, new WearableRow(WearableType.FACE, EquipementRarity.QUEST, 0, typeof(CharacterModifierAttributPermanent), new List<Param>() { new Param("m_oFullLifeAdd", "100") }, null, new List<Param>() { }));
		this.Rows.Add(ObjectOnMapType.EAR_DRAGON, new WearableRow(WearableType.HAT, EquipementRarity.COMMON, 0, typeof(CharacterModifierAttributPermanent), new List<Param>() { new Param("m_fWalkingSpeedFactor", "0.45") }, null, new List<Param>() { }));
		this.Rows.Add(ObjectOnMapType.EAR_RUNNER, new WearableRow(WearableType.HAT, EquipementRarity.COMMON, 0, typeof(CharacterModifierAttributPermanent), new List<Param>() { new Param("m_fStaminaIncreaseFactor", "0.3") }, null, new List<Param>() { }));
		// Like HEAD_UMBRELLA_VAMPIRE, a filled slot with no Params.
		this.Rows.Add(ObjectOnMapType.MASK_MOUSTACHE, new WearableRow(WearableType.FACE, EquipementRarity.COMMON, 0, typeof(CharacterModifierHidePermanent), new List<Param>() { }, null, new List<Param>() { }));


		

		// Task-bonus rows name their task by a string, COOKING here and LABORATORY below, paired
		// with m_fTaskBonus set to 1.
		this.Rows.Add(ObjectOnMapType.BAND_PRATICIAN, new WearableRow(WearableType.FACE, EquipementRarity.QUEST, 0, typeof(CharacterModifierTaskBonusPermanent), new List<Param>() { new Param("m_eTaskType", "COOKING"), new Param("m_fTaskBonus", "1") }, null, new List<Param>() { }));
		this.Rows.Add(ObjectOnMapType.BAND_ALCHEMIST, new WearableRow(WearableType.HOOD, EquipementRarity.QUEST, 0, typeof(CharacterModifierTaskBonusPermanent), new List<Param>() { new Param("m_eTaskType", "LABORATORY"), new Param("m_fTaskBonus", "1") }, null, new List<Param>() { }));
		// The last row pairs two different modifier Types: slot one
		// CharacterModifierExperienceGainedPermanent and slot two an attribute modifier with a
		// negative m_fWalkingSpeedFactor of -0.1.
		this.Rows.Add(ObjectOnMapType.GLOVE_GENIUS, new WearableRow(WearableType.HAT, EquipementRarity.COMMON, 0, typeof(CharacterModifierExperienceGainedPermanent), new List<Param>() { new Param("m_fAddPercentageTaskExperience", "0.2") }, typeof(CharacterModifierAttributPermanent), new List<Param>() { new Param("m_fWalkingSpeedFactor", "-0.1") }));
	}
}
