/*
 * Job task that turns inactive after failing to reach its target, and becomes active again on the
 * next pathfinding topology change.
 */
using UnityEngine;

public class TaskWatchNeeds : TaskWatchJob
{
	private bool m_bBlocked = false;

	public TaskWatchNeeds(Character oCharacter)
		: base(oCharacter)
	{	
	}

	public override void Reset ()
	{
		base.Reset();
		m_bBlocked = false;
		PathFindManager.m_oOnPathfindTopologieChange -= OnTopologieChange;
	}

	public override bool IsTaskActive()
    {
        return base.IsTaskActive() && !m_bBlocked;
    }

	public override void DefaultCantReach(Vector3 oTargetPosition)
    {
		m_bBlocked = true;
		// Removing before adding leaves a single subscription when the target is unreachable
		// several times.
		PathFindManager.m_oOnPathfindTopologieChange -= OnTopologieChange;
		PathFindManager.m_oOnPathfindTopologieChange += OnTopologieChange;

		base.DefaultCantReach(oTargetPosition);
    }

	private void OnTopologieChange ()
	{
		m_bBlocked = false;
	}

}
