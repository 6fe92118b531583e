/*
 * Map overlay for evilness: a coloured tile layer and a text label shown by display flags, and a
 * rich-text line for each cell's info.
 */
using UnityEngine;
using static ToolExt;
using AdvancedInspector;
using TMPro;

public class EvilnessMapDisplay : MapDisplay
{

	public TextMeshProUGUI m_oTextEvilness;
	public AutoTileMapColor m_oAutoTileMapColor;

	bool m_bDisplayValue;

	void OnEnable()
	{
		m_oAutoTileMapColor.Hide();
		// Colour range maximum is reset to 700 on every enable, after hiding the layer.
		m_oAutoTileMapColor.m_fMaxValue = 700;
	}

	void OnEvilnessChange()
	{		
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

	void UpdateDisplay()
	{

		// Everything is hidden first so the result depends only on the flags; full display shows
		// colour and text, edit display only colour, and full wins if both are set.
		m_oAutoTileMapColor.Hide();
		m_oTextEvilness.gameObject.SetActive(false);
		if ((m_oMap_DisplayType & MapDisplayType.FULL_DISPLAY_MAP) != 0)
		{
			m_oAutoTileMapColor.Show();
			m_oTextEvilness.gameObject.SetActive(true);

		}
		else if ((m_oMap_DisplayType & MapDisplayType.EDIT_DISPLAY_MAP) != 0)
		{
			m_oAutoTileMapColor.Show();
		}
	}



	public override string GetCellInfo(int iX, int iY)
	{
		System.Text.StringBuilder oStrBuilder = new System.Text.StringBuilder(200);

		// The cast to int drops any fraction and "+#;-#;0" adds a sign: 12 gives "+12", -5 gives
		// "-5", 0 gives "0".
		oStrBuilder.AppendFormat("{0}<color=#{1}>{2}</color>\n", MonoExt.GetSpriteRichText("ICON_Evilness"), MonoExt.ColorToHex(Singleton<ColorManager>.m_sInstance.EVILNESS_TEXT_COLOR), ScriptLocalization.EVILNESS_LEVEL.Replace("[EVILNESS_LEVEL]", ((int)GridMap.m_sGridMap.m_oEvilness[iX, iY]).ToString("+#;-#;0")));

		return oStrBuilder.ToString();
	}
}
