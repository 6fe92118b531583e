/*
 * Task serving either an ObjectOnMapFuncRefill or an ObjectOnMapFuncReload, and CanBeDone checks
 * whichever of the two is set. Both references, the sub-priority and the forced flag are saved,
 * and the references are resolved back into components in AfterLoad.
 */
using Newtonsoft.Json.Linq;

public class ToDoTaskRefill : ToDoTask
{
    public TaskManager.SubTaskPriority m_oSubTaskPriority = TaskManager.SubTaskPriority.NORMAL;
    public ObjectOnMapFuncRefill m_oRefillObject;
    public ObjectOnMapFuncReload m_oReloadObject;
    /// <summary>
    /// Lets a refill task be offered even when NeedToRefill is false. It does not lift the
    /// inventory check.
    /// </summary>
    public bool m_bRefillForced = false;

    public override bool CanBeDone(Character oCharacter)
    {
        // The refill side needs a refill (or must be forced) and enough stock in the inventory.
        // The reload side needs the object not to be reloaded yet. Either side alone is enough.
        return base.CanBeDone(oCharacter) &&
           ((m_oRefillObject != null && (m_oRefillObject.NeedToRefill() || m_bRefillForced) && m_oRefillObject.IsEnoughInInventoryToRefill()) ||
           (m_oReloadObject != null && !m_oReloadObject.IsReload()));
    }

    public override void AddData(Newtonsoft.Json.Linq.JObject oData)
    {
        base.AddData(oData);
        if (m_oRefillObject != null)
        {
            oData["ObjectOnMapFuncRefill"] = m_oRefillObject.GetObjectOnMapAttach().m_sUniqueID;
        } else
        {
            // A missing reference is written as the "_null_" marker, so this key is always present
            // when ReadRefTokenTemp reads it.
            oData["ObjectOnMapFuncRefill"] = "_null_";
        }

        if (m_oReloadObject != null)
        {
            oData["ObjectOnMapFuncReload"] = m_oReloadObject.GetObjectOnMapAttach().m_sUniqueID;
        }else
        {
            oData["ObjectOnMapFuncReload"] = "_null_";
        }

        oData["m_oSubTaskPriority"] = JToken.FromObject(m_oSubTaskPriority);
        oData["m_bRefillForced"] = JToken.FromObject(m_bRefillForced);
    }

    public override void GetData(Newtonsoft.Json.Linq.JObject oData)
    {
        base.GetData(oData);

        ObjectOnMap.m_sObjectOnMapResolve.ReadRefTokenTemp(this, oData, "ObjectOnMapFuncRefill");
        ObjectOnMap.m_sObjectOnMapResolve.ReadRefTokenTemp(this, oData, "ObjectOnMapFuncReload");
        oData.GetDataVerif<TaskManager.SubTaskPriority>("m_oSubTaskPriority", ref m_oSubTaskPriority);
        oData.GetDataVerif<bool>("m_bRefillForced", ref m_bRefillForced);

    }

    public override void AfterLoad()
    {
        base.AfterLoad();

        ObjectOnMap l_oObjectOnMap = null;
        ObjectOnMap.m_sObjectOnMapResolve.ResolveOnObject<ObjectOnMap>(this, "ObjectOnMapFuncRefill", ref l_oObjectOnMap);

        // The fields are assigned only when resolution yields an object. Otherwise they keep their
        // current values.
        if (l_oObjectOnMap != null)
        {
            m_oRefillObject = l_oObjectOnMap.GetComponent<ObjectOnMapFuncRefill>();
        }

        ObjectOnMap.m_sObjectOnMapResolve.ResolveOnObject<ObjectOnMap>(this, "ObjectOnMapFuncReload", ref l_oObjectOnMap);

        if (l_oObjectOnMap != null)
        {
            m_oReloadObject = l_oObjectOnMap.GetComponent<ObjectOnMapFuncReload>();
        }
    }
}
