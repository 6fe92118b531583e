/*
 * Battery that stores charge in ampere-hours, up to m_fMaxEnergyKeep. TryAddEnergy receives watts
 * over a duration, loses part of them to recharge efficiency, stores what fits and reports the
 * input watts it used. TryGetEnergy returns at most the stored charge as watts. Both do nothing
 * while the build's function is inactive, and both refresh the plug text and the filling callback.
 * Capacity and efficiency come from the electricity table, and the stored charge is saved and
 * loaded.
 */
using UnityEngine;

using Newtonsoft.Json.Linq;
using System.Text;

public class ObjectOnMapFuncEnergyBattery : ObjectOnMapFuncEnergy
{
    public float m_fMaxEnergyKeep = 10;
    public float m_fEfficiancyRecharge = 0.5f;
    [HideInInspector]
    public float m_fEnergyFilled = 0.0f;
    private EnergyPlug m_oEnergyPlug;

    public ToolExt.SimpleCallBack m_oCallBackBatteryFillingChange;

    public override void OnEnable()
    {
        base.OnEnable();
        // Each enable starts the battery empty, and a load restores the charge afterwards through
        // GetData.
        m_fEnergyFilled = 0.0f;
    }

    public override void OnBuildFinished()
    {
        base.OnBuildFinished();
        // The plug is cached only once the build finishes. GetEnergyConnectionPos searches the
        // children again if it is called earlier.
        m_oEnergyPlug = GetComponentInChildren<EnergyPlug>();
    }

    public override void Configure()
    {
        base.Configure();
        if (ElectricityDataBase.Instance.Rows.ContainsKey(GetObjectOnMapAttach().GetObjectOnMapType()))
        {
            m_fMaxEnergyKeep = ElectricityDataBase.Instance.Rows[GetObjectOnMapAttach().GetObjectOnMapType()]._BatteryMaxCapacity;
            m_fEfficiancyRecharge = ElectricityDataBase.Instance.Rows[GetObjectOnMapAttach().GetObjectOnMapType()]._BatteryEfficency;
        }
    }

    public float TryAddEnergy(float fEnergyAmount, float fDuration)
    {
        if (m_oObjectOnMapBuild.m_bIsFunctionActive)
        {
            float fAdd = fEnergyAmount * m_fEfficiancyRecharge;
            float fAmperHourAdd = WattToAmperHour(fAdd, fDuration);
            // For example, 440 W at 0.5 efficiency over 3 hours offers 220 / 220 × 3 = 3 Ah. With
            // only 2 Ah free, 2 Ah is stored and 2 × 220 / 3 / 0.5 ≈ 293 W is reported as used.
            float fAmperHourIn = Mathf.Min(fAmperHourAdd, m_fMaxEnergyKeep - m_fEnergyFilled);

            m_fEnergyFilled += fAmperHourIn;

            if (m_oCallBackBatteryFillingChange != null)
            {
                m_oCallBackBatteryFillingChange();
            }

            GetComponentInChildren<EnergyPlug>().RefreshTextDisplay();
            // Returns the input watts this charge used, the stored part divided back by
            // efficiency; an inactive battery returns 0 instead.
            return AmperHourToWatt(fAmperHourIn, fDuration) / m_fEfficiancyRecharge;
        }
        // Inactive batteries take nothing, so none of the input is used.
        return 0;
    }

    public float TryGetEnergy(float fEnergyAmount, float fDuration)
    {
        if (m_oObjectOnMapBuild.m_bIsFunctionActive)
        {
            // For example, a request of 440 W over 3 hours asks for 6 Ah. With 4 Ah stored, 4 Ah
            // leaves and 4 × 220 / 3 ≈ 293 W is returned.
            float fAmperHourOut = Mathf.Min(WattToAmperHour(fEnergyAmount, fDuration), m_fEnergyFilled);

            m_fEnergyFilled -= fAmperHourOut;
            if (m_oCallBackBatteryFillingChange != null)
            {
                m_oCallBackBatteryFillingChange();
            }
            GetComponentInChildren<EnergyPlug>().RefreshTextDisplay();
            return AmperHourToWatt(fAmperHourOut, fDuration);
        }
        return 0;
    }

    public bool FullyCharged()
    {
        // Exact float equality; it holds after the Min in TryAddEnergy clamps to the maximum. An
        // inactive battery takes nothing, so it counts as full and the charging loop ends.
        return !m_oObjectOnMapBuild.m_bIsFunctionActive || m_fEnergyFilled == m_fMaxEnergyKeep;
    }

    public float ChargeLevel()
    {
        // A value from 0 to 1, e.g. 5 of 10 Ah gives 0.5.
        return m_fEnergyFilled / m_fMaxEnergyKeep;
    }

    public override System.Collections.Generic.HashSet<EnergyGrid> GetEnergyAttachedToGridAround()
    {
        System.Collections.Generic.HashSet<EnergyGrid> oAround = new System.Collections.Generic.HashSet<EnergyGrid>();
        IntVector2 gridpos = GetEnergyConnectionPos();
        // Only the single plug cell is checked, and an energy object of any subtype connected
        // there counts.
        AddEnergyFunc<ObjectOnMapFuncEnergy>(new IntVector2(gridpos.x, gridpos.y), ref oAround);
        return oAround;
    }
    public override IntVector2 GetEnergyConnectionPos()
    {
        // Uses the cached plug when it is set; otherwise it searches the children on each call, as
        // happens before the build finishes.
        if (m_oEnergyPlug != null)
        {
            return m_oEnergyPlug.GetGridPos();
        }
        return GetComponentInChildren<EnergyPlug>().GetGridPos();
    }

    public override string GetEnergyText()
    {
        return GetEnergyFilledText() + "/" + GetEnergyMaxText();
    }
    public string GetEnergyFilledText()
    {
        // Rounded to whole ampere-hours for display.
        return m_fEnergyFilled.ToString("0") + ScriptLocalization.ELECTRICITY_AMPERE_HOUR;
    }

    public string GetEnergyMaxText()
    {
        return m_fMaxEnergyKeep.ToString("0") + ScriptLocalization.ELECTRICITY_AMPERE_HOUR;
    }

    public override string GetExtraInfo()
    {
        StringBuilder oStringBuilder = new StringBuilder();
        oStringBuilder.Append(base.GetExtraInfo());
        oStringBuilder.AppendFormat("{0}<color=#{1}>{2}</color>\n", MonoExt.GetSpriteRichText("ICON_NeedElectricity"), MonoExt.ColorToHex(Singleton<ColorManager>.m_sInstance.ELECTRICITY_COLOR), ScriptLocalization.ELECTRICITY_STORE.Replace("[ELECTRICITY_QUANTITY]", GetEnergyMaxText()));
        return oStringBuilder.ToString();
    }

    public override void AddData(JObject oData)
    {
        base.AddData(oData);
        // Only the stored charge is written here; capacity and efficiency are read again from the
        // table by Configure.
        oData["m_fEnergyFilled"] = m_fEnergyFilled;
    }

    public override void GetData(JObject oData)
    {
        base.GetData(oData);
        oData.GetDataVerif<float>("m_fEnergyFilled", ref m_fEnergyFilled);
    }
}
