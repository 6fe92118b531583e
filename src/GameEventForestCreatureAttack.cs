/*
 * Orders forest creatures of one type onto an attack search, raises an alert and a sound, and
 * drops fast-forward speed back to normal. The event ends within Happen itself.
 */
using AdvancedInspector;
using System;
using UnityEngine;

public class GameEventForestCreatureAttack : GameEvent
{
	public CharacterType m_eCharacterType;

	public int m_iNbForestCreature = 1;

	[Inspect]
	[AdvancedInspector.Enum(true)]
	public AttackerAI.Behave m_eForestCreaturBehave = AttackerAI.Behave.ATTACKING_CONTROLLED_MONSTER;

	public SoundName m_oSoundName = SoundName.USER_ALERT_ATTACK;

	public LocalizeEnum eTitle;

	public LocalizeEnum eMoreInfo;

	public override void Happen()
	{
		base.Happen();
		int iNbLeftToSend = m_iNbForestCreature;
		// The count check covers creatures of every type. With 5 creatures, 2 of them matching,
		// and m_iNbForestCreature at 3, only 2 are sent, yet the alerts still fire. When there are
		// fewer creatures than the count, nothing is sent or announced.
		if (ForestCreature.m_sForestCreatureList.Count >= m_iNbForestCreature)
		{
			foreach (ForestCreature sForestCreature in ForestCreature.m_sForestCreatureList)
			{
				if (sForestCreature.m_eCharacterType == m_eCharacterType)
				{
					(sForestCreature.m_oCharaterAI as AttackerAI).m_eBehave = m_eForestCreaturBehave;
					sForestCreature.m_oCharaterAI.m_oTaskPool.StartOrder(typeof(TaskMissionAttackingSearch), new ActionInfo(sForestCreature));
					iNbLeftToSend--;
					if (iNbLeftToSend <= 0)
					{
						break;
					}
				}
			}
			Singleton<GameUserAlert>.m_sInstance.AlertAttack(eTitle, eMoreInfo);
			Singleton<AlertTextManager>.m_sInstance.AddAlertText(ScriptLocalization.ALERT_TEXT_ATTACK, AlertTextManager.AlertTextType.ALERT);
			SoundManager.m_sSoundManager.PlayGameSound(m_oSoundName, MapBuilderInteraction.m_sMapEditorInteraction.m_oPlayerCamera.transform.position);
			// Only speeds above 1 are reset; slower speeds are left as they are.
			if (UnityEngine.Time.timeScale > 1f)
			{
				UnityEngine.Time.timeScale = 1f;
			}
		}
		EndEvent();
	}
}
