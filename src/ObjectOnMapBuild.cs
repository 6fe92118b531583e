/*
 * Runs the construction lifecycle of a grid object. Placing an unfinished object either completes
 * it at once in debug instant-build mode, or shows a preview and registers a build task with the
 * build to-do list. OnBuildFinished marks it complete, clears environment and tree objects under
 * its footprint, registers it with the grid and switches every attached ObjectOnMapFunc to the
 * on-map display. Build progress from 0 to 1 drives a borrowed progression widget, and both
 * progress and finished state round-trip through JSON. Dismantle and StopConstruction deactivate
 * the object and drop its craft price back into the world.
 */
using Newtonsoft.Json.Linq;
using System.Text;
using UnityEngine;

// A object on build manager 
public class ObjectOnMapBuild : ObjectOnMapGrid
{

    public bool m_bCanBeDismantle = true;
    [HideInInspector]
    public ObjectOnMapDisplayType m_oTypeDisplay;

    /// <summary>
    /// Set only by OnBuildFinished, cleared on enable, and saved as BUILD_FINISHED so
    /// AfterAllObjectOnMapLoad can replay completion.
    /// </summary>
    protected bool m_bBuildFinished;

    /// <summary>
    /// -1 disables the limit checked by MaxOnMapInstance; 0 forbids any instance.
    /// </summary>
    public int m_iNbInstanceMax = -1;

    public delegate void CallbackOnBuildFinished(ObjectOnMapBuild oObjectOnMapBuild);

    /// <summary>
    /// Shared by all buildings; OnBuildFinished invokes it with the finished object before
    /// notifying the attached funcs.
    /// </summary>
    public static CallbackOnBuildFinished m_oCallbackOnBuildFinished;

    /// <summary>
    /// When true, Dismantle drops the full craft price at the building's centre.
    /// </summary>
    public static bool m_bRecycling = true;

    /// <summary>
    /// Filled lazily by GetCraftPrice from the CraftManager recipe for this object type.
    /// </summary>
    private CraftList m_oCraftPrice = null;

    [HideInInspector]
    public float m_fPercentageBuild; // 0 : no build, 1 : complete

    /// <summary>
    /// Widget taken from GUIProvider while progress is strictly between 0 and 1; it is released by
    /// deactivating it and dropping the reference.
    /// </summary>
    ProgressionGUI m_oProgressionGUI;

    public override void OnEnable()
    {
        base.OnEnable();

        // Reset so a re-enabled object starts unbuilt, with no display, even if it was finished
        // before it was disabled.
        m_oTypeDisplay = ObjectOnMapDisplayType.NONE;

        m_bBuildFinished = false;
        m_fPercentageBuild = 0;
    }

    public override void OnDisable()
    {
        base.OnDisable();

        // The current display is removed and any pending build task is dropped, so the build list
        // does not keep pointing at a disabled object.
        RemoveDisplay(m_oTypeDisplay);

        RemoveBuildQueue();

        if (m_oProgressionGUI != null)
        {
            m_oProgressionGUI.gameObject.SetActive(false);
            m_oProgressionGUI = null;
        }
    }

    public CraftList GetCraftPrice()
    {
        if (m_oCraftPrice == null)
        {
            // Init runs before the lookup so the recipe table is filled even when no other code
            // has initialised it yet.
            Singleton<CraftManager>.m_sInstance.Init();
            m_oCraftPrice = Singleton<CraftManager>.m_sInstance.m_oObjectReceipe[GetObjectOnMapType()].m_fCraftNeed;
        }

        return m_oCraftPrice;
    }

    public override void SetOnMap(Vector3 vPosition)
    {
        base.SetOnMap(vPosition);

        // Objects already finished, such as ones restored from a save, skip both the preview and
        // the build queue and only refresh the progress widget.
        if (!m_bBuildFinished)
        {
            if (DebugManager.m_sDebugManager.m_sDebugInstantBuild)
            {
                OnBuildFinished();
            }
            else
            {
                SetDisplay(ObjectOnMapDisplayType.PREVIEW);

                AddBuildQueue();
            }
        }

        RefreshProgressionDisplay();
    }

    //==================================================
    // Function
    //==================================================

    public virtual void RefreshDisplay()
    {
        SetDisplay(m_oTypeDisplay);
    }

    public virtual void SetDisplay(ObjectOnMapDisplayType eObjectOnMapDisplayType)
    {
        // The previous display is removed only when the type changes, so RefreshDisplay re-sends
        // the same type to every func without removing it first.
        if (eObjectOnMapDisplayType != m_oTypeDisplay)
        {
            RemoveDisplay(m_oTypeDisplay);
        }

        m_oTypeDisplay = eObjectOnMapDisplayType;

        foreach (ObjectOnMapFunc it in m_oObjectOnMapFuncList)
        {
            it.SetDisplay(eObjectOnMapDisplayType);
        }
    }

    public virtual void RemoveDisplay(ObjectOnMapDisplayType eObjectOnMapDisplayType)
    {
        foreach (ObjectOnMapFunc it in m_oObjectOnMapFuncList)
        {
            it.RemoveDisplay(eObjectOnMapDisplayType);
        }
    }

    public virtual void OnBuildFinished()
    {
        m_bBuildFinished = true;
        m_fPercentageBuild = 1f;

        if (m_oCallbackOnBuildFinished != null)
        {
            m_oCallbackOnBuildFinished.Invoke(this);
        }

        // Funcs are told after the static callback has run and before the grid is updated.
        foreach (ObjectOnMapFunc it in m_oObjectOnMapFuncList)
        {
            it.OnBuildFinished();
        }

        if (GridMap.m_sGridMap != null)
        {
            GridMap.m_sGridMap.RemoveObjectOnMap<ObjectOnMapEnvironnement>(m_oGridPosition, m_iGridWidth, m_iGridHeight);
            GridMap.m_sGridMap.RemoveObjectOnMap<ObjectOnMapTree>(m_oGridPosition, m_iGridWidth, m_iGridHeight);
        }

        RefreshProgressionDisplay();

        DisplayFX();

        // Registration comes after the environment and tree removals above and after the FX, so
        // the grid sees the cleared footprint.
        GridMap.m_sGridMap.BuildObjectOnMap(this); // every add/remove need to be done before this call

        if (m_oExtraInfoChange != null)
        {
            m_oExtraInfoChange();
        }
        
        SetDisplay(ObjectOnMapDisplayType.ON_MAP);

        if (ItemsDataBase.Instance.Rows[GetObjectOnMapType()]._ITEM_CATEGORY
 == ItemCategory.FURNITURE)
        {
        }
    }

    private void AddBuildQueue()
    {
        if (MapManager.m_bIsMapLoaded)
        {
            // Any existing task for this object is removed first, so calling this twice still
            // leaves exactly one build task. Nothing is queued before the map has loaded.
            ToDoCraftBuild.m_sToDoCraftBuild.RemoveBuild(this);

            ToDoTaskCraftBuild oTask = new ToDoTaskCraftBuild();
            oTask.m_oObjectOnMapBuild = this;

            ToDoCraftBuild.m_sToDoCraftBuild.AddTask(oTask);
        }
    }

    private void RemoveBuildQueue()
    {
        // The null check lets this run during teardown, after the build list is gone.
        if (ToDoCraftBuild.m_sToDoCraftBuild != null) ToDoCraftBuild.m_sToDoCraftBuild.RemoveBuild(this);
    }

    public override void AddData(JObject oData)
    {
        base.AddData(oData);

        oData["m_oTypeDisplay"] = JToken.FromObject(m_oTypeDisplay);

        oData["BUILD_FINISHED"] = m_bBuildFinished;
        oData["PercentageBuild"] = m_fPercentageBuild;
    }

    public override void GetData(JObject oData)
    {
        base.GetData(oData);

        oData.GetDataVerif("m_oTypeDisplay", ref m_oTypeDisplay);

        oData.GetDataVerif("BUILD_FINISHED", ref m_bBuildFinished);
        oData.GetDataVerif("PercentageBuild", ref m_fPercentageBuild);

        // Refreshing here shows the widget at once for an object saved part-way through
        // construction.
        RefreshProgressionDisplay();
    }

    public override void AfterAllObjectOnMapLoad()
    {
        base.AfterAllObjectOnMapLoad();

        // Completion is replayed here, after every object has loaded, rather than in GetData.
        if (m_bBuildFinished)
        {
            ForceBuildFinished();
        }
    }

    public void ForceBuildFinished()
    {
        OnBuildFinished();
        // The task is removed after completion because a loaded object may already have been
        // queued by SetOnMap.
        RemoveBuildQueue();
    }

    public bool IsBuildFinish()
    {
        return m_bBuildFinished;
    }

    public virtual void Dismantle()
    {
        SoundManager.m_sSoundManager.PlayGameSound(SoundName.DISMANTEL, GetCenterWorldPos());

        DisplayFX();

        // Deactivating runs OnDisable, which removes the display, the build task and the widget
        // before the refund drop.
        gameObject.SetActive(false);

        if (m_bRecycling) Inventory.m_sInventory.Drop(GetCraftPrice(), GetCenterGridPos(), 2f);
    }

    public void StopConstruction()
    {
        gameObject.SetActive(false);
        // The full craft price is dropped whenever any progress was made, and progress is then
        // reset, so a second call drops nothing.
        if (m_fPercentageBuild > 0f)
        {
            Inventory.m_sInventory.Drop(GetCraftPrice(), m_oGridPosition, 2f);
            m_fPercentageBuild = 0.0f;
        }
    }

    public void RefreshProgressionDisplay()
    {
        if (GUIProvider.m_sGUIProvider != null)
        {
            if (m_bOnMap && m_fPercentageBuild > 0f && m_fPercentageBuild < 1f)
            {
                if (m_oProgressionGUI == null)
                {
                    m_oProgressionGUI = GUIProvider.m_sGUIProvider.GetGUIIngame(GUIProvider.GUIType.BUILDING_PROGRESSION).GetComponent<ProgressionGUI>();
                    // The position is set only when the widget is first fetched; later calls only
                    // update its fill.
                    m_oProgressionGUI.gameObject.transform.position = GetCenterWorldPos();
                }

                m_oProgressionGUI.SetProgression(m_fPercentageBuild);
            }
            else if (m_oProgressionGUI != null)
            {
                m_oProgressionGUI.gameObject.SetActive(false);
                m_oProgressionGUI = null;
            }
        }
    }

    private void DisplayFX()
    {
        if (MapManager.m_bIsMapLoaded)
        {
            // The footprint runs rightward from the grid x and downward from the grid y. For
            // position (5,10), width 2 and height 3, the loops visit x 5 to 6 and y 10 down to 8,
            // which is six cells, each with one FX.
            for (int i = m_oGridPosition.x; i < m_oGridPosition.x + m_iGridWidth; i++)
            {
                for (int j = m_oGridPosition.y; j > m_oGridPosition.y - m_iGridHeight; j--)
                {
                    FXSystem.m_sFXSystem.StartFX(20, GridMap.m_sGridMap.GetCenterCell(new IntVector2(i, j)));
                }
            }
        }
    }

    public bool MaxOnMapInstance()
    {
        if (this.m_iNbInstanceMax == -1) return false;                              // no limit set

        // Only instances with m_bOnMap set are counted. With a limit of 2 and three listed
        // instances, two of them on the map, the result is true.
        if (ObjectOnMap.m_oObjectOnMapListByType.ContainsKey(GetObjectOnMapType()))
        {
            var oListInstance = ObjectOnMap.m_oObjectOnMapListByType[GetObjectOnMapType()];
            int iNbActive = 0;
            foreach (var it in oListInstance)
            {
                if ((it as ObjectOnMapBuild).m_bOnMap) iNbActive++;
            }

            return iNbActive >= m_iNbInstanceMax;
        }
        else
        {
            // With no list for this type, no instance exists, so only a limit of 0 blocks
            // placement.
            return this.m_iNbInstanceMax == 0;                                      // we allow no one & there is only one type
        }
    }

    public override string GetExtraInfoCaract()
    {
        StringBuilder oSB = new StringBuilder();
        oSB.Append(base.GetExtraInfoCaract());

        // Insert prestige stats.
        float fPrestigeLevel = GetPrestige();
        if (fPrestigeLevel != 0f)
        {
            // The prestige is cast to int, which truncates, and then formatted with an explicit
            // sign. For example, 12.7 shows as +12 and -3.4 shows as -3.
            oSB.AppendFormat("{0}<color=#{1}>{2}</color>\n", MonoExt.GetSpriteRichText("ICON_Prestige"), MonoExt.ColorToHex(Singleton<ColorManager>.m_sInstance.PRESTIGE_TEXT_COLOR), ScriptLocalization.PRESTIGE_LEVEL.Replace("[PRESTIGE_LEVEL]", ((int)GetPrestige()).ToString("+#;-#;0")));
        }

        return oSB.ToString();
    }

    public float GetPrestige()
    {
        // Sums gold value times count over every item in the craft price, then scales the sum by
        // this type's prestige factor. For example, 3 items worth 2 and 1 item worth 5 give 11,
        // and a factor of 0.5 gives 5.5.
        float fOriginalScore = 0;
        CraftList oList = GetCraftPrice();

        foreach (var it in oList.m_oObjectOnMapTypeValueList)
        {
            fOriginalScore += ItemsDataBase.Instance.Rows[it.Key]._GoldValue * it.Value;
        }

        return (fOriginalScore * ItemsDataBase.Instance.Rows[GetObjectOnMapType()]._PrestigeFactor);
    }

    public override bool CanSet(int iGridX, int iGridY)
    {
        // On top of the base check, the cell must hold no tree, no rock object, and a rock type of
        // 0.
        return
                base.CanSet(iGridX, iGridY) &&
                GridMap.m_sGridMap.GetObjectOnMap<ObjectOnMapTree>(new IntVector2(iGridX, iGridY)) == null &&
                GridMap.m_sGridMap.GetObjectOnMap<ObjectOnMapRock>(new IntVector2(iGridX, iGridY)) == null &&
                GridMap.m_sGridMap.m_iRockType[iGridX, iGridY] == 0;
    }
}
