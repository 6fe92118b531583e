/*
 * Activation condition that mirrors the have-energy flag of the energy component on the linked
 * object. While enabled, it listens to that component's electricity change event. Each change
 * re-runs the shared condition refresh and then fires the registered plug or unplug callback.
 */
using UnityEngine;

/// <summary>
/// Active if it needs energy and is supply with energy... 
/// </summary>
public class ObjectOnMapFuncActiveOnEnergy : ObjectOnMapFuncActiveCondition
{
    #region NonInit Callback
    public ToolExt.SimpleCallBack m_oOnEnergyOnCallback;
    public ToolExt.SimpleCallBack m_oOnEnergyOffCallback;

    #endregion NonInit Callback

    private ObjectOnMapFuncEnergy m_oObjectOnMapFuncEnergy;

    #region Unity callback
    public override void OnEnable()
    {
        base.OnEnable();
        // Looked up through the linked ObjectOnMap rather than this component's own GameObject.
        // The subscription is undone in OnDisable.
        m_oObjectOnMapFuncEnergy = GetObjectOnMapAttach().GetComponent<ObjectOnMapFuncEnergy>();
        m_oObjectOnMapFuncEnergy.m_oElectricityChange += OnEnergyChange;
    }

    public override void OnDisable()
    {
        base.OnDisable();
        m_oObjectOnMapFuncEnergy.m_oElectricityChange -= OnEnergyChange;
    }
    #endregion Unity callback
    public override void DisplayDeactiveReason()
    {
        base.DisplayDeactiveReason();
    }

    public override void HideDeactivateReason()
    {
        base.HideDeactivateReason();
    }

    public void OnEnergyChange()
    {
        if (m_oObjectOnMapFuncEnergy.m_bHaveEnergy)
        {
            OnEnergyPlug();
        }
        else
        {
            OnEnergyUnPlug();
        }
    }

    public void OnEnergyPlug()
    {
        // The refresh runs before the callback, so callbacks already see the updated
        // function-active state.
        RefreshAllConditionObjectOnMapGridActive();
        if (m_oOnEnergyOnCallback != null)
        {
            m_oOnEnergyOnCallback();
        }
    }

    public void OnEnergyUnPlug()
    {
        RefreshAllConditionObjectOnMapGridActive();
        if (m_oOnEnergyOffCallback != null)
        {
            m_oOnEnergyOffCallback();
        }
    }

    /// <summary>
    /// Reads the energy component directly, so it relies on OnEnable having cached it.
    /// </summary>
    public override bool IsConditionObjectOnMapActive()
    {
        return m_oObjectOnMapFuncEnergy.m_bHaveEnergy;
    }
}
