/*
 * Provides an on/off toggle for a finished building's energy switch. SetObjectOnMap mirrors the
 * switch's current state onto the background colour and the on/off markers. The static
 * build-finished subscription asks the parent to refresh when the selected building completes,
 * since this panel applies only to finished buildings.
 */
using UnityEngine;
using UnityEngine.UI;

public class ObjectOnMapPanelSubMenuEnergySwitch : ObjectOnMapPanelSubMenu
{
    public void OnEnable()
    {
        ObjectOnMapBuild.m_oCallbackOnBuildFinished += new ObjectOnMapBuild.CallbackOnBuildFinished(OnObjectOnMapBuild);
    }

	public override void OnDisable()
	{
		base.OnDisable();
		ObjectOnMapBuild.m_oCallbackOnBuildFinished -= new ObjectOnMapBuild.CallbackOnBuildFinished(OnObjectOnMapBuild);
	}

	public override bool IsActiveObjectOnMap(ObjectOnMap oObjectOnMap)
	{
		// The type test runs before the cast, so the cast is never null when IsBuildFinish is
		// reached.
		return oObjectOnMap.GetComponent<ObjectOnMapFuncEnergySwitch>() != null && oObjectOnMap is ObjectOnMapBuild && (oObjectOnMap as ObjectOnMapBuild).IsBuildFinish();
	}

	public override void SetObjectOnMap(ObjectOnMap oObjectOnMap)
	{
		base.SetObjectOnMap(oObjectOnMap);
		m_oObjectOnMapFuncEnergySwitch = oObjectOnMap.GetComponent<ObjectOnMapFuncEnergySwitch>();
		if (m_oObjectOnMapFuncEnergySwitch.IsOn())
		{
			OnSwitchOn();
		}
		else
		{
			OnSwitchOff();
		}
	}

	private void OnSwitchOn()
	{
		// Switch() is called only when the state differs. On an already-on switch this method just
		// updates the visuals, which is what lets SetObjectOnMap reuse it.
		if (!m_oObjectOnMapFuncEnergySwitch.IsOn())
		{
			m_oObjectOnMapFuncEnergySwitch.Switch();
		}
		m_oBackGround.color = m_oColorBackOn;
		m_oOn.SetActive(true);
		m_oOff.SetActive(false);
	}

	private void OnSwitchOff()
	{
		if (m_oObjectOnMapFuncEnergySwitch.IsOn())
		{
			m_oObjectOnMapFuncEnergySwitch.Switch();
		}
		m_oBackGround.color = m_oColorBackOff;
		m_oOn.SetActive(false);
		m_oOff.SetActive(true);
	}

	public void OnObjectOnMapBuild(ObjectOnMapBuild oBuild)
	{
		// Other buildings finishing are ignored; the reference comparison picks out the one shown.
		if (oBuild == m_oObjectOnMap && m_oCallBackNeedRefreshParent != null)
		{
			m_oCallBackNeedRefreshParent();
		}
	}

    //variables
    public Image m_oBackGround;

    public Color m_oColorBackOn;

    public Color m_oColorBackOff;

    private ObjectOnMapFuncEnergySwitch m_oObjectOnMapFuncEnergySwitch;

    public GameObject m_oOn;

    public GameObject m_oOff;
}
