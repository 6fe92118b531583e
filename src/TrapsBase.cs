/*
 * Describes how each trap and decoration on the map behaves, as one TrapsRow per ObjectOnMapType.
 * The rows sit in a dictionary that the private constructor builds once and the static Instance
 * exposes. A TrapsRow only holds values: which victim categories a piece draws, how many victims
 * it takes, whether and with what it refills, cooldown and distraction times, scare and happiness
 * points, and up to two effect types with name/value parameter lists. Effects are stored as
 * System.Type objects plus string pairs, and nothing in this file creates them. Lookups are keyed
 * by object type through the shared EnumComparer.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Marked [System.Serializable], so serializers that honour that attribute can write its public
/// fields.
/// </summary>
[System.Serializable]
public class TrapsRow
{
    /// <summary>
    /// Takes all eighteen values by position in field order and stores them without range or null
    /// checks. Several neighbouring parameters have the same type (runs of floats, two
    /// VictimCategory values), so swapping two of them still compiles.
    /// </summary>
    public TrapsRow(float AttractivitySuccess, VictimCategory AttractivityCharacterType, bool VirginOnly, int NbVictims, bool Reload, int RefillWithResourceQuantity, ObjectOnMapType RefillWithResourceType, float ActivationSuccess, float CooldownDurationHour, float DistractionDurationHour, float ScarePointOnCharacter, float ScarePointInRoomOnActivation, int HappyPoint, VictimCategory HappyCharacterType, System.Type EffetcOn1, List<Param> EffectOn1Param, System.Type EffetcOn2, List<Param> EffectOn2Param)
    {
        _AttractivitySuccess = AttractivitySuccess;
        _AttractivityCharacterType = AttractivityCharacterType;
        _VirginOnly = VirginOnly;
        _NbVictims = NbVictims;
        _Reload = Reload;
        _RefillWithResourceQuantity = RefillWithResourceQuantity;
        _RefillWithResourceType = RefillWithResourceType;
        _ActivationSuccess = ActivationSuccess;
        _CooldownDurationHour = CooldownDurationHour;
        _DistractionDurationHour = DistractionDurationHour;
        _ScarePointOnCharacter = ScarePointOnCharacter;
        _ScarePointInRoomOnActivation = ScarePointInRoomOnActivation;
        _HappyPoint = HappyPoint;
        _HappyCharacterType = HappyCharacterType;
        // The list passed in replaces the one made by the field initializer, so passing null
        // leaves the field null. Every row in this file passes a list, which is empty whenever
        // that slot's effect type is null.
        _EffetcOn1 = EffetcOn1;
        _EffectOn1Param = EffectOn1Param;
        _EffetcOn2 = EffetcOn2;
        _EffectOn2Param = EffectOn2Param;        
    }
    /// <summary>
    /// Rows here use 1, except the turret, which uses 0.
    /// </summary>
    public float _AttractivitySuccess;
    /// <summary>
    /// This is a flags value: rows combine categories with |, so one row can match several kinds of
    /// victim.
    /// </summary>
    public VictimCategory _AttractivityCharacterType;
    public bool _VirginOnly;
    /// <summary>
    /// Most rows use 1; TRAP_ROTATING_3 and JACUZZI use 3, and WATCHES_STAND uses 2.
    /// </summary>
    public int _NbVictims;
    public bool _Reload;
    /// <summary>
    /// Works together with _RefillWithResourceType. Rows that do not refill pair 0 with NO_OBJECT.
    /// </summary>
    public int _RefillWithResourceQuantity;
    public ObjectOnMapType _RefillWithResourceType;    
    public float _ActivationSuccess;
    /// <summary>
    /// Values here run from 0 (saw, turret) up to 12 (the rotating traps).
    /// </summary>
    public float _CooldownDurationHour;
    public float _DistractionDurationHour;
    public float _ScarePointOnCharacter;
    public float _ScarePointInRoomOnActivation;    
    public int _HappyPoint;
    public VictimCategory _HappyCharacterType;
    /// <summary>
    /// The effect type is held as a System.Type, and its parameters are name/value string pairs in
    /// the matching list below. A slot is null in every row that gives no parameters for it.
    /// </summary>
    public System.Type _EffetcOn1;
    public System.Type _EffetcOn2;
    /// <summary>
    /// These empty defaults last only until the constructor assigns its arguments.
    /// </summary>
    public List<Param> _EffectOn1Param = new List<Param>();
    public List<Param> _EffectOn2Param = new List<Param>();
}

public class TrapsBase
{
    /// <summary>
    /// Static field initializers run in text order, so this comparer exists before Instance below
    /// builds Rows with it. If Instance were moved above this line, the dictionary would receive a
    /// null comparer and fall back to default equality.
    /// </summary>
    public static EnumComparer<ObjectOnMapType> comparerObjectOnMapType = new EnumComparer<ObjectOnMapType>();

    /// <summary>
    /// Dictionary.Add throws ArgumentException on a repeated key, so each object type can have only
    /// one row. A duplicate would abort the static initializer and make the whole type unusable.
    /// </summary>
    private TrapsBase()
    {
        /////////////////////////////////////////////////
        // NOT TRAP
        /////////////////////////////////////////////////
        Rows.Add(ObjectOnMapType.TRAP_ROTATING, new TrapsRow(
            1.0f,
            VictimCategory.ANY_TYPE,    // Attractivity
            false,
            1,
            false,  // reload
            0,
            ObjectOnMapType.NO_OBJECT,
            1,
            12,     // Cooldown
            0,  // Distraction
            0,
            10,
            0,
            VictimCategory.ANY_TYPE, // happyness
            null,
            new List<Param>(),
            null,
            new List<Param>()
            ));
        // Differs from TRAP_ROTATING only by setting _VirginOnly to true.
        Rows.Add(ObjectOnMapType.TRAP_ROTATING_VIRGIN, new TrapsRow(
            1.0f,
            VictimCategory.ANY_TYPE,    // Attractivity
            true,
            1,
            false,  // reload
            0,
            ObjectOnMapType.NO_OBJECT,
            1,
            12,     // Cooldown
            0,  // Distraction
            0,
            10,
            0,
            VictimCategory.ANY_TYPE, // happyness
            null,
            new List<Param>(),
            null,
            new List<Param>()
            ));
        // Differs from TRAP_ROTATING only by attracting BANKER instead of ANY_TYPE.
        Rows.Add(ObjectOnMapType.TRAP_ROTATING_BANKER, new TrapsRow(
            1.0f,
            VictimCategory.BANKER,    // Attractivity
            false,
            1,
            false,  // reload
            0,
            ObjectOnMapType.NO_OBJECT,
            1,
            12,     // Cooldown
            0,  // Distraction
            0,
            10,
            0,
            VictimCategory.ANY_TYPE, // happyness
            null,
            new List<Param>(),
            null,
            new List<Param>()
            ));
        // Differs from TRAP_ROTATING only by setting _NbVictims to 3.
        Rows.Add(ObjectOnMapType.TRAP_ROTATING_3, new TrapsRow(
            1.0f,
            VictimCategory.ANY_TYPE,    // Attractivity
            false,
            3,
            false,  // reload
            0,
            ObjectOnMapType.NO_OBJECT,
            1,
            12,     // Cooldown
            0,  // Distraction
            0,
            10,
            0,          
            VictimCategory.ANY_TYPE,
            null,
            new List<Param>(),
            null,
            new List<Param>()
            ));


        // Unlike the rotating traps, this one reloads, has half their cooldown (6) and gives no
        // scare points at all.
        Rows.Add(ObjectOnMapType.TRAP_PUSHING, new TrapsRow(
            1.0f,
            VictimCategory.ANY_TYPE,    // Attractivity
            false,
            1,
            true,  // reload
            0,
            ObjectOnMapType.NO_OBJECT,
            1,
            6,     // Cooldown
            0,  // Distraction
            0,
            0,
            0,
            VictimCategory.ANY_TYPE, // happyness
            null,
            new List<Param>(),
            null,
            new List<Param>()
            ));        

        // This is the only row that fills both effect slots: EffectOn_Hit with m_fHit, then
        // EffectOn_Bleed. Its bleed list adds m_fChanceSuccess 0.75, which the spike's bleed list
        // lacks. Parameter values are strings such as "15.0", so they must stay in a form the
        // reading code can parse.
        Rows.Add(ObjectOnMapType.TRAPS_SAW, new TrapsRow(
            1,
            VictimCategory.ANY_TYPE,    // Attractivity
            false,  // Virgin Bonus
            1,
            true,   // reload
            0,    // refill ressource quantity
            ObjectOnMapType.NO_OBJECT,   // refill ressource type
            1.0f, // PERCENT TO HIT
            0,  // Cooldown
            0,     // DISTRACTION
            30,          // ScarePointOnCharacter
            10,          // ScarePointInRoomOnActivation
            0,           // happyness
            VictimCategory.ANY_TYPE,
            typeof(EffectOn_Hit),
            new List<Param>()
            {
                new Param("m_fHit","15.0"),
            },
            typeof(EffectOn_Bleed),
            new List<Param>()
            {
                new Param("m_fDuration","5.0"),
                new Param("m_fDamagePerHit","2.0"),
                new Param("m_fChanceSuccess","0.75"),
            }
            ));

        // The attracted category is the raw value 64 cast to VictimCategory, not a named member,
        // so renaming or renumbering enum members will not update this row.
        Rows.Add(ObjectOnMapType.TRAPS_POISON, new TrapsRow(
            1,
            (VictimCategory)64,    // Attractivity
            false,  // Virgin Bonus
            1,
            false,   // reload
            0,    // refill ressource quantity
            ObjectOnMapType.NO_OBJECT,   // refill ressource type
            1.0f, // PERCENT TO HIT
            2,  // Cooldown
            0,     // DISTRACTION
            10,          // ScarePointOnCharacter
            10,          // ScarePointInRoomOnActivation
            0,           // happyness
            VictimCategory.ANY_TYPE,
            typeof(EffectOn_Poison),
            new List<Param>()
            {
                new Param("m_fDuration","5.0"),
                new Param("m_fDamagePerHit","5.0"),
            },
            null,
             new List<Param>()
            ));

        // Attracts NO_TYPE and refills with 10 SPIDER_THREAD, the same object type that the
        // tombstone loot tables give out.
        Rows.Add(ObjectOnMapType.TRAPS_COCOON, new TrapsRow(
            1,
            VictimCategory.NO_TYPE,    // Attractivity
            false,  // Virgin Bonus
            1,
            true,   // reload
            10,    // refill ressource quantity
            ObjectOnMapType.SPIDER_THREAD,   // refill ressource type
            1.0f, // PERCENT TO HIT
            2,  // Cooldown
            0,     // DISTRACTION
            10,          // ScarePointOnCharacter
            10,          // ScarePointInRoomOnActivation

            0,           // happyness
            VictimCategory.ANY_TYPE,
            typeof(EffectOn_Web),
            new List<Param>()
            {
                new Param("m_fCoccoonDuration","10.0"),
            },
            null,
            new List<Param>()
            ));
        // Uses the same bleed effect as the saw, with only duration and damage per hit. Its 20
        // room scare points are the highest value in this table.
        Rows.Add(ObjectOnMapType.TRAPS_SPIKE, new TrapsRow(
            1,
            VictimCategory.ANY_TYPE,    // Attractivity
            false,  // Virgin Bonus
            1,
            true,   // reload
            0,    // refill ressource quantity
            ObjectOnMapType.NO_OBJECT,   // refill ressource type
            1.0f, // PERCENT TO HIT
            2,  // Cooldown
            0,     // DISTRACTION
            10,          // ScarePointOnCharacter
            20,          // ScarePointInRoomOnActivation

            0,           // happyness
            VictimCategory.ANY_TYPE,
            typeof(EffectOn_Bleed),
            new List<Param>()
            {
                new Param("m_fDuration","5.0"),
                new Param("m_fDamagePerHit","2.0"),

            },
            null,
            new List<Param>()
            ));
        // Attractivity, cooldown, distraction, scare and happiness values are all 0, and both
        // effect slots are empty. The row mainly sets reloading with 20 STONE and an activation
        // value of 1.
        Rows.Add(ObjectOnMapType.TURRET_SKELETON, new TrapsRow(
            0,
            VictimCategory.NO_TYPE,    // Attractivity
            false,  // Virgin Bonus
            1,
            true,   // reload
            20,    // refill ressource quantity
            ObjectOnMapType.STONE,
            1,  // ActivationSuccess
            0,  // Cooldown
            0,     // DISTRACTION
            0,          // ScarePointOnCharacter
            0,          // ScarePointInRoomOnActivation
            0,           // happyness
            VictimCategory.ANY_TYPE,
            null,
            new List<Param>(),
            null,
            new List<Param>()
            ));

        /////////////////////////////////////////////////
        // DECO
        /////////////////////////////////////////////////
        Rows.Add(ObjectOnMapType.BOOK_CASE, new TrapsRow(
            1,
            VictimCategory.GEEK | VictimCategory.SPORT | VictimCategory.BANKER,    // Attractivity
            false,  // Virgin Bonus
            1,
            false,   // reload
            0,    // refill ressource quantity
            ObjectOnMapType.NO_OBJECT,
            1,
            10,  // Cooldown
            1,     // DISTRACTION
            0,          // ScarePointOnCharacter
            0,          // ScarePointInRoomOnActivation            
            5,           // happyness
            VictimCategory.SPORT | VictimCategory.BANKER,   // happyness
            null,
            new List<Param>(),
            null,
            new List<Param>()
            ));
        // Like BOOK_CASE above, each decoration has cooldown 10, distraction 1 and no scare
        // points. In every decoration row the happiness categories are a subset of the
        // attractivity categories, so a piece can draw kinds of victim it does not please; here
        // GENERIC is drawn but gets no happiness.
        Rows.Add(ObjectOnMapType.TV, new TrapsRow(
            1,
            VictimCategory.SPORT | VictimCategory.GENERIC | VictimCategory.DOG,    // Attractivity
            false,  // Virgin Bonus
            1,
            false,   // reload
            0,    // refill ressource quantity
            ObjectOnMapType.NO_OBJECT,
            1,
            10,  // Cooldown
            1,     // DISTRACTION
            0,          // ScarePointOnCharacter
            0,          // ScarePointInRoomOnActivation            
            5,           // happyness
            VictimCategory.SPORT | VictimCategory.DOG,    // happyness
            null,
            new List<Param>(),
            null,
            new List<Param>()
            ));
        // Draws DENTIST as well, but only SPORT and GENERIC receive its 5 happiness points.
        Rows.Add(ObjectOnMapType.TOOTH_FURNITURE, new TrapsRow(
            1,
            VictimCategory.SPORT | VictimCategory.GENERIC | VictimCategory.DENTIST,    // Attractivity
            false,  // Virgin Bonus
            1,
            false,   // reload
            0,    // refill ressource quantity
            ObjectOnMapType.NO_OBJECT,
            1,
            10,  // Cooldown
            1,     // DISTRACTION
            0,          // ScarePointOnCharacter
            0,          // ScarePointInRoomOnActivation            
            5,           // happyness
            VictimCategory.SPORT | VictimCategory.GENERIC,    // HAPPYNESS
            null,
            new List<Param>(),
            null,
            new List<Param>()
            ));
        // Has the same categories as BOOK_CASE, with happiness raised from 5 to 10.
        Rows.Add(ObjectOnMapType.ARCADE_CABINET, new TrapsRow(
            1,
            VictimCategory.GEEK | VictimCategory.SPORT | VictimCategory.BANKER,    // Attractivity
            false,  // Virgin Bonus
            1,
            false,   // reload
            0,    // refill ressource quantity
            ObjectOnMapType.NO_OBJECT,
            1,
            10,  // Cooldown
            1,     // DISTRACTION
            0,          // ScarePointOnCharacter
            0,          // ScarePointInRoomOnActivation            
            10,           // happyness
            VictimCategory.SPORT | VictimCategory.BANKER,
            null,
            new List<Param>(),
            null,
            new List<Param>()
            ));
        // Takes 3 victims, the highest count among the decorations.
        Rows.Add(ObjectOnMapType.JACUZZI, new TrapsRow(
            1,
            VictimCategory.SPORT | VictimCategory.GENERIC | VictimCategory.DOG,    // Attractivity
            false,  // Virgin Bonus
            3,
            false,   // reload
            0,    // refill ressource quantity
            ObjectOnMapType.NO_OBJECT,
            1,
            10,  // Cooldown
            1,     // DISTRACTION
            0,          // ScarePointOnCharacter
            0,          // ScarePointInRoomOnActivation            
            10,           // happyness
            VictimCategory.SPORT | VictimCategory.DOG,
            null,
            new List<Param>(),
            null,
            new List<Param>()
            ));
        // Takes 2 victims; its attraction and happiness categories match TOOTH_FURNITURE.
        Rows.Add(ObjectOnMapType.WATCHES_STAND, new TrapsRow(
            1,
            VictimCategory.SPORT | VictimCategory.GENERIC | VictimCategory.DENTIST,    // Attractivity
            false,  // Virgin Bonus
            2,
            false,   // reload
            0,    // refill ressource quantity
            ObjectOnMapType.NO_OBJECT,
            1,
            10,  // Cooldown
            1,     // DISTRACTION
            0,          // ScarePointOnCharacter
            0,          // ScarePointInRoomOnActivation            
            10,           // happyness
            VictimCategory.SPORT | VictimCategory.GENERIC,
            null,
            new List<Param>(),
            null,
            new List<Param>()
            ));
        // Draws GENERIC and TOURIST, but only TOURIST receives its 10 happiness points.
        Rows.Add(ObjectOnMapType.VENDING_MACHINE, new TrapsRow(
            1,
            VictimCategory.GENERIC | VictimCategory.TOURIST,    // Attractivity
            false,  // Virgin Bonus
            1,
            false,   // reload
            0,    // refill ressource quantity
            ObjectOnMapType.NO_OBJECT,
            1,
            10,  // Cooldown
            1,     // DISTRACTION
            0,          // ScarePointOnCharacter
            0,          // ScarePointInRoomOnActivation            
            10,           // happyness
            VictimCategory.TOURIST,
            null,
            new List<Param>(),
            null,
            new List<Param>()
            ));
    }
    /// <summary>
    /// Keyed by object type through the shared comparer. Object types not added above have no row,
    /// so the indexer throws KeyNotFoundException for them, while TryGetValue returns false.
    /// </summary>
    public Dictionary<ObjectOnMapType, TrapsRow> Rows = new Dictionary<ObjectOnMapType, TrapsRow>(comparerObjectOnMapType);
    /// <summary>
    /// Built once when TrapsBase is first used, after the comparer field above has been set.
    /// </summary>
    public static TrapsBase Instance = new TrapsBase();


}
