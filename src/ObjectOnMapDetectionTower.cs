/*
 * A buildable tower that works through a circular zone trigger once construction finishes.
 * Entering characters that are virgin victims are reported when m_bdetectvirgin is set. Every grid
 * cell in the zone is registered as a fog-of-war watcher. m_bFogRemoved makes adding and removing
 * those watchers happen once each. Zone updates remove the watchers before the zone changes and
 * re-add them afterward, and disabling the tower removes them.
 */
using UnityEngine;

public class ObjectOnMapDetectionTower : ObjectOnMapBuildGround
{
	public bool m_bdetectvirgin;

	private ObjectOnMapFuncCircularZoneTrigger m_oObjectOnMapFuncCircularZoneTrigger = null;
	
	public bool m_bFogRemoved = false;
		
	public override void OnEnable()
	{		
		base.OnEnable();
		
		m_oObjectOnMapFuncCircularZoneTrigger = GetComponent<ObjectOnMapFuncCircularZoneTrigger>();

		// Cleared on enable so that AddVisibility registers the cells again after the next build.
		m_bFogRemoved = false;
	}

	public override void OnDisable()
	{
		base.OnDisable();

		m_oObjectOnMapFuncCircularZoneTrigger.m_oCharacterEnterZone -= EnterZone;
		m_oObjectOnMapFuncCircularZoneTrigger.m_oCharacterLeaveZone -= LeaveZone;

		// Removes the watchers while the cell list still describes the cells they were added to.
		RemoveVisibility();

		if(m_oObjectOnMapFuncCircularZoneTrigger != null)
		{
			m_oObjectOnMapFuncCircularZoneTrigger.m_oBeforeUpdateZone -= RemoveVisibility;
			m_oObjectOnMapFuncCircularZoneTrigger.m_oAfterUpdateZone -= AddVisibility;
		}
		
	}

	public override void OnBuildFinished()
	{
		base.OnBuildFinished();

		m_oObjectOnMapFuncCircularZoneTrigger.m_oCharacterEnterZone += EnterZone;
		m_oObjectOnMapFuncCircularZoneTrigger.m_oCharacterLeaveZone += LeaveZone;

		// Before a zone update the watchers leave the old cells; after it they are added to the
		// new ones, so cells outside the new zone lose theirs.
		m_oObjectOnMapFuncCircularZoneTrigger.m_oBeforeUpdateZone += RemoveVisibility;
		m_oObjectOnMapFuncCircularZoneTrigger.m_oAfterUpdateZone += AddVisibility;
		AddVisibility();
	}


	// -----------------------------------------
	// SET FOG LEVEL
	// -----------------------------------------
	private void AddVisibility()
	{
		if(!m_bFogRemoved)
		{
			foreach(IntVector2 temp in m_oObjectOnMapFuncCircularZoneTrigger.GetGridCellTriggerList())
			{				
				GridMap.m_sGridMap.AddWatcherFogOfWar(temp.x,temp.y);				
			}
			m_bFogRemoved = true;
		}
	}

	private void RemoveVisibility()
	{
		// Does nothing when no watchers were added, or when the grid singleton no longer exists.
		if(m_bFogRemoved && GridMap.m_sGridMap != null)
		{
			foreach(IntVector2 temp in m_oObjectOnMapFuncCircularZoneTrigger.GetGridCellTriggerList())
			{				
				GridMap.m_sGridMap.RemoveWatcherFogOfWar(temp.x,temp.y);				
			}	
			m_bFogRemoved = false;
		}
	}
	

	// -------------------------------------------
	// TRIGGER
	// -------------------------------------------
	public void EnterZone (Character oCharacter, int iX, int iy)
	{
		// The cast is valid because IsVirgin only passes characters that are Victim.
		if(IsVirgin(oCharacter) && m_bdetectvirgin)
		{
            ((Victim)oCharacter).VirginDetected();
		}
	}

	
	public void LeaveZone(Character oCharacter, int iX, int iy)
	{
		
	}

	private bool IsVirgin(Character oCharacter)
	{
		return oCharacter is Victim && (oCharacter as Victim).m_oVictimCarac.m_bVirgin;
	}
	

	public override void AfterAllObjectOnMapLoad()
	{
		base.AfterAllObjectOnMapLoad ();
	
	}
}
