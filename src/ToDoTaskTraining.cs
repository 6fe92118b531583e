/*
 * Training task tied to one ObjectOnMapTrainingBasic. The machine is saved under the key
 * "ObjectOnMapTraininBasicg" and resolved back in AfterLoad.
 */
using Newtonsoft.Json.Linq;
using UnityEngine;

public class ToDoTaskTraining : ToDoTask
{
    public ObjectOnMapTrainingBasic m_oTrainingMachin;

    public override bool CanBeDone(Character oCharacter)
    {
        // Offered only when the machine is free and its function is active. A task without a
        // machine is never offered.
        return base.CanBeDone(oCharacter) && m_oTrainingMachin != null && !m_oTrainingMachin.IsOccupied() && m_oTrainingMachin.m_bIsFunctionActive;
    }

    public override void AddData(Newtonsoft.Json.Linq.JObject oData)
    {
        base.AddData(oData);

        // Without a machine, no key is written. GetData and AfterLoad must use this same key
        // string.
        if(m_oTrainingMachin != null)
        {
            oData["ObjectOnMapTraininBasicg"] = m_oTrainingMachin.m_sUniqueID;
        }
    }

    public override void GetData(Newtonsoft.Json.Linq.JObject oData)
    {
        base.GetData(oData);

        ObjectOnMap.m_sObjectOnMapResolve.ReadRefTokenTemp(this, oData, "ObjectOnMapTraininBasicg");
    }
    public override void AfterLoad()
    {
        base.AfterLoad();

        ObjectOnMap l_oObjectOnMap = null;
        ObjectOnMap.m_sObjectOnMapResolve.ResolveOnObject<ObjectOnMap>(this, "ObjectOnMapTraininBasicg", ref l_oObjectOnMap);

        // This is null if the reference does not resolve or the object is not an
        // ObjectOnMapTrainingBasic.
        m_oTrainingMachin = l_oObjectOnMap as ObjectOnMapTrainingBasic;
    }
}
