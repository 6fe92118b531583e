/*
 * Holds one object's electricity figures: normal and heavy-use output, a refill quantity, type and
 * hourly use, battery capacity and efficiency, a wire power limit and an output delta time. The
 * constructor assigns the nine arguments in declared order. ElectricityDataBase passes
 * ObjectOnMapType.NO_OBJECT as the refill type wherever no refill applies.
 */
using UnityEngine;

[System.Serializable]
public class ElectricityDataRow
{
    #region Public properties
    public float _ElectricityOutputPerHour;
    public float _ElectricityOutputPerHourInHeavyUse;
    /// <summary>
    /// The only int among the numeric fields, so refill amounts are whole counts;
    /// ElectricityDataBase sets 12 or 0.
    /// </summary>
    public int _RefillWithResourceQuantity;
    public ObjectOnMapType _RefillWithResourceType;
    public float _ResourceQuantityConsumePerHour;
    public float _BatteryMaxCapacity;
    public float _BatteryEfficency;
    public float _WireMaxyPower;
    public float _ElectricityOutputDeltaTime;
    #endregion

    #region Constructor
    public ElectricityDataRow(float ElectricityOutputPerHour, float ElectricityOutputPerHourInHeavyUse,  int RefillWithResourceQuantity,  ObjectOnMapType RefillWithResourceType, float ResourceQuantityConsumePerHour, float BatteryMaxCapacity, float BatteryEfficency, float WireMaxyPower, float ElectricityOutputDeltaTime)
    {
        this._ElectricityOutputPerHour = ElectricityOutputPerHour;
        this._ElectricityOutputPerHourInHeavyUse = ElectricityOutputPerHourInHeavyUse;
        this._RefillWithResourceQuantity = RefillWithResourceQuantity;
        this._RefillWithResourceType = RefillWithResourceType;
        _ResourceQuantityConsumePerHour = ResourceQuantityConsumePerHour;
        this._BatteryMaxCapacity = BatteryMaxCapacity;
        this._BatteryEfficency = BatteryEfficency;
        this._WireMaxyPower = WireMaxyPower;
        this._ElectricityOutputDeltaTime = ElectricityOutputDeltaTime;
    }
    #endregion
}
