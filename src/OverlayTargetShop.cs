/*
 * Hover target on a build button that shows the shared shop box for the button's object type.
 */
using UnityEngine;

public class OverlayTargetShop : OverlayTarget
{
	public override OverlayBox GetOverLayBox()
	{
		if (Singleton<OverlayManager>.m_sInstance!=null)
		{
			return Singleton<OverlayManager>.m_sInstance.m_oOverlayBoxShop;
		}
		
		return null;
	}

	public override void RefreshDataBeforeActivate()
	{

	}
	
	public override void RefreshDataAfterActivate()
	{
		// Takes the next free game object of the button's type from ObjectOnMapManager and shows
		// that object's data.
		ObjectOnMap oObjectOnMap =  ObjectOnMapManager.m_sObjectOnMapManager.AccessNextFreeGameObject((int)GetComponent<ButtonBuild>().m_eObjectOnMapType).GetComponent<ObjectOnMap>();
		Singleton<OverlayManager>.m_sInstance.m_oOverlayBoxShop.SetObjectOnMap(oObjectOnMap);
	}
}
