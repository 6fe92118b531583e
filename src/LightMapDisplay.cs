/*
 * Map display layer that shows the furniture lights only while the Alert or Policy display flag is
 * set.
 */
using UnityEngine;


public class LightMapDisplay : MapDisplay
{
	void OnEnable()
	{

	}

	[AdvancedInspector.Inspect]
	public override void ShowMap( MapDisplayType oMapDisplayType )
	{
		base.ShowMap( oMapDisplayType );
		UpdateDisplay();
	}

	public override void HideMap( MapDisplayType oMapDisplayType )
	{
		base.HideMap( oMapDisplayType );
		UpdateDisplay();
	}

	void UpdateDisplay()
	{
		// Hiding all lights first means that clearing both flags leaves every light hidden.
		ObjectOnMapFurnitureLight.HideAll();
		if ( ( m_oMap_DisplayType & ( MapDisplayType.Alert | MapDisplayType.Policy ) ) != 0 )
		{
			ObjectOnMapFurnitureLight.ShowAll();
		}
	}

	public override string GetCellInfo( int iX, int iY )
	{
		return string.Empty;
	}
}
