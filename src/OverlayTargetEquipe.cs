/*
 * Hover target on an equipment slot. After the shared equipment box is activated, it fills the box
 * with the slot's empty text or with the attached object.
 */
using UnityEngine;

public class OverlayTargetEquipe : OverlayTarget
{
	public override OverlayBox GetOverLayBox()
	{
		if (Singleton<OverlayManager>.m_sInstance!=null)
		{
			return Singleton<OverlayManager>.m_sInstance.m_oOverlayBoxEquipement;
		}
		
		return null;
	}

	public override void RefreshDataBeforeActivate()
	{
		
	}
	
	public override void RefreshDataAfterActivate()
	{
		// Reads the EquipementGUIItem on the same object, which must be present.
		EquipementGUIItem oItemEquipement = GetComponent<EquipementGUIItem>();

		if (oItemEquipement.IsEmpty())
		{
			Singleton<OverlayManager>.m_sInstance.m_oOverlayBoxEquipement.SetEmptySlot(oItemEquipement.GetSlotTypeName());
		}
		else
		{
			Singleton<OverlayManager>.m_sInstance.m_oOverlayBoxEquipement.SetObjectOnMap(oItemEquipement.GetSlotEquipement().GetObjectOnMapAttach());
		}

	}
	
}
