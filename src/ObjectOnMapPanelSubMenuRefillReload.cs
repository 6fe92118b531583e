/*
 * Lets the player set automatic refill or reload for the selected object, with m_oRefillOrReload
 * choosing which mode a panel instance serves. In RELOAD mode the refill reference stays null, so
 * every method takes its reload branch and drives ObjectOnMapFuncReload with a plain on/off. In
 * REFILL mode it drives ObjectOnMapFuncRefill, which also has a below-percent setting. Each button
 * handler writes the setting, then RefreshSelection redraws the markers from the component's
 * state.
 */
using TMPro;
using UnityEngine;

public class ObjectOnMapPanelSubMenuRefillReload : ObjectOnMapPanelSubMenu
{
    public enum RefillOrReload
    {
        REFILL = 0,
        RELOAD = 1
    }

    public void OnEnable()
    {
    }

    public override void SetObjectOnMap(ObjectOnMap oObjectOnMap)
	{
		base.SetObjectOnMap(oObjectOnMap);
		// Leaving the refill reference null in RELOAD mode selects the reload branch everywhere,
		// even if the object also has a refill component.
		m_oObjectOnMapFuncRefill = m_oRefillOrReload == RefillOrReload.REFILL ? m_oObjectOnMap.GetComponent<ObjectOnMapFuncRefill>() : null;
		m_oObjectOnMapFuncReload = m_oObjectOnMap.GetComponent<ObjectOnMapFuncReload>();
		if (m_oObjectOnMapFuncRefill == null)
		{
			m_oTitle.text = ScriptLocalization.GUI_RELOAD;
		}
		else
		{
			// Only refill mode turns on the resource type list and gauge; reload mode leaves them
			// as they are.
			m_oRefillType.gameObject.SetActive(true);
			m_oRefillGauge.gameObject.SetActive(true);
			// A quantity of 1 with HIDE_QUANTITY shows just the resource type to be refilled.
			m_oRefillType.SetList(new CraftList(m_oObjectOnMapFuncRefill.m_oTypeReload, 1), false, CraftListGUI.DisplayType.HIDE_QUANTITY);
			m_oRefillGauge.SetRefill(m_oObjectOnMapFuncRefill);
			m_oTitle.text = ScriptLocalization.GUI_REFILL;
		}
		RefreshSelection();
	}

	public override bool IsActiveObjectOnMap(ObjectOnMap oObjectOnMap)
	{
		// The component found must match this panel's mode. An object with both components passes
		// one panel instance per mode.
		return base.IsActiveObjectOnMap(oObjectOnMap) && ((oObjectOnMap.GetComponent<ObjectOnMapFuncRefill>() != null && m_oRefillOrReload == RefillOrReload.REFILL) || (oObjectOnMap.GetComponent<ObjectOnMapFuncReload>() != null && m_oRefillOrReload == RefillOrReload.RELOAD));
	}

	private void OnSwitchOn()
	{
		if (m_oObjectOnMapFuncRefill == null)
		{
			m_oObjectOnMapFuncReload.SetActiveReload(true);
		}
		else
		{
			m_oObjectOnMapFuncRefill.SetActiveRefill(ObjectOnMapFuncRefill.RefillActive.ACTIVE);
		}
		RefreshSelection();
	}

	private void OnSwitchOff()
	{
		if (m_oObjectOnMapFuncRefill == null)
		{
			m_oObjectOnMapFuncReload.SetActiveReload(false);
		}
		else
		{
			m_oObjectOnMapFuncRefill.SetActiveRefill(ObjectOnMapFuncRefill.RefillActive.INACTIVE);
		}
		RefreshSelection();
	}

	private void OnPercentage()
	{
		// In reload mode this only redraws, as reload has no percentage setting.
		if (m_oObjectOnMapFuncRefill != null)
		{
			m_oObjectOnMapFuncRefill.SetActiveRefill(ObjectOnMapFuncRefill.RefillActive.BELOW_PERCENT);
		}
		RefreshSelection();
	}

	private void RefreshSelection()
	{
		if (m_oObjectOnMapFuncRefill == null)
		{
			m_oRefillOn.SetActive(m_oObjectOnMapFuncReload.IsReloadActive());
			m_oRefillOff.SetActive(!m_oObjectOnMapFuncReload.IsReloadActive());
		}
		else
		{
			// Each indicator matches one RefillActive value, so for ACTIVE, INACTIVE or
			// BELOW_PERCENT exactly one of the three is shown.
			m_oRefillOn.SetActive(m_oObjectOnMapFuncRefill.RefilldActiveType() == ObjectOnMapFuncRefill.RefillActive.ACTIVE);
			m_oRefillOff.SetActive(m_oObjectOnMapFuncRefill.RefilldActiveType() == ObjectOnMapFuncRefill.RefillActive.INACTIVE);
			m_oRefillPercentageOn.SetActive(m_oObjectOnMapFuncRefill.RefilldActiveType() == ObjectOnMapFuncRefill.RefillActive.BELOW_PERCENT);
			m_oRefillPercentage.text = "<" + Mathf.RoundToInt(40f) + "%";
		}
	}

    //variables
    public GameObject m_oRefillOn;

    public GameObject m_oRefillOff;

    public GameObject m_oRefillPercentageOn;

    public TextMeshProUGUI m_oRefillPercentage;

    private ObjectOnMapFuncRefill m_oObjectOnMapFuncRefill;

    private ObjectOnMapFuncReload m_oObjectOnMapFuncReload;

    public CraftListGUI m_oRefillType;

    public GaugeRefill m_oRefillGauge;

    public TextMeshProUGUI m_oTitle;

    public RefillOrReload m_oRefillOrReload;
}
