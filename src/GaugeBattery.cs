/*
 * Binds the gauge to a battery object. Once the map is loaded, it sets the range from 0 to the
 * battery's maximum, subscribes to the battery's fill-change callback, and passes each new fill
 * level to SetValue. Binding waits for the map-loaded event when called early. The subscription is
 * dropped on disable and restored on enable through SetBattery.
 */
using UnityEngine;

public class GaugeBattery : Gauge
{

    public ObjectOnMapFuncEnergyBattery m_oObjectOnMapFuncEnergyBattery = null;

    private void OnEnable()
    {
        if (m_oObjectOnMapFuncEnergyBattery != null)
        {
            SetBattery(m_oObjectOnMapFuncEnergyBattery);
        }
        
    }

    public void SetBattery(ObjectOnMapFuncEnergyBattery oObjectOnMapFuncEnergyBattery)
    {
        if (m_oObjectOnMapFuncEnergyBattery != null)
            m_oObjectOnMapFuncEnergyBattery.m_oCallBackBatteryFillingChange -= this.UpdateValue;

        m_oObjectOnMapFuncEnergyBattery = oObjectOnMapFuncEnergyBattery;
        if (MapManager.m_bIsMapLoaded)
        {
            InitValue();
        }
        else
        {
            MapManager.m_sOnMapLoaded += OnMapLoaded;
        }
    }

    private void OnMapLoaded()
    {
        InitValue();
        // One-shot handler: it removes itself so a later map load does not initialise again.
        MapManager.m_sOnMapLoaded -= OnMapLoaded;
    }

    private void UpdateValue()
    {
        SetValue(m_oObjectOnMapFuncEnergyBattery.m_fEnergyFilled);
    }

    private void InitValue()
    {
        SetInitValue(m_oObjectOnMapFuncEnergyBattery.m_fEnergyFilled, m_oObjectOnMapFuncEnergyBattery.m_fMaxEnergyKeep);
        m_oObjectOnMapFuncEnergyBattery.m_oCallBackBatteryFillingChange += this.UpdateValue;
        // Sets the same value again, which runs the quick-show path on the freshly initialised
        // gauge.
        UpdateValue();
    }

    public void OnDisable()
    {
        if (m_oObjectOnMapFuncEnergyBattery != null)
        {
            m_oObjectOnMapFuncEnergyBattery.m_oCallBackBatteryFillingChange -= this.UpdateValue;
        }
    }



}
