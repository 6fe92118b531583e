/*
 * Switches the energy map between the normal wire view and a plug view whenever a map display type
 * is shown or hidden. The plug view shows highlighted wires, a background, plug icons and
 * switches.
 */
using UnityEngine;
using AdvancedInspector;

public class EnergyMapDisplay : MapDisplay
{
    public AutoTilemapWire m_oAutoTilemapWire;
    public AutoTilemapWire m_oAutoTilemapWireHighlight;
    public GameObject m_oBackground;
    private bool m_bDisplayValue = false;
    private void OnEnable()
    {
        m_oAutoTilemapWireHighlight.Hide();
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

    /// <summary>
    /// Everything is reset to the normal view first, and the plug view is applied only if the
    /// EnergyObjectPlug flag is set, so clearing that flag restores the default.
    /// </summary>
    private void UpdateDisplay()
    {
        m_oAutoTilemapWire.Show();
        m_oAutoTilemapWireHighlight.Hide();
        m_oBackground.SetActive(false);
        EnergyPlug.HideAll();
        ObjectOnMapFuncEnergySwitch.Hideall();
        if ((m_oMap_DisplayType & MapDisplayType.EnergyObjectPlug) != 0)
        {
            m_oAutoTilemapWire.Hide();
            m_oAutoTilemapWireHighlight.Show();
            m_oBackground.SetActive(true);
            EnergyPlug.ShowAll();
            ObjectOnMapFuncEnergySwitch.ShowAll();
        }
    }

    public override string GetCellInfo(int iX, int iY)
    {
        return string.Empty;
    }
}
