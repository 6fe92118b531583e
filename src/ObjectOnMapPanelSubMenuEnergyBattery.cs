/*
 * Displays a battery's charge as a gauge plus a text line. SetObjectOnMap binds the gauge and
 * subscribes to the battery's filling-change callback, and OnDisable unsubscribes.
 */
using TMPro;
using UnityEngine;

public class ObjectOnMapPanelSubMenuEnergyBattery : ObjectOnMapPanelSubMenu
{
    public void OnEnable()
    {
    }

    public override void OnDisable()
    {
        base.OnDisable();
        // The null check covers a panel that is disabled before any battery was ever set.
        if (m_oBattery != null)
        {
            m_oBattery.m_oCallBackBatteryFillingChange -= new ToolExt.SimpleCallBack(BatteryFillingChange);
        }
    }

	public override void SetObjectOnMap(ObjectOnMap oObjectOnMap)
	{
		base.SetObjectOnMap(oObjectOnMap);
		m_oBattery = m_oObjectOnMap.GetComponent<ObjectOnMapFuncEnergyBattery>();
		m_oGaugeBattery.SetBattery(m_oBattery);
		// Removing first avoids a second subscription when SetObjectOnMap is called again for the
		// same battery.
		m_oBattery.m_oCallBackBatteryFillingChange -= new ToolExt.SimpleCallBack(BatteryFillingChange);
		m_oBattery.m_oCallBackBatteryFillingChange += new ToolExt.SimpleCallBack(BatteryFillingChange);
		BatteryFillingChange();
	}

	private void BatteryFillingChange()
	{
		// The text is set when the battery is selected and again each time the battery reports
		// a change.
		m_oEnergyLevel.text = m_oBattery.GetEnergyText();
	}

	public override bool IsActiveObjectOnMap(ObjectOnMap oObjectOnMap)
	{
		// The base test must pass as well as the object carrying a battery component.
		return base.IsActiveObjectOnMap(oObjectOnMap) && oObjectOnMap.GetComponent<ObjectOnMapFuncEnergyBattery>() != null;
	}

    //variables
    private ObjectOnMapFuncEnergyBattery m_oBattery;
    public GaugeBattery m_oGaugeBattery;
    public TextMeshProUGUI m_oEnergyLevel;
}
