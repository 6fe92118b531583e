/*
 * After the base reward runs, it raises the rewarded monster's strength by m_fStrengthAddReward.
 */
using UnityEngine;

public class GameEventColonelSkeletonEasy : GameEventSendMonster
{
	public float m_fStrengthAddReward;

	public override void GiveReward(Monster oMonster)
	{
		base.GiveReward(oMonster);
		oMonster.m_oCharacterCarac.m_oStrength.AddValue(m_fStrengthAddReward);
	}
}
