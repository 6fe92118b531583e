using UnityEngine;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Abstract class, Object Need specific Component from derived class to be operational
/// </summary>
public abstract class ObjectOnMapFuncActiveCondition : ObjectOnMapFunc
{
    
    /// <summary>
    /// Reused buffer for the per-condition results of one refresh, so no new list is made on each
    /// call.
    /// </summary>
    private List<bool> m_oTempListConditionActive = new List<bool>();

    
    /// <summary>
    /// The caller can register callback if he need to refresh anything after the off or on state. 
    /// It will be called even if the switch has not changed.
    /// </summary>
    public ToolExt.SimpleCallBack m_oOnActiveRefreshWhenChanged;
    public ToolExt.SimpleCallBack m_oOnActiveRefreshEvenIfNotChanged;

    /// <summary>
    /// return true if the condition allows the object to be active.
    /// </summary>
    /// <returns></returns>
    public abstract bool IsConditionObjectOnMapActive();

    /// <summary>
    /// The deactivate reason is hidden whenever the component is disabled, so no red marker is left
    /// behind.
    /// </summary>
    public override void OnDisable()
    {
        base.OnDisable();
        //due to restore state sequence in ObjectOnMapOnWorkbench, on object form backup map, it will do ToRunState then OnDisposeFlyingObject;
        HideDeactivateReason();
    }
    /// <summary>
    /// While the map is loading the flag is forced on, so one refresh after loading settles it.
    /// Once the map is loaded it starts off and waits for a refresh.
    /// </summary>
    public override void OnEnable()
    {
        base.OnEnable();
        //when map load, if we refresh grid active to soon, Ref and other obj may not yet been loaded.
        if (MapManager.m_bIsMapLoaded)
        {
            (m_oObjectOnMapLinked as ObjectOnMapGrid).m_bIsFunctionActive = false; //controlled by caller.
        }
        else
        {
            (m_oObjectOnMapLinked as ObjectOnMapGrid).m_bIsFunctionActive = true;//We do not want to have called multiple time.
        }
    }

    /// <summary>
    /// Placing the object or finishing its build can both change the result, so each one recomputes
    /// the shared active flag.
    /// </summary>
    public override void SetOnMap(Vector3 vPosition)
    {
        base.SetOnMap(vPosition);
        RefreshAllConditionObjectOnMapGridActive();
    }
    public override void OnBuildFinished()
    {
        base.OnBuildFinished();
        RefreshAllConditionObjectOnMapGridActive();
    }

    /// <summary>
    /// Show sprite... (In red)
    /// </summary>
    public virtual void DisplayDeactiveReason()
    {
        // Only buildable objects have a display to refresh; other objects skip it.
        ObjectOnMapBuild oObjectOnMapBuild = m_oObjectOnMapLinked as ObjectOnMapBuild;
        if (oObjectOnMapBuild != null)
        {
            oObjectOnMapBuild.RefreshDisplay();
        }
    }
    /// <summary>
    /// Hide sprite.
    /// </summary>
    public virtual void HideDeactivateReason()
    {
        ObjectOnMapBuild oObjectOnMapBuild = m_oObjectOnMapLinked as ObjectOnMapBuild;
        // Unlike DisplayDeactiveReason, this also needs the build to be active, because it is
        // called from OnDisable while the object may be shutting down.
        if (oObjectOnMapBuild != null && oObjectOnMapBuild.isActiveAndEnabled)
        {
            oObjectOnMapBuild.RefreshDisplay();
        }
    }

    /// <summary>
    /// Function active refresh is cancelled if there is at least one red condition
    /// </summary>
    protected void RefreshAllConditionObjectOnMapGridActive()
    {
        // Combines every condition on this object and its children with AND. An unfinished build
        // counts as red, and no conditions means green.
        ObjectOnMapFuncActiveCondition[] oActiveCompionent = GetComponentsInChildren<ObjectOnMapFuncActiveCondition>();
        
        m_oTempListConditionActive.Clear();
        // Capacity is set before filling, so the list does not resize while it fills.
        m_oTempListConditionActive.Capacity = oActiveCompionent.Length;

        bool bGreen = !(m_oObjectOnMapLinked is ObjectOnMapBuild) || (m_oObjectOnMapLinked as ObjectOnMapBuild).IsBuildFinish();
        foreach (var item in oActiveCompionent)
        {
            bool bIsObjectOnMapActive = item.IsConditionObjectOnMapActive();
            m_oTempListConditionActive.Add(bIsObjectOnMapActive);
            bGreen &= bIsObjectOnMapActive;
        }

        // The changed callbacks fire only when the combined result flips. The callbacks after them
        // fire on every refresh.
        if ((m_oObjectOnMapLinked as ObjectOnMapGrid).m_bIsFunctionActive != bGreen)
        {
            (m_oObjectOnMapLinked as ObjectOnMapGrid).m_bIsFunctionActive = bGreen;
            foreach (var item in oActiveCompionent)
            {
                if (item.m_oOnActiveRefreshWhenChanged != null)
                {
                    item.m_oOnActiveRefreshWhenChanged();
                }
            }
        }

        foreach (var item in oActiveCompionent)
        {
            if (item.m_oOnActiveRefreshEvenIfNotChanged != null)
            {
                item.m_oOnActiveRefreshEvenIfNotChanged();
            }
        }

        // The list index follows the component array, so both must come from the same
        // GetComponentsInChildren call.
        int iObjIndex = 0;
        foreach (var item in oActiveCompionent)
        {
            if (m_oTempListConditionActive[iObjIndex])
            {
                item.HideDeactivateReason();
            }
            else
            {
                item.DisplayDeactiveReason();
            }
            ++iObjIndex;
        }
    }

    /// <summary>
    /// Tells whether all other conditions pass, so one condition can ask if it alone decides the
    /// state.
    /// </summary>
    public bool IsCondidionActiveExcluding(ObjectOnMapFuncActiveCondition oObjectOnMapFuncActiveConditionExclude)
    {
        ObjectOnMapFuncActiveCondition[] oActiveCompionent = GetComponentsInChildren<ObjectOnMapFuncActiveCondition>();
        foreach (var item in oActiveCompionent)
        {
            if (item != oObjectOnMapFuncActiveConditionExclude && ! item.IsConditionObjectOnMapActive())
            {
                return false;
            }
        }
        return true;
    }
}
