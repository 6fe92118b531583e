using UnityEngine;

using OnMapType = ObjectOnMapType;


using Newtonsoft.Json.Linq;

/// <summary>
/// Pool of map objects: every path that hands out a pooled object tags it with its type, taken from
/// the pool index.
/// </summary>
public class ObjectOnMapManager : PoolManager
{
    public static ObjectOnMapManager m_sObjectOnMapManager = null;

    /// <summary>
    /// Pool slots of the body parts, named by who they come from; the pool index is the object type.
    /// </summary>
    public enum ObjectOnMapIndex
    {
        BODY_PART_HEAD_CUSTOM_EVIL = OnMapType.HEAD_PART_SPIDER,
        BODY_PART_BODY_CUSTOM_EVIL = OnMapType.BODY_PART_SPIDER,
        CHARACTER_HEAD = OnMapType.HEAD_PART,
        CHARACTER_BODY = OnMapType.BODY_PART,
        CHARACTER_HEAD_CUSTOM_UNRESTRAINED = OnMapType.HEAD_PART_VICTIM,
        CHARACTER_BODY_CUSTOM_UNRESTRAINED = OnMapType.BODY_PART_VICTIM
    }

    public override void Awake()
    {
        // Set before base.Awake so the base pool setup sees it.
        m_bCallOnEnableOnfirstInstance = true;
        base.Awake();
        m_sObjectOnMapManager = this;
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        m_sObjectOnMapManager = null;
    }

    public override GameObject AccessNextFreeGameObject(int iObjectTypeIndex)
    {
        GameObject oObject = base.AccessNextFreeGameObject(iObjectTypeIndex, true);

        //Send data to object on map.
        oObject.GetComponent<ObjectOnMap>().SetObjectOnMapType((OnMapType)iObjectTypeIndex);

        return oObject;
    }

    protected override GameObject AccessNextFreeGameObject(int iObjectTypeIndex, bool bRecycle)
    {
        GameObject oObject = base.AccessNextFreeGameObject(iObjectTypeIndex, bRecycle);

        //Send data to object on map.
        oObject.GetComponent<ObjectOnMap>().SetObjectOnMapType((OnMapType)iObjectTypeIndex);

        return oObject;
    }

    public override GameObject GetFreeGameObject(int iObjectTypeIndex)
    {
        GameObject oObject = base.GetFreeGameObject(iObjectTypeIndex);

        //Send data to object on map.
        oObject.GetComponent<ObjectOnMap>().SetObjectOnMapType((OnMapType)iObjectTypeIndex);

        return oObject;
    }
}
