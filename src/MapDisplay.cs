/*
 * Abstract base for map overlays that hold their active display modes as bit flags. ShowMap sets
 * flags, HideMap clears them, and GetCellInfo returns null unless a subclass overrides it.
 */
using UnityEngine;

public abstract class MapDisplay : MonoBehaviour
{
    public enum MapDisplayType
    {
        /// <summary>
        /// Each value is a distinct bit, so several modes can be held in one field at once; zero
        /// means no mode.
        /// </summary>
        DISPLAY_MAP_NONE = 0,
        FULL_DISPLAY_MAP = 1,
        EDIT_DISPLAY_MAP = 2,
        EnergyObjectPlug = 4,
        Alert = 8,
        Policy = 16
    }

    [HideInInspector]
    public MapDisplayType m_oMap_DisplayType;

    public virtual void ShowMap(MapDisplayType oMapDisplayType)
    {
        m_oMap_DisplayType |= oMapDisplayType;
    }

    public virtual void HideMap(MapDisplayType oMapDisplayType)
    {            
        m_oMap_DisplayType &= ~oMapDisplayType;            
    }

    public virtual string GetCellInfo(int iX,int iY)
    {
        return(null);
    }

}
