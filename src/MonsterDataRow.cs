// This file is the data row for a Monster.
using System.Collections.Generic;
using static TaskManager;

[System.Serializable]
public class MonsterDataRow
{
    public int _GoldValue;//10 = 1$
    public List<TaskManager.TaskGroupType> _TaskGroupBonus = new List<TaskManager.TaskGroupType>();
    public int _iNbRandomTaskBonus;
    public int _iNbTaskToken;
    public List<ObjectOnMapType> _EatFood = new List<ObjectOnMapType>();
    public int _FoodQuantity;

    /// <summary>
    /// Keeps the passed lists by reference. A row built with a repeated task group, as several rows
    /// in MonsterDataBase are, holds both entries, so code that adds bonuses per entry counts that
    /// group twice.
    /// </summary>
    public MonsterDataRow(int GoldValue, List<TaskManager.TaskGroupType> TaskGroupBonus, int iNbRandomTaskBonus, int iNbTaskToken, List<ObjectOnMapType> EatFood, int FoodQuantity)
    {
        _GoldValue = GoldValue;
        _TaskGroupBonus = TaskGroupBonus;
        _iNbRandomTaskBonus = iNbRandomTaskBonus;
        _iNbTaskToken = iNbTaskToken;
        _EatFood = EatFood;
        _FoodQuantity = FoodQuantity;
    }
}
