/*
 * Pairs a list of accepted food item types with one integer quantity. The constructor stores the
 * given list reference, not a copy.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class CreatureDataRow
{
    #region Public properties
    public List<ObjectOnMapType > _EatFood = new List<ObjectOnMapType> ();
    public int _FoodQuantity;
    #endregion

    #region Constructor
    public CreatureDataRow( List<ObjectOnMapType>  EatFood, int FoodQuantity)
    {
        this._EatFood = EatFood;
        this._FoodQuantity = FoodQuantity;
    }
    #endregion
}
