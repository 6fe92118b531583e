/*
 * Shows the energy passing through a wire and rewrites the text each time the wire reports a
 * change. SetObjectOnMap subscribes the handler and draws once, and OnDisable unsubscribes.
 */
using TMPro;

public class ObjectOnMapPanelSubMenuEnergyWire : ObjectOnMapPanelSubMenu
{
    public void OnEnable()
    {
    }

    public override void OnDisable()
    {
        base.OnDisable();
        // Guards against a panel that is disabled before any wire was set.
        if (m_oEnergyWire != null)
        {
            m_oEnergyWire.m_oElectricityPassingThrouhChangeCallback -= new ToolExt.SimpleCallBack(OnEnergyPassingThroughChange);
        }
    }

    public override void SetObjectOnMap(ObjectOnMap oObjectOnMap)
	{
		base.SetObjectOnMap(oObjectOnMap);
		m_oEnergyWire = m_oObjectOnMap.GetComponent<ObjectOnMapFuncEnergyWire>();
		// Remove-then-add keeps one handler on the wire if SetObjectOnMap is called again.
		m_oEnergyWire.m_oElectricityPassingThrouhChangeCallback -= new ToolExt.SimpleCallBack(OnEnergyPassingThroughChange);
		m_oEnergyWire.m_oElectricityPassingThrouhChangeCallback += new ToolExt.SimpleCallBack(OnEnergyPassingThroughChange);
		// Draws now rather than waiting for the wire's next reported change.
		OnEnergyPassingThroughChange();
	}

	private void OnEnergyPassingThroughChange()
	{
		m_oEnergyLevel.text = m_oEnergyWire.GetEnergyText();
	}

	public override bool IsActiveObjectOnMap(ObjectOnMap oObjectOnMap)
	{
		return base.IsActiveObjectOnMap(oObjectOnMap) && oObjectOnMap.GetComponent<ObjectOnMapFuncEnergyWire>() != null;
	}

    //variables
    private ObjectOnMapFuncEnergyWire m_oEnergyWire;
    public TextMeshProUGUI m_oEnergyLevel;
}
