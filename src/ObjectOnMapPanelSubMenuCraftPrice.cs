/*
 * Shows the remaining resource price of a building still under construction, and warns when the
 * inventory cannot pay for it. SetObjectOnMap draws the price once and subscribes
 * UpdateResourcesBuild to every inventory change. OnEnable and OnDisable hook the static
 * build-finished event, so the panel redraws when its own building completes. Once construction is
 * finished, the panel asks its parent to refresh instead of drawing.
 */
using TMPro;

public class ObjectOnMapPanelSubMenuCraftPrice : ObjectOnMapPanelSubMenu
{
    public CraftListGUI m_oCraftListGUI;

    private ObjectOnMapBuild m_oObjectOnMapBuild;

    public TextMeshProUGUI m_oTextAfford;

	public void OnEnable()
	{
		ObjectOnMapBuild.m_oCallbackOnBuildFinished += new ObjectOnMapBuild.CallbackOnBuildFinished(OnObjectOnMapBuild);
	}

    public override void OnDisable()
	{
		base.OnDisable();
		if (Inventory.m_sInventory != null)
		{
			Inventory.m_sInventory.m_oInventoryAnyChange -= new ToolExt.SimpleCallBack(UpdateResourcesBuild);
		}
		ObjectOnMapBuild.m_oCallbackOnBuildFinished -= new ObjectOnMapBuild.CallbackOnBuildFinished(OnObjectOnMapBuild);
	}

    public override bool IsActiveObjectOnMap(ObjectOnMap oObjectOnMap)
	{
		return oObjectOnMap is ObjectOnMapBuild && !(oObjectOnMap as ObjectOnMapBuild).IsBuildFinish();
	}

	public override void SetObjectOnMap(ObjectOnMap oObjectOnMap)
	{
		base.SetObjectOnMap(oObjectOnMap);
		m_oObjectOnMapBuild = m_oObjectOnMap as ObjectOnMapBuild;
		UpdateResourcesBuild();
		// Removing before adding keeps a single subscription when SetObjectOnMap runs again.
		// Delegate removal matches on target and method, so a new delegate instance still finds
		// the earlier one.
		Inventory.m_sInventory.m_oInventoryAnyChange -= new ToolExt.SimpleCallBack(UpdateResourcesBuild);
		if (m_oObjectOnMap is ObjectOnMapBuild)
		{
			Inventory.m_sInventory.m_oInventoryAnyChange += new ToolExt.SimpleCallBack(UpdateResourcesBuild);
		}
	}

	public void UpdateResourcesBuild()
	{
		// Both elements are hidden first, so each branch below only has to turn on what it needs.
		m_oCraftListGUI.gameObject.SetActive(false);
		m_oTextAfford.gameObject.SetActive(false);
		if (!m_oObjectOnMapBuild.IsBuildFinish())
		{
			m_oCraftListGUI.gameObject.SetActive(true);
			// The list animates its refresh only before any progress, that is, when
			// m_fPercentageBuild is exactly 0.
			bool defRefreshAniamtion = m_oObjectOnMapBuild.m_fPercentageBuild == 0f;
			m_oCraftListGUI.SetList(m_oObjectOnMapBuild.GetCraftPrice(), defRefreshAniamtion, CraftListGUI.DisplayType.SHOW_BAR);
			// The warning appears only when the price can't be paid and construction hasn't
			// started. At 0.5 progress it stays hidden even if stock is short.
			if (!Inventory.m_sInventory.CanAfford(m_oObjectOnMapBuild.GetCraftPrice()) && m_oObjectOnMapBuild.m_fPercentageBuild == 0f)
			{
				m_oTextAfford.gameObject.SetActive(true);
				m_oTextAfford.text = ScriptLocalization.GeTerm(LocalizeEnum.GUI_FEEDBACK_CAN_T_BUILD_NEED_MORE_RESOURCES);
			}
		}
		else if (m_oCallBackNeedRefreshParent != null)
		{
			m_oCallBackNeedRefreshParent();
		}
	}

	public void OnObjectOnMapBuild(ObjectOnMapBuild oBuild)
	{
		if (oBuild == m_oObjectOnMap)
		{
			UpdateResourcesBuild();
		}
	}
}
