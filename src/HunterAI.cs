/*
 * AI for hunters that adds order, group-following and grab tasks, and sets the flag for attacking
 * forest creatures on every enable.
 */
using UnityEngine;

public class HunterAI : AttackerAI
{
	private const float F_DELTA_MNI_BETWWEN_ATTACK = 0.3f;

	private float		m_fLastAttackTime = 0;

	public override void InitTask()
	{
		base.InitTask();

		Error.Assert(m_oCharacter is Hunter);

		m_oTaskPool.AddTask(new TaskOrderGoTo(m_oCharacter));
		m_oTaskPool.AddTask(new TaskOrderGoToAndStay(m_oCharacter));
		m_oTaskPool.AddTask(new TaskFollowGroup(m_oCharacter, 1));
		m_oTaskPool.AddTask(new TaskOnEventBeGrabbed(m_oCharacter));
	}

	public override void OnEnable()
	{
		base.OnEnable();

		// A bitwise OR adds this behaviour while keeping any flags the base enable already set.
		m_eBehave |= Behave.ATTACKING_FOREST_CREATURE;
	}

	protected override void UpdatePowerList()
	{
	}
}
