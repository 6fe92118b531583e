/*
 * Consumer with two rates: standby m_fEnergyConsume and heavy use m_fEnergyConsumeMax, read from
 * the same database row's heavy-use column. UseMax and StopUseMax switch which rate GetEnergyDelta
 * reports through the GetEnergyCosume override, then call m_oUpdatePowerTextDisplay so the shown
 * text can refresh. OnEnable always restarts in standby.
 */
using UnityEngine;

public class ObjectOnMapFuncEnergyConsumeVariable : ObjectOnMapFuncEnergyConsume
{
    /// <summary>
    /// Stays 0 when the type has no database row.
    /// </summary>
    private float m_fEnergyConsumeMax;

    private bool m_bMaxCosume;

    public override void OnEnable()
    {
        base.OnEnable();
        m_bMaxCosume = false;
    }

    public override void Configure()
    {
        base.Configure();
        if (ElectricityDataBase.Instance.Rows.ContainsKey(GetObjectOnMapAttach().GetObjectOnMapType()))
            m_fEnergyConsumeMax = ElectricityDataBase.Instance.Rows[GetObjectOnMapAttach().GetObjectOnMapType()]._ElectricityOutputPerHourInHeavyUse;
    }

    public override float GetEnergyCosume()
    {
        return m_bMaxCosume ? m_fEnergyConsumeMax : m_fEnergyConsume;
    }

    public override string GetEnergyText()
    {
        // The current rate is shown at full size and the other in smaller parentheses; e.g.
        // standby 10 and heavy 50 in max mode gives a small "(10) " followed by "50", each with
        // the unit.
        return m_bMaxCosume ? this.GetRichTextSize(60, "(" + this.m_fEnergyConsume.ToString("0") + ScriptLocalization.ELECTRICITY_WAT + ") ") + this.m_fEnergyConsumeMax.ToString("0") + ScriptLocalization.ELECTRICITY_WAT
           : this.m_fEnergyConsume.ToString("0") + ScriptLocalization.ELECTRICITY_WAT + this.GetRichTextSize(80, " (" + this.m_fEnergyConsumeMax.ToString("0") + ScriptLocalization.ELECTRICITY_WAT + ")");
    }
    public override string GetDeltaText()
    {
        return ScriptLocalization.ELECTRICITY_CONSUME_VARIABLE.Replace("[ELECTRICITY_POWER_STANDBY]", this.m_fEnergyConsume.ToString("0") + ScriptLocalization.ELECTRICITY_WAT)
            .Replace("[ELECTRICITY_POWER_ACTIVE]", this.m_fEnergyConsumeMax.ToString("0") + ScriptLocalization.ELECTRICITY_WAT);
    }

    public void UseMax()
    {
        m_bMaxCosume = true;
        // The text callback is optional, so it is checked for null before being invoked.
        if (m_oUpdatePowerTextDisplay != null)
            m_oUpdatePowerTextDisplay();
    }

    public void StopUseMax()
    {
        m_bMaxCosume = false;
        if (m_oUpdatePowerTextDisplay != null)
            m_oUpdatePowerTextDisplay();
    }
}
