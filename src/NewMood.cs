/*
 * Base for event-driven moods run by CharacterMoodManager. Each mood has a start event, a set of
 * stop events and an active flag. Subclasses decide how starting, stopping, updating and influence
 * work. GetText formats the current influence as a coloured, signed line followed by the current
 * title, and the active flag is saved and loaded here for every subclass.
 */
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using UnityEngine;

public abstract class NewMood : ISaveLoad
{
    public static EnumComparer<MoodEventType> m_oComparerMoodEventType = new EnumComparer<MoodEventType>();

    public MoodEventType m_oMoodEventStart;

    public bool m_bActive;

    public HashSet<MoodEventType> m_oMoodEventStop = new HashSet<MoodEventType>(m_oComparerMoodEventType);

    /// <summary>
    /// Does nothing by default; time-driven subclasses override it.
    /// </summary>
    public virtual void UpdateMood(float fDeltatime, Character oCharacter)
    {
    }

    public abstract void EventStart();

    public abstract void Stop();

    public abstract float GetMoodInfluence();

    public string GetText(LocalizeEnum oUnit)
    {
        float fInfluence = GetMoodInfluence();
        // Zero influence gives an empty string. For example, -3.4 floors to -4 and prints as -4 in
        // red, while 2.7 floors to 2 and prints as +2 in green.
        if (fInfluence != 0f)
        {
            if (fInfluence < 0f)
            {
                return string.Format("<size=130%><color=#AE0000FF>{0}</color> <size=100%>{1}\n", Mathf.FloorToInt(fInfluence).ToString("+#;-#;0"), GetCurrentTitle());
            }
            return string.Format("<size=130%><color=#065B00FF>{0}</color> <size=100%>{1}\n", Mathf.FloorToInt(fInfluence).ToString("+#;-#;0"), GetCurrentTitle());
        }
        return string.Empty;
    }

    public virtual void GetData(JObject oData)
    {
        oData.GetDataVerif<bool>("m_bActive", ref m_bActive);
    }

    public virtual void AddData(JObject oData)
    {
        oData["m_bActive"] = JToken.FromObject(m_bActive);
    }

    public abstract string GetCurrentTitle();
}
