/*
 * Research task tied to an ObjectOnMapResearch. The object is saved by its unique ID and resolved
 * back in AfterLoad, using the same key string in all three methods.
 */
using Newtonsoft.Json.Linq;
using UnityEngine;

public class ToDoTaskResearch : ToDoTask
{
    public ObjectOnMapResearch m_oObjectOnMapResearch;

    /// <summary>
    /// Offered only while the research object's function is active. A task without a research
    /// object is never offered.
    /// </summary>
    public override bool CanBeDone(Character oCharacter)
    {
        return base.CanBeDone(oCharacter) && m_oObjectOnMapResearch != null && m_oObjectOnMapResearch.m_bIsFunctionActive;
    }

    public override void AddData(Newtonsoft.Json.Linq.JObject oData)
    {
        base.AddData(oData);
        // The null-conditional means a task without a research object writes a null value instead
        // of throwing.
        oData["ObjectOnMapResearch"] = m_oObjectOnMapResearch?.m_sUniqueID;
    }

    public override void GetData(Newtonsoft.Json.Linq.JObject oData)
    {
        base.GetData(oData);
        ObjectOnMap.m_sObjectOnMapResolve.ReadRefTokenTemp(this, oData, "ObjectOnMapResearch");
    }

    public override void AfterLoad()
    {
        base.AfterLoad();

        ObjectOnMap l_oObjectOnMap = null;
        ObjectOnMap.m_sObjectOnMapResolve.ResolveOnObject<ObjectOnMap>(this, "ObjectOnMapResearch", ref l_oObjectOnMap);

        // This is null if the reference does not resolve or the object is not an
        // ObjectOnMapResearch.
        m_oObjectOnMapResearch = l_oObjectOnMap as ObjectOnMapResearch;
    }
}
