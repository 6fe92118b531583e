/*
 * Exposes a scene-wide pool of GUI prefabs through a static instance that is set in Awake and
 * cleared in OnDestroy. Callers request an element by GUIType, and it comes back parented under
 * either the world-space root or the interface root.
 */
using UnityEngine;

public class GUIProvider : PoolManager
{
    public static GUIProvider m_sGUIProvider;

    public override void Awake()
    {
        base.Awake();
        m_sGUIProvider = this;
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        m_sGUIProvider = null;
    }

    /// <summary>
    /// Each value's integer is passed as the pool index to GetFreeGameObject, so inserting or
    /// reordering values changes which pooled prefab every later value maps to.
    /// </summary>
    public enum GUIType
    {
        BUILDING_PROGRESSION,
        TRAP_START,
        DURATION,
        CRAFTING_PROGRESSION,
        TEXTBOX,
        USER_ALERT_SPRITE,
        DIG_CELL_ZONE_PREVIEW,
        DIG_CELL_ZONE_IN_PROGRESS,
        WORKING_POSITION,
        ROOM_TYPE,
        ROOM_TYPE_BUTTON,
        WRONG_ROOM_TYPE,
        WRONG_NO_ENERGY,
        SMOKER_PROGRESSION,
        ICON_TIME,
        CLEAN_BLOOD_ZONE_PREVIEW,
        MONSTER_HEAD,
        GENT_TEXT,
        QUANTITY_TEXT,
        RANGE,
        TASK_TOKEN,
        HELP_HIGHLIGHT,
        ROAD_BLOCK,
        VICTIM_FEEL,
        GENERIC_PROGRESSION,
        DIG_CELL_ZONE_CONTAIN,
        EVILNESS_GUI,
        GAUGE_VERTICAL_BAR,
        BLOOD_ZONE_PREVIEW_ADD,
        BLOOD_ZONE_PREVIEW_REMOVE,
        FIRE_ZONE_PREVIEW_ADD,
        FIRE_ZONE_PREVIEW_REMOVE,
        RELOAD_REFILL,
        FLOOR_PREVIEW,
        FLOOR_PREVIEW_CAN_T,
        WALL_PREVIEW,
        WIRE_PREVIEW,
        UNPLUG,
        ENERGY_PLUG,
    }

    public GameObject GetGUIIngame(GUIType eType)
    {
        GameObject oGUI = GetFreeGameObject((int)eType);
        // SetParent with worldPositionStays false keeps the pooled object's local position,
        // rotation and scale relative to the new root.
        oGUI.transform.SetParent(GUIRootWorldSpace.transform, false);

        return oGUI;
    }

    public GameObject GetGUIIngameNotRecycle(GUIType eType)
    {
        // Unlike GetGUIIngame, this passes false as the second argument to GetFreeGameObject.
        GameObject oGUI = GetFreeGameObject((int)eType, false);
        oGUI.transform.SetParent(GUIRootWorldSpace.transform, false);

        return oGUI;
    }

    /// <summary>
    /// Same request as GetGUIIngame, but the element is parented under the interface root instead.
    /// </summary>
    public GameObject GetGUIOnInterface(GUIType eType)
    {
        GameObject oGUI = GetFreeGameObject((int)eType);
        oGUI.transform.SetParent(GUIRootInterface.transform, false);

        return oGUI;
    }

    public GameObject GUIRootWorldSpace;
    public GameObject GUIRootInterface;
}
