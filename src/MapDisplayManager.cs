/*
 * Singleton that gathers the four inspector-assigned overlays in Awake. It builds a cell's text by
 * joining GetCellInfo from every overlay whose flags include FULL_DISPLAY_MAP.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Text;

public class MapDisplayManager : Singleton<MapDisplayManager> {

    public EvilnessMapDisplay m_oEvilnessMapDisplay;
    public PrestigeMapDisplay m_oPRestigeMapDisplay;
    public EnergyMapDisplay m_oEnergyMapDisplay;
    public LightMapDisplay m_oLightMapDisplay;

    List<MapDisplay> m_oMapDisplay = new List<MapDisplay>();

    public override void Awake()
    {
        base.Awake();
        // The order of these Add calls sets the order of each overlay's text in GetMapInfoOnCell.
        m_oMapDisplay.Add(m_oEvilnessMapDisplay);
        m_oMapDisplay.Add(m_oPRestigeMapDisplay);
        m_oMapDisplay.Add(m_oEnergyMapDisplay);
        m_oMapDisplay.Add(m_oLightMapDisplay);
    }

    public string GetMapInfoOnCell(int iX ,int iY)
    {
        StringBuilder oStringBuilder = new StringBuilder();

        foreach (MapDisplay oMapDisplay in m_oMapDisplay)
        {
            // An overlay shown only in EDIT_DISPLAY_MAP mode adds nothing here; a null result from
            // GetCellInfo also appends nothing.
            if(((oMapDisplay.m_oMap_DisplayType) & MapDisplay.MapDisplayType.FULL_DISPLAY_MAP)!=0)
            {
                oStringBuilder.Append(oMapDisplay.GetCellInfo(iX, iY));
            }
        }
        return(oStringBuilder.ToString());
    }
}
