/*
 * Runs the single info panel for a selected map object. SetObjectOnMap shows the object's title
 * and extra info, and it subscribes to the object's change event so the description stays current.
 * It then rebuilds the sub-menu stack. Each sub-menu slot decides for itself whether it applies to
 * the object. Active slots are stacked downward from the anchor by their configured heights, and
 * the panel grows by their total. Sub-menus can ask for a rebuild through a callback, and Hide or
 * OnDisable unsubscribes and deactivates the active slots.
 */
using UnityEngine;
using System.Collections.Generic;
using TMPro;
using System;

public class ObjectOnMapPanel : InGamePanel
{
  /// <summary>
  /// Set in Awake and cleared in OnDestroy.
  /// </summary>
  public static ObjectOnMapPanel m_sObjectOnMapPanel;

  public TextMeshProUGUI m_oTextTitle;
  public TextMeshProUGUI m_oTextDescription;

  private ObjectOnMap m_oObjectOnMap;

  /// <summary>
  /// Base panel height with no sub-menus, read in Awake; every layout adds sub-menu heights to it.
  /// </summary>
  private float m_fDescSubPanelHeight;
  public RectTransform m_oPanelRecTransform;

  #region SubMenus
  [Serializable]
  public class SubMenu
  {
    public ObjectOnMapPanelSubMenu m_oSubMenu;
    public int m_iHeightY;
  }

  public SubMenu m_oSubMenuRecycle;
  public SubMenu m_oSubPriority;
  public SubMenu m_oUserActivate;

  public SubMenu m_oCraftPrice;

  public SubMenu m_oRefill;
  public SubMenu m_oReload;
  public SubMenu m_oAttractor;
  public SubMenu m_oTargetType;

  public SubMenu m_oEnergyBattery;
  public SubMenu m_oEnergyDelta;
  public SubMenu m_oEnergyWire;
  public SubMenu m_oEnergySwitch;

  public SubMenu m_oEvilfinger;
  public SubMenu m_oAlarm;

  /// <summary>
  /// Active sub-menus in stacking order; positions are computed from this order.
  /// </summary>
  private List<SubMenu> m_oActiveSubMenuList = new List<SubMenu>();
  
  public GameObject m_oAnchorDefault;
  #endregion

  public void Awake()
  {
    m_sObjectOnMapPanel = this;

    m_fDescSubPanelHeight = m_oPanelRecTransform.rect.height;

    Hide();
  }

  public void OnDestroy()
  {
    m_sObjectOnMapPanel = null;
  }

  public override void OnEnable()
  {
    base.OnEnable();
  }

  public override void Show()
  {
    base.Show();
  }

  public override void Hide()
  {
    base.Hide();
    Clear();
  }

  public override void OnDisable()
  {
    base.OnDisable();
    Clear();
  }

  private void Clear()
  {
    // Unsubscribes so the previous object no longer updates the description; the reference itself
    // is kept.
    if (m_oObjectOnMap != null)
    {
      m_oObjectOnMap.m_oExtraInfoChange -= OnExtraInfoChange;
    }

    foreach(SubMenu oSubMenu in m_oActiveSubMenuList)
    {
      oSubMenu.m_oSubMenu.gameObject.SetActive(false);
    }
    m_oActiveSubMenuList.Clear();

    m_oAnchorDefault.transform.localPosition = Vector3.zero;
  }

  public void SetObjectOnMap(ObjectOnMap oObjectOnMap)
  {
    // Dropping the old subscription first also avoids a double subscription when the same object
    // is selected again.
    if (m_oObjectOnMap != null)
    {
      m_oObjectOnMap.m_oExtraInfoChange -= OnExtraInfoChange;
    }

    // Height goes back to the base before AddAllSubMenus grows it again.
    m_oPanelRecTransform.sizeDelta = new Vector2(m_oPanelRecTransform.sizeDelta.x, m_fDescSubPanelHeight);

    m_oObjectOnMap = oObjectOnMap;

    m_oObjectOnMap.m_oExtraInfoChange += OnExtraInfoChange;

    m_oTextTitle.text = oObjectOnMap.GetTitle();
    m_oTextDescription.text = oObjectOnMap.GetExtraInfo();

    AddAllSubMenus();
  }

  public void OnExtraInfoChange()
  {
    m_oTextDescription.text = m_oObjectOnMap.GetExtraInfo();
  }

  public void AddAllSubMenus()
  {
    // Call order below is the top-to-bottom order of the stack.
    m_oActiveSubMenuList.Clear();

    UpdateSubMenu(m_oSubMenuRecycle);
    UpdateSubMenu(m_oCraftPrice);
    UpdateSubMenu(m_oSubPriority);
    UpdateSubMenu(m_oUserActivate);
    UpdateSubMenu(m_oRefill);
    UpdateSubMenu(m_oReload);
    UpdateSubMenu(m_oAttractor);
    UpdateSubMenu(m_oTargetType);
    UpdateSubMenu(m_oEvilfinger);
    UpdateSubMenu(m_oEnergyBattery);
    UpdateSubMenu(m_oEnergyDelta);
    UpdateSubMenu(m_oEnergyWire);
    UpdateSubMenu(m_oEnergySwitch);
    UpdateSubMenu(m_oAlarm);
  }

  private void UpdateSubMenu(SubMenu aSubMenu)
  {
    // Deactivated first so a slot that no longer applies is hidden.
    aSubMenu.m_oSubMenu.gameObject.SetActive(false);
    if (aSubMenu.m_oSubMenu.IsActiveObjectOnMap(m_oObjectOnMap))
    {
      ActiveSubMenu(aSubMenu);
    }
  }
  private void ActiveSubMenu(SubMenu oNewSubMenu)
  {
    m_oActiveSubMenuList.Add(oNewSubMenu);
    oNewSubMenu.m_oSubMenu.gameObject.SetActive(true);

    oNewSubMenu.m_oSubMenu.SetObjectOnMap(m_oObjectOnMap);
    // The sub-menu removes before adding, so repeated rebuilds do not register RefreshSubMenu
    // twice.
    oNewSubMenu.m_oSubMenu.AddCallBackOnActive(RefreshSubMenu);
    // Positions are recomputed for the whole list on every add: with heights 40 and 60, the first
    // sits at y 0, the second at y 40, and the panel becomes base + 100.
    float fHeightOffset = 0;
    foreach (SubMenu oSubMenu in m_oActiveSubMenuList)
    {
      oSubMenu.m_oSubMenu.transform.localPosition = new Vector3(oSubMenu.m_oSubMenu.transform.localPosition.x, fHeightOffset);
      fHeightOffset += oSubMenu.m_iHeightY;
    }

    m_oPanelRecTransform.sizeDelta = new Vector2(m_oPanelRecTransform.sizeDelta.x, m_fDescSubPanelHeight + fHeightOffset);

    m_oPanelRecTransform.GetComponent<Object2DInputEvent>().FitRect();
  }

  private void RefreshSubMenu()
  {
    AddAllSubMenus();
  }
}
