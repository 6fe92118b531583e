/*
 * Mood parameter with a fixed influence level that updates never change.
 */
using UnityEngine;

public class MoodParamSimple : MoodParam
{
	public float m_oMoodInfluenceLevel = 0;

	public override float GetMoodInfluence()
	{
		return m_oMoodInfluenceLevel;
	}

	public override void UpdateMood(float fDeltatime, Character oCharacter)
	{
	}
}
