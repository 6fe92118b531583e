/*
 * Holds one weapon's settings as public fields: use count, an attack order type with a list of
 * float parameters, up to two effect types with name/value parameters, stamina, and a modifier
 * type with parameters. It also keeps parameter lists for the effects and sounds played on hit and
 * on use. No weapon rows are built in this file; callers must pass all fourteen values to the
 * constructor.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class weaponRow
{
    /// <summary>
    /// Stores every argument as given. A null list replaces the empty default from the field
    /// initializer and stays null.
    /// </summary>
    public weaponRow(
        int NbUse,
        AttackPowerOrderType AttackPowerOrderType,
        List<float> AttackParam,
        System.Type EffetcOn1,
        List<Param> EffectOn1Param,
        System.Type EffetcOn2,
        List<Param> EffectOn2Param,
        int Stamina, 
        System.Type Modifier,
        List<Param> ModifierParam,
        List<Param> OnHitEffectFXParam,
        List<Param> OnHitSoundParam,
        List<Param> WeaponFXOnUseParam,
        List<Param> WeaponSoundOnUseParam
        )
    {
        _NbUse = NbUse;
        _AttackPowerOrderType = AttackPowerOrderType;
        _AttackParam = AttackParam;
        _EffetcOn1 = EffetcOn1;
        _EffectOn1Param = EffectOn1Param;
        _EffetcOn2 = EffetcOn2;
        _EffectOn2Param = EffectOn2Param;
        _Stamina = Stamina;
        _Modifier = Modifier;
        _ModifierParam = ModifierParam;
        _OnHitEffectFXParam = OnHitEffectFXParam;
        _OnHitSoundParam = OnHitSoundParam;
        _WeaponFXOnUseParam = WeaponFXOnUseParam;
        _WeaponSoundOnUseParam = WeaponSoundOnUseParam;
    }

    public int _NbUse;
    public AttackPowerOrderType _AttackPowerOrderType;
    /// <summary>
    /// These defaults matter only until the constructor runs, and it is the only constructor, so
    /// every list ends up holding whatever the caller passed.
    /// </summary>
    public List<float> _AttackParam = new List<float>();
    public System.Type _EffetcOn1;
    public System.Type _EffetcOn2;
    public List<Param> _EffectOn1Param = new List<Param>();
    public List<Param> _EffectOn2Param = new List<Param>();
    public int _Stamina;
    public System.Type _Modifier;
    public List<Param> _ModifierParam = new List<Param>();
    public List<Param> _OnHitEffectFXParam = new List<Param>();
    public List<Param> _OnHitSoundParam = new List<Param>();
    public List<Param> _WeaponFXOnUseParam = new List<Param>();
    public List<Param> _WeaponSoundOnUseParam = new List<Param>();
}
