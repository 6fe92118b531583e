/*
 * Task to process one ObjectOnMapBodyPart. On top of the base worker check, it can be done when a
 * butcher table is available and the part can be grabbed, or when a butcher table already holds
 * this part. The part is saved by its unique ID and resolved back in AfterLoad.
 */
using Newtonsoft.Json.Linq;
using UnityEngine;

public class ToDoTaskProcessingCorps : ToDoTask
{
    public ObjectOnMapBodyPart m_oBodyPartToProcess;

    public override bool CanBeDone(Character oCharacter)
    {
        return base.CanBeDone(oCharacter) && ((ObjectOnMapBucherTable.ButcherTableAvailable() && m_oBodyPartToProcess.CanBeGrabbed()) || ObjectOnMapBucherTable.GetButcherTableHavingBodyPart(m_oBodyPartToProcess));
    }

    public override void AddData(JObject oData)
    {
        base.AddData(oData);
        // m_oBodyPartToProcess must be set when saving.
        oData["ObjectOnMapBodyPart"] = m_oBodyPartToProcess.m_sUniqueID;
    }

    public override void GetData(JObject oData)
    {
        base.GetData(oData);
        ObjectOnMap.m_sObjectOnMapResolve.ReadRefTokenTemp(this, oData, "ObjectOnMapBodyPart");
    }

    public override void AfterLoad()
    {
        base.AfterLoad();
        ObjectOnMap l_oObjectOnMap = null;
        ObjectOnMap.m_sObjectOnMapResolve.ResolveOnObject<ObjectOnMap>(this, "ObjectOnMapBodyPart", ref l_oObjectOnMap);
        // A resolved object that is not an ObjectOnMapBodyPart gives null here.
        m_oBodyPartToProcess = l_oObjectOnMap as ObjectOnMapBodyPart;
    }
}
