/*
 * Mood parameters whose influence is a stored, saved value. MooDecrease moves that value down by a
 * fixed rate each update and clamps it between zero and its limit.
 */
using Newtonsoft.Json.Linq;
using UnityEngine;

public abstract class MoooDynamicInfluence : MoodParam
{
	public float m_fCurrentMoodInfluence = 0;

	public override float GetMoodInfluence()
	{
		return m_fCurrentMoodInfluence;
	}

	public override void AddData(JObject oData)
	{
		base.AddData(oData);
		// The key includes the runtime type name, so each subclass saves under its own key in the
		// shared JObject.
		oData["MoodInfluence" + GetType().ToString()] = m_fCurrentMoodInfluence;
	}

	public override void GetData(JObject oData)
	{
		base.GetData(oData);
		oData.GetDataVerif("MoodInfluence" + GetType().ToString(), ref m_fCurrentMoodInfluence);
	}
}

public abstract class MooDecrease : MoooDynamicInfluence
{
	public float m_fDecreaseSpeedPerSecond;
	public float m_fMoodInfluenceMax = 1f;

	public MooDecrease(float fDecreaseSpeedPerSecond)
	{
		m_fDecreaseSpeedPerSecond = fDecreaseSpeedPerSecond;
	}

	/// <summary>
	/// Subtracts speed times delta, then clamps between 0 and m_fMoodInfluenceMax, whichever side
	/// of zero that limit is on. Example: with max 1, speed 0.1 and influence 1, influence is 0.5
	/// after 5 seconds and stays at 0 from 10 seconds on.
	/// </summary>
	public override void UpdateMood(float fDeltatime, Character oCharacter)
	{
		m_fCurrentMoodInfluence -= fDeltatime * m_fDecreaseSpeedPerSecond;
        if (m_fMoodInfluenceMax > 0)
        {
            m_fCurrentMoodInfluence = Mathf.Clamp(m_fCurrentMoodInfluence, 0, m_fMoodInfluenceMax);
        }
        else
        {
            m_fCurrentMoodInfluence = Mathf.Clamp(m_fCurrentMoodInfluence, m_fMoodInfluenceMax, 0);
		}
	}

	public override string GetMoodInfluenceTitle()
	{
		return GetMoodTextWhenHappening();
	}

	public override string GetMoodUnit()
	{
		return string.Empty;
	}

	public abstract string GetMoodTextWhenHappening();
}
