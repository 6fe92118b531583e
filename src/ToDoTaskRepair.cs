/*
 * Repair task tied to one ObjectOnMapFuncDestructible, saved as its attached object's unique ID
 * and resolved back into the component in AfterLoad. It keeps the base CanBeDone, so only blocked
 * workers limit it.
 */
using Newtonsoft.Json.Linq;
using UnityEngine;

public class ToDoTaskRepair : ToDoTask
{
    public ObjectOnMapFuncDestructible m_oDestructible;

    public override void AddData(Newtonsoft.Json.Linq.JObject oData)
    {
        base.AddData(oData);
        // m_oDestructible must be set when saving.
        oData["ObjectOnMapFuncDestructible"] = m_oDestructible.GetObjectOnMapAttach().m_sUniqueID;
    }

    public override void GetData(Newtonsoft.Json.Linq.JObject oData)
    {
        base.GetData(oData);

        ObjectOnMap.m_sObjectOnMapResolve.ReadRefTokenTemp(this, oData, "ObjectOnMapFuncDestructible");

    }
    public override void AfterLoad()
    {
        base.AfterLoad();

        ObjectOnMap l_oObjectOnMap = null;
        ObjectOnMap.m_sObjectOnMapResolve.ResolveOnObject<ObjectOnMap>(this, "ObjectOnMapFuncDestructible", ref l_oObjectOnMap);

        m_oDestructible = null;

        if (l_oObjectOnMap != null)
        {
            m_oDestructible = l_oObjectOnMap.GetComponent<ObjectOnMapFuncDestructible>();
        }
    }
}
