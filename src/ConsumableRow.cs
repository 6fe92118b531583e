/*
 * Carries one consumable's effect data: a first effect type and an optional second one, each with
 * its own Param list, stored by the constructor as the given references.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

[System.Serializable]
public class ConsumableRow
{
    #region Public properties
    public Type _EffetcOn1;
    public Type _EffetcOn2;
    public List<Param> _EffectOn1Param = new List<Param>();
    public List<Param> _EffectOn2Param = new List<Param>();
    #endregion

    #region Constructor
    public ConsumableRow( Type EffetcOn1, List<Param> EffectOn1Param, Type EffetcOn2, List<Param> EffectOn2Param)
    {
        this._EffetcOn1 = EffetcOn1;
        this._EffectOn1Param = EffectOn1Param;

        this._EffetcOn2 = EffetcOn2;
        this._EffectOn2Param = EffectOn2Param;
    }
    #endregion

}
