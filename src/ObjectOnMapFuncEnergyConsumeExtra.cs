/*
 * Consumer with a fixed base draw plus extra energy handed out per tick through GetExtraEnergy. On
 * each Refresh while powered, it passes the combined amount, negated, to m_oConsumeTotalCallback
 * together with the tick duration, then clears the extra.
 */
using UnityEngine;

public class ObjectOnMapFuncEnergyConsumeExtra : ObjectOnMapFuncEnergyConsume
{
    #region #Delegates

    public delegate void Consume(float fenergy, float fDuration);

    #endregion

    #region #Fields

    private float m_fExtraEnergyConsume;

    public float m_fMaxExtraConsume;

    #endregion

   
    public Consume m_oConsumeTotalCallback;
 
    #region Methods

    /// <summary>
    /// Gives out at most m_fMaxExtraConsume, e.g. max 5 with 3 left gives 3. The accumulator drops
    /// to -3, so with a base of 10 Refresh reports -(10 - 3) = -7.
    /// </summary>
    public float GetExtraEnergy(float fEnergyLeft)
    {
        float v_Give = Mathf.Min(m_fMaxExtraConsume, fEnergyLeft);
        m_fExtraEnergyConsume -= v_Give;
        return v_Give;
    }

    public override void Refresh(float fDeltaTime)
    {
        base.Refresh(fDeltaTime);
        if (m_bHaveEnergy && m_oConsumeTotalCallback != null)
        {
            m_oConsumeTotalCallback(-(this.m_fEnergyConsume + m_fExtraEnergyConsume), fDeltaTime);
        }

        // Reset on every tick, even when unpowered, so amounts never carry over to the next tick.
        m_fExtraEnergyConsume = 0;
    }

    #endregion
    public override string GetEnergyText()
    {
        return this.m_fEnergyConsume.ToString("0") + ScriptLocalization.ELECTRICITY_WAT + " & +";
    }
    public override string GetDeltaText()
    {
        return ScriptLocalization.ELECTRICITY_CONSUME_AT_LEAST.Replace("[ELECTRICITY_POWER_MIN]", this.m_fEnergyConsume.ToString("0") + ScriptLocalization.ELECTRICITY_WAT);
    }
}
