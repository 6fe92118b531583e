/*
 * Hover target for action buttons. It fills the shared action box with its button's info before
 * the box is shown.
 */
using UnityEngine;

public class OverlayTargetActionItem : OverlayTarget
{
	public ActionIconButton m_oActionIconButton;

	public override OverlayBox GetOverLayBox()
	{
		// Returns null when no manager instance exists.
		if (Singleton<OverlayManager>.m_sInstance!=null)
		{
			return Singleton<OverlayManager>.m_sInstance.m_oOverlayBoxActionItem;
		}
		
		return null;
	}

	public override void RefreshDataBeforeActivate()
	{
		Singleton<OverlayManager>.m_sInstance.m_oOverlayBoxActionItem.SetActionItem(m_oActionIconButton);
	}
	
	public override void RefreshDataAfterActivate()
	{
		
	}
	
}
