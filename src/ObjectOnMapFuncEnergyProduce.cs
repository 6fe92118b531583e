/*
 * Base class for generators. The production rate comes from the ElectricityDataBase row and is
 * reported as the delta only while m_bProducingEnergy is set. RefreshActive always chains to the
 * virtual RefreshProducing hook, which subclasses override to recompute that flag. The text
 * methods show the rate with a leading plus.
 */
using System.Text;
using UnityEngine;

public class ObjectOnMapFuncEnergyProduce : ObjectOnMapFuncEnergyDelta
{
    #region #Properties

    public float m_fEnergyProduce;

    public bool m_bProducingEnergy;

    #endregion

    #region Methods

    public override void Configure()
    {
        base.Configure();
        if (ElectricityDataBase.Instance.Rows.ContainsKey(GetObjectOnMapAttach().GetObjectOnMapType()))
            m_fEnergyProduce = ElectricityDataBase.Instance.Rows[GetObjectOnMapAttach().GetObjectOnMapType()]._ElectricityOutputPerHour;
    }

    public override float GetEnergyDelta()
    {
        // Reports 0 whenever m_bProducingEnergy is false, whatever the configured rate.
        if (m_bProducingEnergy)
            return m_fEnergyProduce;
        return 0;
    }
    public override void RefreshActive()
    {
        base.RefreshActive();
        // Every change in activity re-evaluates production through the subclass hook.
        RefreshProducing();
    }
    public virtual void RefreshProducing()
    {
    }

    #endregion
    public override string GetEnergyText()
    {
        // E.g. 25 gives "+25" followed by the localized unit.
        return "+" + this.m_fEnergyProduce.ToString("0") + ScriptLocalization.ELECTRICITY_WAT;
    }

    public override string GetExtraInfo()
    {
        StringBuilder oStringBuilder = new StringBuilder();
        oStringBuilder.Append(base.GetExtraInfo());
        // Same line layout as the consumer's extra info, but the tinted text is
        // ELECTRICITY_PRODUCE filled with GetEnergyText.
        oStringBuilder.AppendFormat("{0}<color=#{1}>{2}</color>\n", this.GetSpriteRichText("ICON_NeedElectricity"), ((Color32)ColorManager.m_sInstance.ELECTRICITY_COLOR).ColorToHex(), ScriptLocalization.ELECTRICITY_PRODUCE.Replace("[ELECTRICITY_POWER]", GetEnergyText()));
        return oStringBuilder.ToString();
    }
    public override string GetDeltaText()
    {
        return ScriptLocalization.ELECTRICITY_PRODUCE.Replace("[ELECTRICITY_POWER]", GetEnergyText());
    }
}
