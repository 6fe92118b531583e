/*
 * Wraps the product list for one crafting station. The constructor keeps the caller's list itself,
 * so changes through either reference are shared.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class CrafterDataRow
{
    #region Public properties
    public List<ObjectOnMapType > _ItemsCraft = new List<ObjectOnMapType >();
    #endregion

    #region Constructor
    public CrafterDataRow(List<ObjectOnMapType >  ItemsCraft)
    {
        this._ItemsCraft = ItemsCraft;
    }
    #endregion
}
