/*
 * Holds one character's fixed stats as public fields: four attributes, six resistances, speed,
 * life and stamina caps, two loot lists, head and body part types, sight distance, a default
 * weapon and three slot counts. The constructor copies its 22 arguments into the fields in the
 * same order and does no checks.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class CharacterDataRow
{
    public int _Strength;
    public int _Endurance;
    public int _Dexterity;
    public int _Mind;
    public float _RTrap;
    public float _RPosion;
    public float _RBleed;
    public float _RFire;
    public float _RCurseBless;
    public float _RTransform;
    public float _WalkingSpeed;
    public float _MaxLife;
    public float _MaxStamina;
    public List<LootProba> _LootPossible = new List<LootProba>();
    public List<int[]> _LootAlways = new List<int[]>();
    /// <summary>
    /// These are values of BodyPartType, the key of BodyDataBase.Rows, which holds a row for every
    /// enum value.
    /// </summary>
    public BodyPartType _HeadType;
    public BodyPartType _BodyType;
    public float _SeeDistance;
    public ObjectOnMapType _DefaultWeapon;
    public int _NbWeaponSlot;
    public int _NbConsumableSlot;
    public int _NbWearSlot;

    /// <summary>
    /// Arguments are positional, so swapping two of the same type, such as RFire and RBleed, still
    /// compiles. The two lists are stored by reference, not copied.
    /// </summary>
    public CharacterDataRow(int Strength, int Endurance, int Dexterity, int Mind, float RTrap, float RPosion, float RBleed, float RFire, float RCurseBless, float RTransform, float WalkingSpeed, float MaxLife, float MaxStamina, List<LootProba> LootPossible, List<int[]> LootAlways, BodyPartType HeadType, BodyPartType BodyType, float SeeDistance, ObjectOnMapType DefaultWeapon, int NbWeaponSlot, int NbConsumableSlot, int NbWearSlot)
    {
        _Strength = Strength;
        _Endurance = Endurance;
        _Dexterity = Dexterity;
        _Mind = Mind;
        _RTrap = RTrap;
        _RPosion = RPosion;
        _RBleed = RBleed;
        _RFire = RFire;
        _RCurseBless = RCurseBless;
        _RTransform = RTransform;
        _WalkingSpeed = WalkingSpeed;
        _MaxLife = MaxLife;
        _MaxStamina = MaxStamina;
        _LootPossible = LootPossible;
        _LootAlways = LootAlways;
        _HeadType = HeadType;
        _BodyType = BodyType;
        _SeeDistance = SeeDistance;
        _DefaultWeapon = DefaultWeapon;
        _NbWeaponSlot = NbWeaponSlot;
        _NbConsumableSlot = NbConsumableSlot;
        _NbWearSlot = NbWearSlot;
    }
}
