/*
 * Models a device that draws power from the energy grid. Configure reads its hourly draw from the
 * ElectricityDataBase row for the attached object's type. GetEnergyDelta reports that draw only
 * while the non-energy active condition holds. Whenever the base class signals enough or not
 * enough energy, RefreshDisplay shows or hides the unplugged and no-energy in-game icons and
 * switches the powered-on objects. The icons are fetched on the first refresh and handed back in
 * OnDisable.
 */
using Newtonsoft.Json.Linq;
using System.Text;
using UnityEngine;

public class ObjectOnMapFuncEnergyConsume : ObjectOnMapFuncEnergyDelta
{
    #region #Properties

    /// <summary>
    /// Keeps its serialized value when the type has no database row; otherwise Configure overwrites
    /// it.
    /// </summary>
    public float m_fEnergyConsume;

    /// <summary>
    /// When false, the no-energy icon stays hidden even while unpowered; the unplugged icon is not
    /// affected.
    /// </summary>
    public bool m_bDisplayNoEnergy = true;

    #endregion

    #region Methods

    /// <summary>
    /// Both icons are requested on the first RefreshDisplay and released in OnDisable.
    /// </summary>
    private GameObject m_oNeedEnergyDisplay;
    private GameObject m_oEnergyUnplugDisplay;
    /// <summary>
    /// Every entry is set active exactly when m_bHaveEnergy is true on each display refresh, so
    /// every slot must be assigned.
    /// </summary>
    public GameObject[] m_oEnergyOnObjects;

    public override void OnDisable()
    {
        base.OnDisable();

        if (m_oEnergyUnplugDisplay != null)
        {
            m_oEnergyUnplugDisplay.SetActive(false);
            GUIProvider.m_sGUIProvider.FreeNotRecycleByDisableGameObject(m_oEnergyUnplugDisplay);
            // Clearing the reference makes the next RefreshDisplay request a new icon rather than
            // reuse the released one.
            m_oEnergyUnplugDisplay = null;
        }
        if (m_oNeedEnergyDisplay != null)
        {
            m_oNeedEnergyDisplay.SetActive(false);
            GUIProvider.m_sGUIProvider.FreeNotRecycleByDisableGameObject(m_oNeedEnergyDisplay);
            m_oNeedEnergyDisplay = null;
        }
    }

    public override void Configure()
    {
        base.Configure();
        // The database is keyed by the attached object's type, the same key that the producer and
        // generator classes use.
        if (ElectricityDataBase.Instance.Rows.ContainsKey(GetObjectOnMapAttach().GetObjectOnMapType()))
            m_fEnergyConsume = ElectricityDataBase.Instance.Rows[GetObjectOnMapAttach().GetObjectOnMapType()]._ElectricityOutputPerHour;
    }

    private bool IsActiveWithoutEnergyCondition()
    {
        return m_bActiveConditionExcludingEnergy;
    }

    public override float GetEnergyDelta()
    {
        // An object that is off for reasons other than energy reports 0, so it adds no
        // consumption.
        if (m_bActiveConditionExcludingEnergy)
            return GetEnergyCosume();
        return 0;
    }

    /// <summary>
    /// Virtual so that a subclass can report a different rate through GetEnergyDelta; the text
    /// methods here read m_fEnergyConsume directly instead.
    /// </summary>
    public virtual float GetEnergyCosume()
    {
        return m_fEnergyConsume;
    }

    public override bool DisplayEnergyMap()
    {
        return false;
    }

    public override void RefreshEnoughEnergy()
    {
        base.RefreshEnoughEnergy();
        RefreshDisplay();
    }
    public override void RefreshNotEnoughEnergy()
    {
        base.RefreshNotEnoughEnergy();
        RefreshDisplay();
    }

    private void RefreshDisplay()
    {
        // Defaults to the linked object's centre, and the cast assumes the linked object is an
        // ObjectOnMapGrid.
        Vector3 t_Pos = (m_oObjectOnMapLinked as ObjectOnMapGrid).GetCenterWorldPos();
        EnergyPlug t_EnergyPlug = GetComponentInChildren<EnergyPlug>();
        // When an EnergyPlug child exists, both icons are placed over the plug's cell instead.
        if (t_EnergyPlug != null)
        {
            t_Pos = GridMap.m_sGridMap.GetCenterCell(t_EnergyPlug.GetGridPos());

        }
        // Position is set only when an icon is created, so later refreshes never move an existing
        // icon.
        if (m_oNeedEnergyDisplay == null)
        {
            m_oNeedEnergyDisplay = GUIProvider.m_sGUIProvider.GetGUIIngameNotRecycle(GUIProvider.GUIType.WRONG_NO_ENERGY);
            m_oNeedEnergyDisplay.transform.position = t_Pos;
        }
        if (m_oEnergyUnplugDisplay == null)
        {
            m_oEnergyUnplugDisplay = GUIProvider.m_sGUIProvider.GetGUIIngameNotRecycle(GUIProvider.GUIType.UNPLUG);
            m_oEnergyUnplugDisplay.transform.position = t_Pos + new Vector3(0, 0, 0);
        }

        // Unplugged takes priority: while unplugged, the no-energy icon keeps whatever state it
        // already had.
        if (IsUnplug())
        {
            if (!m_oEnergyUnplugDisplay.activeInHierarchy)
                m_oEnergyUnplugDisplay.SetActive(true);
        }
        else
        {
            m_oEnergyUnplugDisplay.SetActive(false);
            if (!m_bHaveEnergy && m_bDisplayNoEnergy)
            {
                if (!m_oNeedEnergyDisplay.activeInHierarchy)
                    m_oNeedEnergyDisplay.SetActive(true);
            }
            else
            {
                m_oNeedEnergyDisplay.SetActive(false);
            }
        }

        foreach (GameObject t_Obj in m_oEnergyOnObjects)
        {
            t_Obj.SetActive(m_bHaveEnergy);
        }
    }


    public override void OnBuildFinished()
    {
        base.OnBuildFinished();
        RefreshActive();
    }
    public override string GetEnergyText()
    {
        // The "0" format rounds to a whole number, e.g. 12.6 becomes "13", followed by the
        // localized unit.
        return this.m_fEnergyConsume.ToString("0") + ScriptLocalization.ELECTRICITY_WAT;
    }
    public override string GetExtraInfo()
    {
        StringBuilder oStringBuilder = new StringBuilder();
        oStringBuilder.Append(base.GetExtraInfo());
        // Appends one line: the electricity sprite, then GetDeltaText tinted with the electricity
        // colour as hex.
        oStringBuilder.AppendFormat("{0}<color=#{1}>{2}</color>\n", this.GetSpriteRichText("ICON_NeedElectricity"), ((Color32)ColorManager.m_sInstance.ELECTRICITY_COLOR).ColorToHex(), GetDeltaText());

        return oStringBuilder.ToString();
    }
    public override string GetDeltaText()
    {
        string v_CostText = ScriptLocalization.ELECTRICITY_CONSUME.Replace("[ELECTRICITY_POWER]", this.m_fEnergyConsume.ToString("0") + ScriptLocalization.ELECTRICITY_WAT);
        // The red not-enough-power suffix appears only once building is finished. The cast assumes
        // the attached object is an ObjectOnMapBuild.
        if (m_bHaveEnergy == false && ((ObjectOnMapBuild)GetObjectOnMapAttach()).IsBuildFinish())
        {
            return v_CostText + this.GetRichTextSize(80, this.GetRichTextColor(ColorManager.DarkRed, " [" + ScriptLocalization.ELECTRICITY_NOT_ENOUGH_POWER + "]"));
        }
        return v_CostText;
    }

    public override void AfterAllObjectOnMapLoad()
    {
        base.AfterAllObjectOnMapLoad();
        // Re-runs RefreshActive once every map object has loaded.
        RefreshActive();
    }
    #endregion
}
