/*
 * Base mood parameter: subclasses supply the influence, and this class builds a colored display
 * line from the influence, unit and title.
 */
using System;
using Newtonsoft.Json.Linq;
using UnityEngine;

[Serializable]
public abstract class MoodParam : ISaveLoad
{
	public abstract float GetMoodInfluence();

	public virtual void UpdateMood(float fDeltatime, Character oCharacter)
	{
	}

	public virtual void GetData(JObject oData)
	{
	}

	public virtual void AddData(JObject oData)
	{
	}

	public virtual string GetMoodInfluenceText()
	{
		float fMoodInfluence = GetMoodInfluence();
		// A zero influence gives an empty string, so the line is left out of the list.
		if (fMoodInfluence != 0)
			return string.Format("{0} {1}\n", GetMoodInfluenceValueText(), GetMoodInfluenceTitle());
		else
			return string.Empty;
	}

	protected string GetMoodInfluenceValueText()
	{
		float fMoodInfluence = GetMoodInfluence();
		// FloorToInt rounds down: -2.5 shows as -3 in red and 1.7 as +1 in green. The value text
		// ends with a newline, so the title lands on the next line.
		if (fMoodInfluence < 0)
		{
			return string.Format("<color=#AE0000FF> {0} {1}</color>\n",  GetMoodUnit(), Mathf.FloorToInt(fMoodInfluence).ToString());
		}
		else
		{
			return string.Format("<color=#065B00FF> {0} +{1}</color>\n", GetMoodUnit(), Mathf.FloorToInt(fMoodInfluence).ToString());
		}

	}

	public virtual string GetMoodInfluenceTitle()
	{
		return GetType().ToString();
	}

	public virtual string GetMoodUnit()
	{
		return string.Empty;
	}
}
