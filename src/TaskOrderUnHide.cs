/*
 * One-shot order that makes a monster come out of hiding: StartTask calls UnHide on the character
 * cast to Monster and stops at once, and IsTaskStoped always reports true.
 */
using UnityEngine;
using Newtonsoft.Json.Linq;

public class TaskOrderUnHide : TaskOrder
{
	enum HideState
	{
		HIDE,
	}
	

	Monster m_oMonster;

	FollowPathMove m_oFollowPathMove;

	public TaskOrderUnHide( Character oCharacter) :
	base( oCharacter)
	{
		m_oFollowPathMove = oCharacter.m_oCharacterMove;
		m_oMonster = oCharacter as Monster;
	}

	public override string GetTaskTitle()
	{
		return ScriptLocalization.MONSTER_UNHIDE;
	}

	public override void StartTask()
	{
		
		base.StartTask();
		
		m_oMonster.UnHide();

		StopTask();
	}
	
	public override bool IsTaskStoped()
	{
		return true;
	}
	
	public override void OnTaskInterrupt()
	{
		base.OnTaskInterrupt();
	}


}
