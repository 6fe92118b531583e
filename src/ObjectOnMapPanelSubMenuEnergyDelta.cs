/*
 * Shows an object's energy value and delta text, both read once in SetObjectOnMap. Nothing
 * subscribes to changes, so the labels keep those values until an object is set again.
 */
using TMPro;

public class ObjectOnMapPanelSubMenuEnergyDelta : ObjectOnMapPanelSubMenu
{
    public void OnEnable()
    {
    }

    public override void SetObjectOnMap(ObjectOnMap oObjectOnMap)
	{
		base.SetObjectOnMap(oObjectOnMap);
		m_oEnergyDelta = m_oObjectOnMap.GetComponent<ObjectOnMapFuncEnergyDelta>();
		m_oEnergyLevel.text = m_oEnergyDelta.GetEnergyText();
		m_oEnergyTitle.text = m_oEnergyDelta.GetDeltaText();
	}

    public override bool IsActiveObjectOnMap(ObjectOnMap oObjectOnMap)
	{
		return base.IsActiveObjectOnMap(oObjectOnMap) && oObjectOnMap.GetComponent<ObjectOnMapFuncEnergyDelta>() != null;
	}

    //variables
    private ObjectOnMapFuncEnergyDelta m_oEnergyDelta;
    public TextMeshProUGUI m_oEnergyLevel;
    public TextMeshProUGUI m_oEnergyTitle;
}
