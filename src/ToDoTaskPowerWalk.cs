/*
 * Task tied to an ObjectOnMapFuncEnergyGeneratorFromWalking. It is offered only when the generator
 * is set and its attached grid object's function is active, and when either the connected battery
 * does not report needing a recharge or the task is forced. The generator is saved as its attached
 * object's unique ID and turned back into the component in AfterLoad.
 */
using Newtonsoft.Json.Linq;
using UnityEngine;

public class ToDoTaskPowerWalk : ToDoTask
{
    public ObjectOnMapFuncEnergyGeneratorFromWalking m_oGeneratorFromWalking;
    /// <summary>
    /// When set, the battery-recharge condition in CanBeDone no longer blocks the task.
    /// </summary>
    public bool m_bPowerWalkForced = false;

    public override bool CanBeDone(Character oCharacter)
    {
        return base.CanBeDone(oCharacter) && m_oGeneratorFromWalking != null && (!m_oGeneratorFromWalking.BatteryConnectedNeedRecharged() || m_bPowerWalkForced) && (m_oGeneratorFromWalking.GetObjectOnMapAttach() as ObjectOnMapGrid).m_bIsFunctionActive;
    }

    public override void AddData(Newtonsoft.Json.Linq.JObject oData)
    {
        base.AddData(oData);

        // m_oGeneratorFromWalking must be set when saving. The value stored is the unique ID of
        // the object it is attached to, not of the component itself.
        oData["ObjectOnMapFuncEnergyGeneratorFromWalking"] = m_oGeneratorFromWalking.GetObjectOnMapAttach().m_sUniqueID;

        oData["m_bPowerWalkForced"] = JToken.FromObject(m_bPowerWalkForced);
    }

    public override void GetData(Newtonsoft.Json.Linq.JObject oData)
    {
        base.GetData(oData);

        // This only records the reference. The same key string is used to resolve it in AfterLoad,
        // so the two must stay identical.
        ObjectOnMap.m_sObjectOnMapResolve.ReadRefTokenTemp(this, oData, "ObjectOnMapFuncEnergyGeneratorFromWalking");

        oData.GetDataVerif<bool>("m_bPowerWalkForced", ref m_bPowerWalkForced);
    }

    public override void AfterLoad()
    {
        base.AfterLoad();

        ObjectOnMap l_oObjectOnMap = null;
        ObjectOnMap.m_sObjectOnMapResolve.ResolveOnObject<ObjectOnMap>(this, "ObjectOnMapFuncEnergyGeneratorFromWalking", ref l_oObjectOnMap);

        m_oGeneratorFromWalking = null;

        if (l_oObjectOnMap != null)
        {
            m_oGeneratorFromWalking = l_oObjectOnMap.GetComponent<ObjectOnMapFuncEnergyGeneratorFromWalking>();
        }
    }
}
