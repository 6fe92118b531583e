/*
 * Random spoken lines grouped by sentence type. Every instance joins a shared static list on Awake
 * and leaves it on destroy. SaySomethingRandom rolls once against the probability. On success,
 * each registered instance of the requested type shows one random line from its list on the given
 * character, after a random delay and at low priority.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RandomTalk : Talk
{
	public LocalizeManager.TextId[] m_eTextIdList;
	public static ArrayList m_oRandomTalkArray = new ArrayList();
	public RandomSentence m_eSentenceType;

	private const float F_RANDOM_TALK_PRIORITY = 1f;
	void Awake()
	{
		Error.Assert(m_eSentenceType != RandomSentence.NOT_SET);
		m_oRandomTalkArray.Add(this);
	}

	private void OnDestroy()
	{
		m_oRandomTalkArray.Remove(this);
	}
	public static void SaySomethingRandom(RandomSentence eSentenceType, GameObject CharacterTalking, float RandomStartTimeMin, float RandomStartTimeMax, float fDisplayProbability)
	{
		//Rolling a dice
		if (UnityEngine.Random.value < fDisplayProbability)
		{
			//Displaying for all random text with the correct sentence id
			foreach (RandomTalk oRandomTalk in m_oRandomTalkArray)
			{
				// Each matching instance starts its own coroutine. At equal priority, Talk
				// displays only the one that starts first while the character is speaking.
				if (oRandomTalk.m_eSentenceType == eSentenceType)
				{
					// The integer Range excludes its upper bound, giving an index from 0 to Length
					// - 1.
					int iRandomIndex = UnityEngine.Random.Range(0, oRandomTalk.m_eTextIdList.Length);
					oRandomTalk.StartCoroutine(oRandomTalk.DisplayTextOnVictim(UnityEngine.Random.Range(RandomStartTimeMin, RandomStartTimeMax), CharacterTalking, oRandomTalk.m_eTextIdList[iRandomIndex], F_RANDOM_TALK_PRIORITY));
				}
			}
		}
	}
}
