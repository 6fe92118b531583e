/*
 * Activation condition driven by a player on/off switch held in m_bUserActive, which defaults to
 * on. Changing the switch re-runs the shared refresh and then fires the change callback. The flag
 * is saved and loaded under the key m_bUserActive.
 */
using UnityEngine;
using Newtonsoft.Json.Linq;

/// <summary>
/// Player can manually switch on and off the device. Otherwise it need to be control by something like ObjectOnMapFuncActiveOnEnergy.
/// </summary>
public class ObjectOnMapFuncActiveUser : ObjectOnMapFuncActiveCondition
{
    private bool m_bUserActive = true;
    public ToolExt.SimpleCallBack m_oUserActiveChange;

    public override void OnDisable()
    {
        base.OnDisable();
        // Resets to on when disabled, so a re-enabled object starts switched on unless load data
        // overrides it.
        m_bUserActive = true;
    }
    public void SetUserSetActive(bool bActive)
    {
        // Setting the same value again does nothing: no refresh and no callback.
        if (m_bUserActive != bActive)
        {
            // The flag is set before the refresh because the refresh reads it through
            // IsConditionObjectOnMapActive.
            m_bUserActive = bActive;
            RefreshAllConditionObjectOnMapGridActive();

            if (m_oUserActiveChange != null)
            {
                m_oUserActiveChange();
            }
        }
    }
    public bool IsUserActive()
    {
        return m_bUserActive;
    }

    public override bool IsConditionObjectOnMapActive()
    {
        return m_bUserActive;
    }
    public override void AddData(JObject oData)
    {
        base.AddData(oData);
        oData["m_bUserActive"] = JToken.FromObject(m_bUserActive);
    }

    public override void GetData(JObject oData)
    {
        base.GetData(oData);
        JObjectExt.GetDataVerif(oData, "m_bUserActive", ref m_bUserActive);
    }

    public override void AfterAllObjectOnMapLoad()
    {
        base.AfterAllObjectOnMapLoad();
        SetUserSetActive(m_bUserActive);
    }
}
