/*
 * Worker monster that raises its hiding value by its hiding factor and puts on the lamp costume
 * when it hides. Unhiding undoes both, so a Hide/UnHide pair restores the earlier hiding value.
 */
using UnityEngine;

public class Zombie : MonsterWorker
{
	public int m_iHideHatSpriteID;
	
	public Zombie()
	{
	}
	
	public override void Hide()
	{
		base.Hide();
		
		m_oCharacterVital.m_fHiding += m_oMonsterCarac.m_fHidingFactor;
		
		CostumeManager.m_sCostumeManager.SetCostume(this, CostumeManager.CostumeType.HIDE_LAMP, CostumePart.COSTUME_ALL);
	}
	
	public override void UnHide()
	{
		base.UnHide();
		
		m_oCharacterVital.m_fHiding -= m_oMonsterCarac.m_fHidingFactor;
		
		// Costume removal is skipped when no costume manager exists.
		if (CostumeManager.m_sCostumeManager != null)
		{
			CostumeManager.m_sCostumeManager.RemoveCostume(this);
		}
	}
}
