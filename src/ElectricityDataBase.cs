/*
 * Lists the electrical figures for each powered object type, filled once in the private
 * constructor behind the static Instance. Each ElectricityDataRow takes nine positional values.
 * The per-hour output is positive for the wood, lightning rod and treadmill generators and 0 for
 * the wire and both batteries. It is negative for every other row. Most rows leave the later
 * columns at zero. Types absent from Rows have no entry, so the indexer throws
 * KeyNotFoundException for them.
 */
using UnityEngine;
using System.Collections.Generic;

public class ElectricityDataBase
{
    #region Constructor
    public static ElectricityDataBase Instance = new ElectricityDataBase();
    public static EnumComparer<ObjectOnMapType> comparerObjectOnMapType = new EnumComparer<ObjectOnMapType>();

    public Dictionary<ObjectOnMapType, ElectricityDataRow> Rows = new Dictionary<ObjectOnMapType, ElectricityDataRow>(comparerObjectOnMapType);
    private ElectricityDataBase()
    {
        // The only row with refill data: 12 of WOOD_NORMAL, used at 0.5 per hour, so a full refill
        // of 12 lasts 24 hours at that rate.
        Rows.Add(ObjectOnMapType.ELECTRICITY_WOOD_GENERATOR, new ElectricityDataRow(1000, 0f, 12, ObjectOnMapType.WOOD_NORMAL, 0.5f, 0f, 0f, 0f, 0f));
        // Only the wire sets _WireMaxyPower, to 2000.
        Rows.Add(ObjectOnMapType.ELECTRICITY_WIRE, new ElectricityDataRow(0, 0f, 0, ObjectOnMapType.NO_OBJECT, 0f, 0f, 0f, 2000f, 0f));
        // The two batteries and the treadmill share efficiency 0.5 and differ only in capacity:
        // 100, 300 and 40.
        Rows.Add(ObjectOnMapType.ELECTRICITY_BATTERY_SMALL, new ElectricityDataRow(0, 0f, 0, ObjectOnMapType.NO_OBJECT, 0f, 100f, 0.5f, 0f, 0f));
        Rows.Add(ObjectOnMapType.ELECTRICITY_BATTERY_BIG, new ElectricityDataRow(0, 0, 0, ObjectOnMapType.NO_OBJECT, 0f, 300f, 0.5f, 0f, 0f));
        Rows.Add(ObjectOnMapType.ELECTRICITY_EVIL_FINGER, new ElectricityDataRow(-2000, 0f, 0, ObjectOnMapType.NO_OBJECT, 0f, 0f, 0f, 0f, 0f));
        // 600000 is by far the largest output. This is also the only row with a nonzero last
        // value, 2.
        Rows.Add(ObjectOnMapType.ELECTRICITY_LIGHTNING_ROD, new ElectricityDataRow(600000, 0f, 0, ObjectOnMapType.NO_OBJECT, 0f, 0f, 0f, 0f, 2f));
        Rows.Add(ObjectOnMapType.ELECTRICITY_ALARM, new ElectricityDataRow(-200, 0f, 0, ObjectOnMapType.NO_OBJECT, 0f, 0f, 0f, 0f, 0f));
        // Integer and float literals mix freely because the constructor takes floats, so -100f and
        // -100 give the same value.
        Rows.Add(ObjectOnMapType.DOOR_ELECTRIC, new ElectricityDataRow(-100f, 0f, 0, ObjectOnMapType.NO_OBJECT, 0f, 0f, 0f, 0f, 0f));
        Rows.Add(ObjectOnMapType.ELECTRICITY_TREADMILL_GENERATOR, new ElectricityDataRow(900f, 0f, 0, ObjectOnMapType.NO_OBJECT, 0f, 40f, 0.5f, 0f, 0f));
        Rows.Add(ObjectOnMapType.LAMP, new ElectricityDataRow(-60, 0f, 0, ObjectOnMapType.NO_OBJECT, 0f, 0f, 0f, 0f, 0f));
        Rows.Add(ObjectOnMapType.SKELETON_LAMP, new ElectricityDataRow(-60, 0f, 0, ObjectOnMapType.NO_OBJECT, 0f, 0f, 0f, 0f, 0f));
        Rows.Add(ObjectOnMapType.FRIDGE, new ElectricityDataRow(-200, 0f, 0, ObjectOnMapType.NO_OBJECT, 0f, 0f, 0f, 0f, 0f));
        Rows.Add(ObjectOnMapType.TV, new ElectricityDataRow(-150, 0f, 0, ObjectOnMapType.NO_OBJECT, 0f, 0f, 0f, 0f, 0f));
        Rows.Add(ObjectOnMapType.TOOTH_FURNITURE, new ElectricityDataRow(-200, 0f, 0, ObjectOnMapType.NO_OBJECT, 0f, 0f, 0f, 0f, 0f));

        Rows.Add(ObjectOnMapType.ARCADE_CABINET, new ElectricityDataRow(-200f, 0f, 0, ObjectOnMapType.NO_OBJECT, 0f, 0f, 0f, 0f, 0f));

        Rows.Add(ObjectOnMapType.JACUZZI, new ElectricityDataRow(-200f, 0f, 0, ObjectOnMapType.NO_OBJECT, 0f, 0f, 0f, 0f, 0f));

        Rows.Add(ObjectOnMapType.VENDING_MACHINE, new ElectricityDataRow(-150f, 0f, 0, ObjectOnMapType.NO_OBJECT, 0f, 0f, 0f, 0f, 0f));

        Rows.Add(ObjectOnMapType.MOBILE_PHONE_JAMMER, new ElectricityDataRow(-50f, 0f, 0, ObjectOnMapType.NO_OBJECT, 0f, 0f, 0f, 0f, 0f));

        // Heavy-use output is set only here and on RESEARCH_BENCH_ADVANCED, HEALING and
        // ELECTRICITY_TESLA_COIL, at -500, -500, -1200 and -5000.
        Rows.Add(ObjectOnMapType.BENCH_ADVANCED, new ElectricityDataRow(-200f, -500f, 0, ObjectOnMapType.NO_OBJECT, 0f, 0f, 0f, 0f, 0f));
        Rows.Add(ObjectOnMapType.RESEARCH_BENCH_ADVANCED, new ElectricityDataRow(-200f, -500f, 0, ObjectOnMapType.NO_OBJECT, 0f, 0f, 0f, 0f, 0f));


        Rows.Add(ObjectOnMapType.SPAM_COMPUTER, new ElectricityDataRow(-150f, 0f, 0, ObjectOnMapType.NO_OBJECT, 0f, 0f, 0f, 0f, 0f));



        Rows.Add(ObjectOnMapType.TURRET_SKELETON, new ElectricityDataRow(-50f, 0f, 0, ObjectOnMapType.NO_OBJECT, 0f, 0f, 0f, 0f, 0f));
        Rows.Add(ObjectOnMapType.PLATE_MOVE, new ElectricityDataRow(-5f, 0f, 0, ObjectOnMapType.NO_OBJECT, 0f, 0f, 0f, 0f, 0f));

        Rows.Add(ObjectOnMapType.HEALING, new ElectricityDataRow(-300f, -1200f, 0, ObjectOnMapType.NO_OBJECT, 0f, 0f, 0f, 0f, 0f));
        Rows.Add(ObjectOnMapType.ELECTRICITY_TESLA_COIL, new ElectricityDataRow(-200f, -5000f, 0, ObjectOnMapType.NO_OBJECT, 0f, 0f, 0f, 0f, 0f));
        Rows.Add(ObjectOnMapType.ELECTRICITY_LASER, new ElectricityDataRow(-700f, 0f, 0, ObjectOnMapType.NO_OBJECT, 0f, 0f, 0f, 0f, 0f));

    }
    #endregion

}
