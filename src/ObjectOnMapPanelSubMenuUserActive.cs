/*
 * Provides an on/off toggle for a finished building's user-active setting. SetObjectOnMap reads
 * the current state and applies it through OnSwitchOn or OnSwitchOff, which set the component, the
 * background colour and the markers together. When the selected building finishes construction,
 * the build-finished event makes the panel ask its parent to refresh.
 */
using UnityEngine;
using UnityEngine.UI;

public class ObjectOnMapPanelSubMenuUserActive : ObjectOnMapPanelSubMenu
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
		return oObjectOnMap.GetComponent<ObjectOnMapFuncActiveUser>() != null && oObjectOnMap is ObjectOnMapBuild && (oObjectOnMap as ObjectOnMapBuild).IsBuildFinish();
	}

	public override void SetObjectOnMap(ObjectOnMap oObjectOnMap)
	{
		base.SetObjectOnMap(oObjectOnMap);
		m_oObjectOnMapFuncActiveUser = oObjectOnMap.GetComponent<ObjectOnMapFuncActiveUser>();
		if (m_oObjectOnMapFuncActiveUser.IsUserActive())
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
		// Writes the flag unconditionally, so the call from SetObjectOnMap re-applies the value it
		// just read.
		m_oObjectOnMapFuncActiveUser.SetUserSetActive(true);
		m_oBackGround.color = m_oColorBackOn;
		m_oOn.SetActive(true);
		m_oOff.SetActive(false);
	}

	private void OnSwitchOff()
	{
		m_oObjectOnMapFuncActiveUser.SetUserSetActive(false);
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

    private ObjectOnMapFuncActiveUser m_oObjectOnMapFuncActiveUser;

    public GameObject m_oOn;

    public GameObject m_oOff;
}
