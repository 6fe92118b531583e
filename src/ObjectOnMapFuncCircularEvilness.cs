/*
 * Circular zone that adds a fixed evilness value to each trigger cell of the grid map's evilness
 * layer. The value and range come from the items database row for the object's type once that type
 * is set. m_bEvilnessAdded records whether the contribution is currently applied, so adding and
 * removing each take effect at most once in turn. The contribution is removed before moves, zone
 * refreshes, placement and disable, and added again after moves, refreshes and build completion.
 * While placing or selected, the evilness map overlay is shown, and placement also shows a
 * floating label with the signed value.
 */
using UnityEngine;
using System.Text;

public class ObjectOnMapFuncCircularEvilness : ObjectOnMapFuncCircularZoneTrigger
{
    [HideInInspector]
    public int m_iEvilness;//Choosen from DB din In AfterOnMapAttachedTypeSet()

    private bool m_bEvilnessAdded = false;
    private GameObject oGUIEvilness;

    #region Unity Callback
    public override void OnEnable()
    {
        base.OnEnable();
        // Each enable starts as not applied, so the next add writes the contribution.
        m_bEvilnessAdded = false;
    }

    public override void AfterOnMapAttachedTypeSet()
    {
        base.AfterOnMapAttachedTypeSet();
        m_fRange = GetEvilnessRange();
        // The cast truncates toward zero: 2.9 becomes 2, and -1.5 becomes -1.
        m_iEvilness = (int)GetEvilness();
    }

    public float GetEvilness()
    {
        return ItemsDataBase.Instance.Rows[m_oObjectOnMapLinked.GetObjectOnMapType()]._Evilness;
    }

    public float GetEvilnessRange()
    {
        return ItemsDataBase.Instance.Rows[m_oObjectOnMapLinked.GetObjectOnMapType()]._EvilnessRange;
    }

    public override void OnDisable()
    {
        // The contribution is taken off the grid before the base disable runs and before the label
        // is released.
        RemoveEvilnessOnMap();
        if (oGUIEvilness != null)
        {
            oGUIEvilness.gameObject.SetActive(false);
            oGUIEvilness = null;
        }
        
        base.OnDisable();
    }
    #endregion Unity Callback

    public override void SetPosition(Vector3 vposition)
    {
        // Removal runs before the center and zone are updated, and the add runs after, so the
        // subtraction uses the cells that received the addition.
        RemoveEvilnessOnMap(); 
        m_oCenter = (m_oObjectOnMapLinked as ObjectOnMapBuild).GetCenterGridPos();
        base.SetPosition(vposition);
        AddEvilnessOnMap();
    }

    public override void SetOnMap(Vector3 vPosition)
    {
        // Placement only removes the contribution; it is added back by OnBuildFinished,
        // SetPosition or RefreshZone.
        RemoveEvilnessOnMap();
        base.SetOnMap(vPosition);
    }

    public override void RefreshZone()
    {
        RemoveEvilnessOnMap();
        base.RefreshZone();
        AddEvilnessOnMap();
    }

    public override void OnBuildFinished()
    {
        base.OnBuildFinished();
        AddEvilnessOnMap();
    }

    #region GUI
    public override void ShowGUIHelperOnSetting()
    {
        base.ShowGUIHelperOnSetting();
        Singleton<MapDisplayManager>.m_sInstance.m_oEvilnessMapDisplay.ShowMap(MapDisplay.MapDisplayType.EDIT_DISPLAY_MAP);
        
        if (oGUIEvilness == null)
        {
            // The label is fetched once and kept until HideGUIHelperOnSetting or OnDisable
            // releases it.
            oGUIEvilness = GUIProvider.m_sGUIProvider.GetGUIIngame(GUIProvider.GUIType.EVILNESS_GUI);
        }
        
        oGUIEvilness.transform.SetParent(gameObject.transform);
        oGUIEvilness.transform.localPosition = Vector3.zero;
        // The format "+#;-#;0" renders 3 as "+3", -2 as "-2" and 0 as "0".
        oGUIEvilness.GetComponentInChildren<TMPro.TextMeshProUGUI>().text = m_iEvilness.ToString("+#;-#;0");

    }

    public override void HideGUIHelperOnSetting()
    {
        base.HideGUIHelperOnSetting();
        Singleton<MapDisplayManager>.m_sInstance.m_oEvilnessMapDisplay.HideMap(MapDisplay.MapDisplayType.EDIT_DISPLAY_MAP);
        if (oGUIEvilness != null)
        {
            oGUIEvilness.transform.SetParent(null);
            oGUIEvilness.gameObject.SetActive(false);
            // Deactivated, the label is free in the pool again, so it is dropped and the next
            // show takes one.
            oGUIEvilness = null;
        }
    }

    public override void OnSelected()
    {
        base.OnSelected();
        Singleton<MapDisplayManager>.m_sInstance.m_oEvilnessMapDisplay.ShowMap(MapDisplay.MapDisplayType.EDIT_DISPLAY_MAP);
    }
    public override void OnUnselected()
    {
        base.OnUnselected();
        Singleton<MapDisplayManager>.m_sInstance.m_oEvilnessMapDisplay.HideMap(MapDisplay.MapDisplayType.EDIT_DISPLAY_MAP);
    }

    public override string GetExtraInfo()
    {
        StringBuilder stb = new StringBuilder();
        stb.Append(base.GetExtraInfo());
        // The line is shown only for a nonzero evilness and a positive range. It rereads the
        // database value instead of using m_iEvilness.
        if (m_iEvilness != 0 && m_fRange > 0)
        {
            stb.AppendFormat("{0}<color=#{1}>{2}</color>\n",
                MonoExt.GetSpriteRichText("ICON_Evilness"),
                MonoExt.ColorToHex(Singleton<ColorManager>.m_sInstance.EVILNESS_TEXT_COLOR),
                ScriptLocalization.EVILNESS_LEVEL_ADDED.Replace("[EVILNESS_LEVEL]", ((int)GetEvilness()).ToString("+#;-#;0")).Replace("[EVILNESS_RANGE]", ((int)m_fRange).ToString())
                );
        }
        return stb.ToString();
    }
    #endregion GUI
    #region Evilness Utils
    private void AddEvilnessOnMap()
    {
        if (!m_bEvilnessAdded)
        {
            foreach (var item in m_oGridCellTrigger)
            {
                // Each cell is read, changed and written back: a cell at 1 with an evilness of 3
                // becomes 4. Removal subtracts the current m_iEvilness, so that value has to stay
                // the same while it is applied.
                GridMap.m_sGridMap.SetEvilness(item.x, item.y, GridMap.m_sGridMap.m_oEvilness[item.x, item.y] + m_iEvilness);
            }
            m_bEvilnessAdded = true;
        }
    }
    private void RemoveEvilnessOnMap()
    {
        // If the grid map is gone, removal is skipped and the flag stays set.
        if (m_bEvilnessAdded && GridMap.m_sGridMap != null)
        {
            foreach (var item in m_oGridCellTrigger)
            {
                GridMap.m_sGridMap.SetEvilness(item.x, item.y, GridMap.m_sGridMap.m_oEvilness[item.x, item.y] - m_iEvilness);
            }
            m_bEvilnessAdded = false;
        }
    }
    #endregion Evilness Utils
}
