/*
 * Map overlay for room prestige. Enabling it hides the AutoTileMapColor layer and caps its value
 * at 2000. Show and hide requests first update the display-type flags in the base MapDisplay, then
 * refresh the layer so that it is visible while the full or edit display flag is set. GetCellInfo
 * builds one rich-text line with the prestige icon, colour and localized label for the room at a
 * cell.
 */
using System;
using System.Text;
using AdvancedInspector;
using UnityEngine;

public class PrestigeMapDisplay : MapDisplay
{
	public AutoTileMapColor m_oAutoTileMapColor;

	private bool m_bDisplayValue;

	private void OnEnable()
	{
		m_oAutoTileMapColor.Hide();
		m_oAutoTileMapColor.m_fMaxValue = 2000f;
	}

	[Inspect]
	public override void ShowMap(MapDisplayType oMapDisplayType)
	{
		base.ShowMap(oMapDisplayType);
		UpdateDisplay();
	}

	public override void HideMap(MapDisplayType oMapDisplayType)
	{
		base.HideMap(oMapDisplayType);
		UpdateDisplay();
	}

	private void UpdateDisplay()
	{
		// Each refresh starts from hidden and inactive, so clearing both flags leaves the layer
		// off. Either flag turns it back on in the same way.
		m_oAutoTileMapColor.gameObject.SetActive(false);
		m_oAutoTileMapColor.Hide();
		if ((m_oMap_DisplayType & MapDisplayType.FULL_DISPLAY_MAP) != 0)
		{
			m_oAutoTileMapColor.gameObject.SetActive(true);
			m_oAutoTileMapColor.Show();
		}
		else if ((m_oMap_DisplayType & MapDisplayType.EDIT_DISPLAY_MAP) != 0)
		{
			m_oAutoTileMapColor.gameObject.SetActive(true);
			m_oAutoTileMapColor.Show();
		}
	}

	public override string GetCellInfo(int iX, int iY)
	{
		StringBuilder stringBuilder = new StringBuilder();
		float fPrestige = 0f;
		ObjectOnMapFloor objectOnMapGrid = GridMap.m_sGridMap.GetObjectOnMapGrid<ObjectOnMapFloor>(new IntVector2(iX, iY));
		if (objectOnMapGrid != null && objectOnMapGrid.m_oRoom != null)
		{
			fPrestige = objectOnMapGrid.m_oRoom.GetPrestige();
		}
		// A cell with no floor object or no room shows 0. The prestige is truncated to an int and
		// formatted with "+#;-#;0", so 12.7 → "+12", -3 → "-3" and 0 → "0".
		stringBuilder.AppendFormat("{0}<color=#{1}>{2}</color>\n", MonoExt.GetSpriteRichText("ICON_Prestige"), MonoExt.ColorToHex(Singleton<ColorManager>.m_sInstance.PRESTIGE_TEXT_COLOR), ScriptLocalization.PRESTIGE_LEVEL.Replace("[PRESTIGE_LEVEL]", ((int)fPrestige).ToString("+#;-#;0")));
		return stringBuilder.ToString();
	}
}
