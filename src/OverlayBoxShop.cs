/*
 * Shows a map object's title and extra info. When the object is a build, it also lists the build's
 * craft price.
 */
using UnityEngine;
using TMPro;

public class OverlayBoxShop : OverlayBox
{
	public TextMeshProUGUI m_oObjectOnMapTitle;
	public TextMeshProUGUI m_oObjectOnMapInfo;
	public CraftListGUI m_oCraftList;

	public override void Awake()
	{
		base.Awake ();
		gameObject.SetActive(false);
	}

	public void SetObjectOnMap(ObjectOnMap oObjectOnMap)
	{
		m_oObjectOnMapTitle.text = InfoManager.m_sInfoManager.GetTitle(oObjectOnMap);
		m_oObjectOnMapInfo.text = oObjectOnMap.GetExtraInfo();

		ObjectOnMapBuild oBuild = oObjectOnMap as ObjectOnMapBuild;

		// For objects that are not builds, the craft list is left as it was.
		if (oBuild!=null)
		{
			m_oCraftList.SetList(oBuild.GetCraftPrice(),true,CraftListGUI.DisplayType.VERTICAL_EXPORT_COST_TO_OTHER | CraftListGUI.DisplayType.HORIZONTAL_PARENT_BY_LEFT);
		}

	}

}
