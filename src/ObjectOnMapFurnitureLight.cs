/// <summary>
/// Lights the grid cells inside a circular zone around a furniture piece. While the piece is built,
/// functioning and not already lit, it adds a fixed amount to the grid map's light value for every
/// cell the zone covers. It subtracts that amount when switched off or disabled, and around each
/// zone recomputation. OnEnable resets it to unlit and registers callbacks, and OnBuildFinished
/// hooks the zone's update events and applies the current active state. A static list of enabled
/// lights and a static flag let ShowAll and HideAll toggle every zone display. Day and night
/// changes rescale the colour that the optional flicker works from.
/// </summary>
public class ObjectOnMapFurnitureLight : ObjectOnMapFurniture
{
    public UnityEngine.GameObject m_oLight;
    public bool m_bTremble;
  
    /// <summary>
    /// Colour read from the Light2D at Awake, used as the base for the day and night rescaling.
    /// </summary>
    private UnityEngine.Color m_oLightColorDefault;
    /// <summary>
    /// Read only by TrembleLight, so it affects the visible light colour only when m_bTremble is
    /// set.
    /// </summary>
    private UnityEngine.Color m_oCurrentColor;
    private Light2D m_oLigh2D;

    public ObjectOnMapFuncCircularZoneTrigger m_oObjectOnMapFuncCircularZone;
    public ObjectOnMapFuncCircularLightDisplay m_oObjectOnMapFuncCircularZoneLightDisplay;

	// set light range
    public float m_fRange = 150f;

    public ObjectOnMapFuncActiveUser m_oObjectOnMapFuncActiveUser;

    /// <summary>
    /// Amount each lit light adds to every covered cell, so overlapping lights sum: two lights on
    /// one cell give 2, and removing one leaves 1.
    /// </summary>
    private const float F_LIGHT_POWER = 1f;

    /// <summary>
    /// True while this light's contribution is in the grid map; it guards AddLight and RemoveLight
    /// so the contribution is never added or subtracted twice.
    /// </summary>
    private bool m_bLightActive = false;
    /// <summary>
    /// Shared show-all state, so lights that are built, reactivated or unselected later follow the
    /// current ShowAll or HideAll choice.
    /// </summary>
    private static bool m_bAllShown = false;

    /// <summary>
    /// Enabled lights, added in OnEnable and removed in OnDisable, iterated by ShowAll and HideAll.
    /// </summary>
    public static System.Collections.Generic.List<ObjectOnMapFurnitureLight> m_sFurnitureLightList = new System.Collections.Generic.List<ObjectOnMapFurnitureLight>();

    public override void Awake()
    {
        base.Awake();

        // Awake reads the Light2D under m_oLight, so that object must contain one.
        m_oLigh2D = this.m_oLight.GetComponentInChildren<Light2D>();
        this.m_oLightColorDefault = m_oLigh2D.LightColor;
        this.m_oCurrentColor = this.m_oLightColorDefault;

        // Zones start centred on the grid origin; SetPosition recentres them on the real grid
        // position.
        m_oObjectOnMapFuncCircularZone.SetZone(IntVector2.Zero, m_fRange);
        m_oObjectOnMapFuncCircularZoneLightDisplay.SetZone(IntVector2.Zero, m_fRange);
    }

    private void TimeChanged()
    {
        // Divides the base colour by the current day light colour, component by component, so the
        // visible result after day tinting stays close to the base. For example, base (1, 0.8,
        // 0.6) under day light (0.5, 0.5, 0.5) gives (2, 1.6, 1.2), and alpha is left at the
        // constructor's default of 1.
        m_oCurrentColor = new UnityEngine.Color(m_oLightColorDefault.r / DayNightLight.m_sDayNightLight.m_oLightColor.r,
                                                      m_oLightColorDefault.g / DayNightLight.m_sDayNightLight.m_oLightColor.g,
                                                      m_oLightColorDefault.b / DayNightLight.m_sDayNightLight.m_oLightColor.b);
    }

    public override void OnEnable()
    {
        base.OnEnable();

        // Every enable starts unlit; the half-transparent grey marks an unlit zone and yellow
        // marks a lit one.
        m_bLightActive = false;
        m_oLight.SetActive(false);
        m_oObjectOnMapFuncCircularZone.SetColor(new UnityEngine.Color(0.5f, 0.5f, 0.5f, 0.5f));
        m_oObjectOnMapFuncCircularZone.HideDisplayZone();

        m_oObjectOnMapFuncActiveUser = GetComponent<ObjectOnMapFuncActiveUser>();
        if (m_oObjectOnMapFuncActiveUser != null)
        {
            // An active-user component, when present, drives lighting through OnActiveChange.
            m_oObjectOnMapFuncActiveUser.m_oOnActiveRefreshWhenChanged += OnActiveChange;
        }

        if (m_bTremble)
        {
            StartCoroutine(TrembleLight());
        }

        DayNight.m_sDayNight.m_oTimeChangedCallBack += this.TimeChanged;
        // Called once right away so the flicker colour is correct before the first time change.
        this.TimeChanged();

        m_sFurnitureLightList.Add(this);
    }

    public override void OnDisable()
    {
        base.OnDisable();

        // The contribution is subtracted only when the object is built and the grid map still
        // exists, because RemoveLight writes to GridMap.
        if (IsBuildFinish() && GridMap.m_sGridMap != null)
        {
            if (m_bLightActive)
            {
                RemoveLight();
            }
        }

        if (m_oObjectOnMapFuncActiveUser != null)
        {
            m_oObjectOnMapFuncActiveUser.m_oOnActiveRefreshWhenChanged -= OnActiveChange;
        }

		if (DayNight.m_sDayNight != null)
        {
			DayNight.m_sDayNight.m_oTimeChangedCallBack -= this.TimeChanged;
		}
		if (m_oObjectOnMapFuncCircularZone != null)
        {
            // Unhooks the handlers attached in OnBuildFinished so that a later build finish does
            // not subscribe them a second time.
            m_oObjectOnMapFuncCircularZone.m_oBeforeUpdateZone -= RemoveLight;
            m_oObjectOnMapFuncCircularZone.m_oAfterUpdateZone -= AddLight;
            m_oObjectOnMapFuncCircularZone.HideDisplayZone();
        }

        m_sFurnitureLightList.Remove(this);
    }

    public override void OnBuildFinished()
    {
        base.OnBuildFinished();

        // RemoveLight runs before the zone's cell set changes and AddLight runs after, so the
        // light is taken off the old cells and added to the new ones with no cell left
        // over-counted.
        m_oObjectOnMapFuncCircularZone.m_oBeforeUpdateZone += RemoveLight;
        m_oObjectOnMapFuncCircularZone.m_oAfterUpdateZone += AddLight;
        OnActiveChange();

        if(m_bAllShown)
        {
            m_oObjectOnMapFuncCircularZone.ShowDisplayZone();
        }
    }

    public void OnActiveChange()
    {
        if (this.IsActive())
        {
            AddLight();
            if (m_bAllShown)
            {
                m_oObjectOnMapFuncCircularZone.ShowDisplayZone();
            }
        }
        else
        {
            RemoveLight();
        }
    }

    /// <summary>
    /// Subclasses can override this to add conditions; AddLight and OnActiveChange both consult it.
    /// </summary>
    public virtual bool IsActive()
    {
        return m_bIsFunctionActive;
    }

    public static void ShowAll()
    {
        foreach (ObjectOnMapFurnitureLight oFurnitureLight in m_sFurnitureLightList)
        {
            oFurnitureLight.m_oObjectOnMapFuncCircularZone.ShowDisplayZone();
        }
        m_bAllShown = true;
    }

    public static void HideAll()
    {
        foreach (ObjectOnMapFurnitureLight oFurnitureLight in m_sFurnitureLightList)
        {
            oFurnitureLight.m_oObjectOnMapFuncCircularZone.HideDisplayZone();
        }
        m_bAllShown = false;
    }

    public virtual void AddLight()
    {
        // There are three guards: the light is not already applied, the zone covers at least one
        // cell, and the object is functioning.
        if (m_bLightActive == false && m_oObjectOnMapFuncCircularZone.GetGridCellTriggerList().Count > 0 && this.IsActive())
        {
            m_bLightActive = true;
            m_oLight.SetActive(true);
            if (m_oLigh2D != null)
            {
                m_oLigh2D.Refresh();
            }

            System.Collections.Generic.HashSet<IntVector2> oGridCellList = m_oObjectOnMapFuncCircularZone.GetGridCellTriggerList();
            foreach (IntVector2 sKey in oGridCellList)
            {
                GridMap.m_sGridMap.SetLight(sKey.x, sKey.y, GridMap.m_sGridMap.GetLight(sKey.x, sKey.y) + F_LIGHT_POWER);
            }
            m_oObjectOnMapFuncCircularZone.SetColor(UnityEngine.Color.yellow);
        }
    }

    public virtual void RemoveLight()
    {
        // It does not check IsActive, so a light that has just been deactivated can still be taken
        // out of the grid.
        if (m_bLightActive == true && m_oObjectOnMapFuncCircularZone.GetGridCellTriggerList().Count > 0)
        {
            m_bLightActive = false;
            m_oLight.SetActive(false);

            System.Collections.Generic.HashSet<IntVector2> oGridCellList = m_oObjectOnMapFuncCircularZone.GetGridCellTriggerList();
            foreach (IntVector2 sKey in oGridCellList)
            {
                GridMap.m_sGridMap.SetLight(sKey.x, sKey.y, GridMap.m_sGridMap.GetLight(sKey.x, sKey.y) - F_LIGHT_POWER);
            }
            m_oObjectOnMapFuncCircularZone.SetColor(new UnityEngine.Color(0.5f, 0.5f, 0.5f, 0.5f));
        }
    }

    public override void SetPosition(UnityEngine.Vector3 vPosition)
    {
        base.SetPosition(vPosition);

        // Both the trigger zone and the display zone are recentred on the snapped grid position
        // with the same range.
        m_oObjectOnMapFuncCircularZone.SetZone(m_oGridPosition, m_fRange);
        m_oObjectOnMapFuncCircularZoneLightDisplay.SetZone(m_oGridPosition, m_fRange);
    }

    public override void OnUnselected()
    {
        base.OnUnselected();
        // After the base handling runs, the zone is shown again if the global show-all mode is on.
        if (m_bAllShown)
        {
            m_oObjectOnMapFuncCircularZone.ShowDisplayZone();
        }
    }

    public override void HideGUIHelperOnSetting()
    {
        base.HideGUIHelperOnSetting();

        if (m_bAllShown)
        {
            m_oObjectOnMapFuncCircularZone.ShowDisplayZone();
        }

    }

    public override string GetExtraInfoDesc()
    {
        System.Text.StringBuilder sDisplay = new System.Text.StringBuilder();
        sDisplay.Append(base.GetExtraInfoDesc());
        // The placeholder becomes a truncated percentage: an increase of 0.255 gives 25.5, which
        // is cast to 25 and shown as "25%".
        sDisplay.AppendFormat(ScriptLocalization.GUI_OBJECT_EXTRA_INFO_LIGHT.Replace("[PRODUCTIVITY_PERCENTAGE]", ((int)(GamePlayDataBase.Instance.LIGHT_PRODUCTIVITY_INCREASE._ValueF * 100f)).ToString() + "%") + '\n');

        return sDisplay.ToString();
    }

    private System.Collections.IEnumerator TrembleLight()
    {
        // Without a Light2D the coroutine ends at once and no flicker happens.
        if (m_oLigh2D != null)
        {
            while (true)
            {
                // Darkens the current colour toward black by a random 0–40%. A random value of 0.5
                // gives a lerp factor of 0.2, leaving 80% of the colour. The next change comes
                // after a random 0–0.3 s.
                m_oLigh2D.LightColor = UnityEngine.Color.Lerp(m_oCurrentColor, UnityEngine.Color.black,
                                                            UnityEngine.Random.value * 0.4f);

                yield return new UnityEngine.WaitForSeconds(UnityEngine.Random.value * 0.3f);
            }
        }
    }
}
