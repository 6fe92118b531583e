/*
 * A floor object that adds its evilness value, read from the item database for its map type, into
 * the grid map's evilness at its cell. Adding and removing are guarded by m_bEvilnessAdded, so the
 * cell changes once per placement. Building adds the value, moving removes it from the old cell
 * and adds it at the new one, and disabling removes it. While the object is being set or is
 * selected, it also shows the evilness map overlay. While it is being set, it also shows a pooled
 * label with its value.
 */
using System.Text;
using TMPro;
using UnityEngine;

public class ObjectOnMapFuncFloorEvilness : ObjectOnMapFunc
{
    [HideInInspector]
    public int m_iEvilness;
    /// <summary>
    /// True while m_iEvilness is counted in the grid cell; reset on enable so the next build or
    /// move adds it again.
    /// </summary>
    private bool m_bEvilnessAdded;
    private GameObject oGUIEvilness;

    public override void OnEnable()
    {
        base.OnEnable();
        m_bEvilnessAdded = false;
    }
    public override void AfterOnMapAttachedTypeSet()
    {
        base.AfterOnMapAttachedTypeSet();
        // The cast to int truncates toward zero, so for example 2.7 becomes 2.
        m_iEvilness = (int)GetEvilness();
    }

    public float GetEvilness()
    {
        return ItemsDataBase.Instance.Rows[m_oObjectOnMapLinked.GetObjectOnMapType()]._Evilness;
    }

    public override void OnDisable()
    {
        RemoveEvilnessOnMap();
        if (oGUIEvilness != null)
        {
            // Deactivated, the label is free in the pool again, so it is dropped here and the
            // next show takes one.
            oGUIEvilness.gameObject.SetActive(false);
            oGUIEvilness = null;
        }
        base.OnDisable();
    }

    public override void SetPosition(Vector3 vposition)
    {
        // The value is removed before moving because the cell is taken from the current grid
        // position.
        RemoveEvilnessOnMap();
        base.SetPosition(vposition);
        AddEvilnessOnMap();
    }

    public override void OnBuildFinished()
    {
        base.OnBuildFinished();
        AddEvilnessOnMap();
    }

    public override void ShowGUIHelperOnSetting()
    {
        base.ShowGUIHelperOnSetting();
        Singleton<MapDisplayManager>.m_sInstance.m_oEvilnessMapDisplay.ShowMap(MapDisplay.MapDisplayType.EDIT_DISPLAY_MAP);
        if (oGUIEvilness == null)
            oGUIEvilness = GUIProvider.m_sGUIProvider.GetGUIIngame(GUIProvider.GUIType.EVILNESS_GUI);
        oGUIEvilness.transform.SetParent(gameObject.transform);
        oGUIEvilness.transform.localPosition = Vector3.zero;
        // Signed format: 3 shows "+3", -2 shows "-2" and 0 shows "0".
        oGUIEvilness.GetComponentInChildren<TextMeshProUGUI>().text = m_iEvilness.ToString("+#;-#;0");
    }

    public override void HideGUIHelperOnSetting()
    {
        base.HideGUIHelperOnSetting();
        Singleton<MapDisplayManager>.m_sInstance.m_oEvilnessMapDisplay.HideMap(MapDisplay.MapDisplayType.EDIT_DISPLAY_MAP);
        if (oGUIEvilness != null)
        {
            oGUIEvilness.transform.SetParent(null);
            oGUIEvilness.gameObject.SetActive(false);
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
        StringBuilder oStringBulder = new StringBuilder();
        oStringBulder.Append(base.GetExtraInfo());
        // The evilness line is added only for a nonzero value.
        if (m_iEvilness != 0)
            oStringBulder.AppendFormat("{0}<color=#{1}>{2}</color>\n", MonoExt.GetSpriteRichText("ICON_Evilness"), MonoExt.ColorToHex(ColorManager.m_sInstance.EVILNESS_TEXT_COLOR), ScriptLocalization.EVILNESS_LEVEL_ADDED_FLOOR.Replace("[EVILNESS_LEVEL]", ((int)GetEvilness()).ToString("+#;-#;0")));
        return oStringBulder.ToString();
    }

    private void AddEvilnessOnMap()
    {
        if (!m_bEvilnessAdded)
        {
            GridMap.m_sGridMap.SetEvilness(GetObjectOnMapAttach().m_oGridPosition.x, GetObjectOnMapAttach().m_oGridPosition.y, GridMap.m_sGridMap.m_oEvilness[GetObjectOnMapAttach().m_oGridPosition.x, GetObjectOnMapAttach().m_oGridPosition.y] + m_iEvilness);
            m_bEvilnessAdded = true;
        }
    }

    private void RemoveEvilnessOnMap()
    {
        // Skipped when the grid map no longer exists, such as when the map is being torn down.
        if (m_bEvilnessAdded && GridMap.m_sGridMap != null)
        {
            GridMap.m_sGridMap.SetEvilness(GetObjectOnMapAttach().m_oGridPosition.x, GetObjectOnMapAttach().m_oGridPosition.y, GridMap.m_sGridMap.m_oEvilness[GetObjectOnMapAttach().m_oGridPosition.x, GetObjectOnMapAttach().m_oGridPosition.y] - m_iEvilness);
            m_bEvilnessAdded = false;
        }
    }

}
