/*
 * Builds the task pool for forest creatures: orders, an attack search, grab handling and feeding.
 * It then adds either wandering bound to the nest or free wandering, and finally group following.
 */
using UnityEngine;

public class ForestCreatureAI : AttackerAI
{
	public bool		m_bWanderingAroundNest = true;

	public override void InitTask()
	{
		base.InitTask();

		Error.Assert(m_oCharacter is ForestCreature);

		m_oTaskPool.AddTask(new TaskOrderGoTo(m_oCharacter));
		m_oTaskPool.AddTask(new TaskOrderGoToAndStay(m_oCharacter));
		m_oTaskPool.AddTask(new TaskMissionAttackingSearch(m_oCharacter));
		m_oTaskPool.AddTask(new TaskOnEventBeGrabbed(m_oCharacter));

		TaskWatchFeedFindFood		oTaskWatchFeed = new TaskWatchFeedFindFood(m_oCharacter);
		// Marks the feeding task as high priority.
		oTaskWatchFeed.m_bUserIsHighPriority = true;

		m_oTaskPool.AddTask(oTaskWatchFeed);

		// Both wandering tasks take the nest spread cell count, read through a cast that the
		// assert above guards.
		if (m_bWanderingAroundNest)
			m_oTaskPool.AddTask(new TaskWanderingNearForestNest(m_oCharacter, ((m_oCharacter as ForestCreature).m_iNestSpreadGridCell)));
		else
			m_oTaskPool.AddTask(new TaskWandering(m_oCharacter, ((m_oCharacter as ForestCreature).m_iNestSpreadGridCell)));

		m_oTaskPool.AddTask(new TaskFollowGroup(m_oCharacter, 1));
	}

	protected override void UpdatePowerList()
	{
	}
}
