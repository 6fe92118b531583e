/*
 * Singleton holding one shared overlay box per kind. Every target of a kind reuses and repositions
 * the same box.
 */
using UnityEngine;

public class OverlayManager : Singleton<OverlayManager>
{
	public OverlayBoxSimpleText m_oOverlayBoxSimpleText;
	public OverlayBoxShop m_oOverlayBoxShop;
	public OverlayBoxActionItem m_oOverlayBoxActionItem;
	public OverlayBoxEquipement m_oOverlayBoxEquipement;
	
}
