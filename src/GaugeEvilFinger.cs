/*
 * Binds the gauge to an evil finger object's charge. After the map is loaded, it sets the range
 * from 0 to full charge and subscribes to the charge-change callback. On each change it animates
 * the gauge and, if an overlay is set, writes current/full into the overlay's refill text. Binding
 * waits for the map-loaded event when called early.
 */
using UnityEngine;

public class GaugeEvilFinger : Gauge
{

    public ObjectOnMapEvilFinger m_oObjectOnMapEvilFinger = null;
    public OverlayTargetInfo m_oOverlayTargetInfo;

    private void OnEnable()
    {
        if (m_oObjectOnMapEvilFinger != null && MapManager.m_bIsMapLoaded)
        {
            // Removing before adding keeps a single subscription across enable cycles.
            m_oObjectOnMapEvilFinger.m_oEvilFingerChargeChangeCallback -= this.UpdateValue;
            m_oObjectOnMapEvilFinger.m_oEvilFingerChargeChangeCallback += this.UpdateValue;
            UpdateValue();
        }
    }

    public void SetEvilFinger(ObjectOnMapEvilFinger oObjectOnMapEvilFinger)
    {
        if (m_oObjectOnMapEvilFinger != null)
            m_oObjectOnMapEvilFinger.m_oEvilFingerChargeChangeCallback -= this.UpdateValue;

        m_oObjectOnMapEvilFinger = oObjectOnMapEvilFinger;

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
        // One-shot handler: it unsubscribes itself after initialising.
        MapManager.m_sOnMapLoaded -= OnMapLoaded;
    }

    private void UpdateValue()
    {
        SetValue(m_oObjectOnMapEvilFinger.m_fCurrentCharge);
        // [FILLING] in the localized text is replaced by the raw values, for example 3/5 for a
        // charge of 3 out of 5.
        if (m_oOverlayTargetInfo != null) m_oOverlayTargetInfo.SetDynamicText(ScriptLocalization.REFILL_INFO.Replace("[FILLING]", m_oObjectOnMapEvilFinger.m_fCurrentCharge + "/" + m_oObjectOnMapEvilFinger.m_fFull_Charge));
    }

    private void InitValue()
    {
        SetInitValue(m_oObjectOnMapEvilFinger.m_fCurrentCharge, m_oObjectOnMapEvilFinger.m_fFull_Charge);
        m_oObjectOnMapEvilFinger.m_oEvilFingerChargeChangeCallback += this.UpdateValue;
        UpdateValue();
    }

    public void OnDisable()
    {
        if (m_oObjectOnMapEvilFinger != null)
            m_oObjectOnMapEvilFinger.m_oEvilFingerChargeChangeCallback -= this.UpdateValue;
    }
}
