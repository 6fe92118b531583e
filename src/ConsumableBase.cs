/*
 * Holds one fixed table that maps potion item types to the effects drinking them applies. The
 * table is built once, when the static Instance is created. Each ConsumableRow names up to two
 * effect types, each with its own list of Param name and text-value pairs. The three STOP_ potions
 * fill the second slot, and every other row leaves it null with an empty list. Reading a key that
 * was never added through the Rows indexer throws KeyNotFoundException.
 */
using UnityEngine;
using System.Collections.Generic;

public class ConsumableBase
{
    /// <summary>
    /// Shared single instance; the constructor is private, so the rows below are built once, during
    /// type initialisation.
    /// </summary>
    public static ConsumableBase Instance = new ConsumableBase();
    public static EnumComparer<ObjectOnMapType> comparerObjectOnMapType = new EnumComparer<ObjectOnMapType>();
    public Dictionary<ObjectOnMapType, ConsumableRow> Rows = new Dictionary<ObjectOnMapType, ConsumableRow>(comparerObjectOnMapType);
    #region Constructor

    private ConsumableBase()
    {
        // Dictionary.Add throws ArgumentException on a repeated key, so each potion type may
        // appear only once. HEAL_2 at 400.0 gives four times HEAL_1's 100.0.
        Rows.Add(ObjectOnMapType.POTION_IMMUNE_HEAL_1, new ConsumableRow(typeof(EffectOn_Heal), new List<Param>() { new Param("m_fHeal", "100.0") }, null,new List<Param>()));
        Rows.Add(ObjectOnMapType.POTION_IMMUNE_HEAL_2, new ConsumableRow(typeof(EffectOn_Heal), new List<Param>() { new Param("m_fHeal", "400.0") }, null,new List<Param>()));
        Rows.Add(ObjectOnMapType.POTION_STAMINA, new ConsumableRow(typeof(EffectOn_Stamina), new List<Param>() { new Param("m_fStaminaAdd", "200.0") }, null,new List<Param>()));
        // The three STOP_ rows pair an EffectOn_Cure flag with an EffectOn_Attribut second effect
        // whose m_fDuration is 60.0.
        Rows.Add(ObjectOnMapType.POTION_STOP_FIRE, new ConsumableRow(typeof(EffectOn_Cure), new List<Param>() { new Param("m_bHealFire", "true") },typeof(EffectOn_Attribut),new List<Param>() { new Param("m_oImmunToFireAdd", "1"), new Param("m_fDuration", "60.0") }));
        Rows.Add(ObjectOnMapType.POTION_STOP_BLEED, new ConsumableRow(typeof(EffectOn_Cure), new List<Param>() { new Param("m_bHealBleed", "true") },typeof(EffectOn_Attribut),new List<Param>() { new Param("m_oImmunToBleedAdd", "1"), new Param("m_fDuration", "60.0") }));
        Rows.Add(ObjectOnMapType.POTION_STOP_POISON, new ConsumableRow(typeof(EffectOn_Cure), new List<Param>() { new Param("m_bHealPoison", "true") },typeof(EffectOn_Attribut),new List<Param>() { new Param("m_oImmunToPoisonAdd", "1"), new Param("m_fDuration", "60.0") }));
        // Strength, mind and dexterity share one shape: factor 1.5, duration 20.0 and no second
        // effect.
        Rows.Add(ObjectOnMapType.POTION_STRENGH, new ConsumableRow(typeof(EffectOn_Attribut), new List<Param>() { new Param("m_fFactorStrength", "1.5"), new Param("m_fDuration", "20.0") }, null,new List<Param>()));
        Rows.Add(ObjectOnMapType.POTION_MIND, new ConsumableRow(typeof(EffectOn_Attribut), new List<Param>() { new Param("m_oFactorMind", "1.5"), new Param("m_fDuration", "20.0") }, null,new List<Param>()));
        Rows.Add(ObjectOnMapType.POTION_DEXTERITY, new ConsumableRow(typeof(EffectOn_Attribut), new List<Param>() { new Param("m_oFactorDexterity", "1.5"), new Param("m_fDuration", "20.0") }, null,new List<Param>()));
        // POTION_WALKING_SPEED is the only row using EffectOn_Speed. It has m_fSpeedPercentage 1.0 for 120.0.
        Rows.Add(ObjectOnMapType.POTION_WALKING_SPEED, new ConsumableRow(typeof(EffectOn_Speed), new List<Param>() { new Param("m_fSpeedPercentage", "1.0"), new Param("m_fDuration", "120.0") }, null,new List<Param>()));
    }
    #endregion
}
