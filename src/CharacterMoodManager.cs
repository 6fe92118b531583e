/*
 * Holds one mood per mood event type, built from the mood database, and sums their influences into
 * m_fMood. InitList must run first. It rebuilds the dictionary, using a stepped timed mood for
 * rows with several effects and a stackable mood for rows with one. OnEvent starts the mood keyed
 * by the event and then stops every mood that lists the event as a stop trigger. UpdateMood
 * advances active moods and recomputes the total. GetText lists gains before losses, and
 * AddData/GetData save and restore each mood under its start event's name.
 */
using System.Collections.Generic;
using System.Text;
using Newtonsoft.Json.Linq;
using UnityEngine;

public class CharacterMoodManager : ISaveLoad
{
    /// <summary>
    /// Shared comparer for MoodEventType keys, used by the dictionary and by every stop set built
    /// here.
    /// </summary>
    public static EnumComparer<MoodEventType> m_oComparerMoodEventType = new EnumComparer<MoodEventType>();

    public float m_fMood;

    public LocalizeEnum m_eUnit;

    /// <summary>
    /// Keyed by the event that starts each mood; InitList adds one entry per database row.
    /// </summary>
    private Dictionary<MoodEventType, NewMood> m_oNewMoodList = new Dictionary<MoodEventType, NewMood>(m_oComparerMoodEventType);

    public CharacterMoodManager()
    {
    }

    public void InitList(LocalizeEnum oUnit)
    {
        // Clearing first lets InitList run again without Dictionary.Add throwing on duplicate
        // keys.
        m_oNewMoodList.Clear();
        m_fMood = 0f;
        m_eUnit = oUnit;
        foreach (KeyValuePair<MoodEventType, MoodDataBaseRow> row in MoodDataBaseBase.Instance.Rows)
        {
            // Rows with several effects become stepped moods; index j across the effect, duration
            // and description lists forms one step.
            if (row.Value._MoodEffect.Count > 1)
            {
                Error.Assert(row.Value._MoodEffect.Count == row.Value._DurationDay.Count && row.Value._MoodEffect.Count == row.Value._Description.Count);
                // Stepped moods do not stack, so the row's stack count must be zero.
                Error.Assert(row.Value._Stack == 0);

                List<NewMoodTimeStep.MoodStep> oMoodDecreaseStep = new List<NewMoodTimeStep.MoodStep>();

                // i holds the step count; j walks steps 0 to i-1 in database order, which is the
                // order the mood moves through them.
                for (int i = row.Value._MoodEffect.Count, j = 0; j < i; j++)
                {
                    NewMoodTimeStep.MoodStep oMoodStep = new NewMoodTimeStep.MoodStep(row.Value._DurationDay[j], row.Value._MoodEffect[j], row.Value._Description[j]);
                    oMoodDecreaseStep.Add(oMoodStep);
                }
                NewMoodTimeStep oNewMood = new NewMoodTimeStep(oMoodDecreaseStep);
                oNewMood.m_oMoodEventStart = row.Key;
                oNewMood.m_oMoodEventStop = new HashSet<MoodEventType>(row.Value._MoodEventStop, m_oComparerMoodEventType);
                m_oNewMoodList.Add(row.Key, oNewMood);
            }
            else
            {
                // Single-effect rows become stack moods and read element 0 of each list.
                Error.Assert(row.Value._MoodEffect.Count == 1 && row.Value._DurationDay.Count == 1 && row.Value._Description.Count == 1);

                NewMoodStack oNewMoodStack = new NewMoodStack();
                oNewMoodStack.m_oMoodEventStart = row.Key;
                oNewMoodStack.m_oMoodEventStop = new HashSet<MoodEventType>(row.Value._MoodEventStop, m_oComparerMoodEventType);
                oNewMoodStack.m_iMaxStack = row.Value._Stack;
                oNewMoodStack.m_fStackMultiplier = row.Value._StackMultiplier;
                oNewMoodStack.m_fEventMoodInfluence = row.Value._MoodEffect[0];
                oNewMoodStack.m_fDurationInDay = row.Value._DurationDay[0];
                oNewMoodStack.m_otitle = row.Value._Description[0];
                m_oNewMoodList.Add(row.Key, oNewMoodStack);
            }
        }
    }

    public void UpdateMood(float fDeltatime, Character oCharacter)
    {
        // Active moods advance first so the sum below uses this frame's values.
        foreach (NewMood oNewMood in m_oNewMoodList.Values)
        {
            if (oNewMood.m_bActive)
            {
                oNewMood.UpdateMood(fDeltatime, oCharacter);
            }
        }
        // Rebuilt from zero each time; moods that went inactive during the update above no longer
        // count.
        m_fMood = 0f;
        foreach (NewMood oNewMood2 in m_oNewMoodList.Values)
        {
            if (oNewMood2.m_bActive)
            {
                m_fMood += oNewMood2.GetMoodInfluence();
            }
        }
    }

    public void OnEvent(MoodEventType oEvent)
    {
        NewMood value;
        // An event with no mood of its own can still stop other moods in the loop below.
        if (m_oNewMoodList.TryGetValue(oEvent, out value))
        {
            value.EventStart();
        }

        // Stops run after the start, so a mood whose stop set holds its own start event is started
        // and then stopped at once.
        foreach (var p_oNewMood in m_oNewMoodList.Values)
        {
            if (p_oNewMood.m_oMoodEventStop.Contains(oEvent))
            {
                p_oNewMood.Stop();
            }
        }
    }

    /// <summary>
    /// Stops only the mood keyed by this event and ignores every stop set.
    /// </summary>
    public void ForceStopEvent(MoodEventType oEvent)
    {
        NewMood value;
        if (m_oNewMoodList.TryGetValue(oEvent, out value))
        {
            value.Stop();
        }
    }

    public string GetText()
    {
        StringBuilder stringBuilder = new StringBuilder();
        // Two passes put positive influences first and negative ones after; moods at exactly zero
        // are not listed.
        foreach (NewMood oNewMood in m_oNewMoodList.Values)
        {
            if (oNewMood.m_bActive && oNewMood.GetMoodInfluence() > 0f)
            {
                stringBuilder.Append(oNewMood.GetText(m_eUnit));
            }
        }
        foreach (NewMood oNewMood2 in m_oNewMoodList.Values)
        {
            if (oNewMood2.m_bActive && oNewMood2.GetMoodInfluence() < 0f)
            {
                stringBuilder.Append(oNewMood2.GetText(m_eUnit));
            }
        }
        return stringBuilder.ToString();
    }

    public virtual void AddData(JObject oData)
    {
        JArray jArray = new JArray();
        // Each entry stores the mood's start event as a string, then the mood's own fields through
        // its AddData.
        oData.Add("ArrayMood", jArray);
        foreach (NewMood oNewMood in m_oNewMoodList.Values)
        {
            JObject jObject = new JObject();
            jObject["MoodEventType"] = oNewMood.m_oMoodEventStart.ToString();
            oNewMood.AddData(jObject);
            jArray.Add(jObject);
        }
    }

    public virtual void GetData(JObject oData)
    {
        JToken value;
        // Without a saved array, every mood keeps the state InitList gave it.
        if (!oData.TryGetValue("ArrayMood", out value))
        {
            return;
        }
        JArray oMoodList = value as JArray;
        for (int i = 0; i < oMoodList.Count; i++)
        {
            JObject oMoodData = oMoodList[i] as JObject;
            string sMoodEventType = string.Empty;
            oMoodData.GetDataVerif<string>("MoodEventType", ref sMoodEventType);
            try
            {
                // A name that matches no MoodEventType makes Enum.Parse throw ArgumentException;
                // that entry is logged and skipped while the rest still load.
                MoodEventType eMoodEventType = (MoodEventType)System.Enum.Parse(typeof(MoodEventType), sMoodEventType);

                NewMood oMood;
                // Saved types that have no current mood entry are ignored.
                if (m_oNewMoodList.TryGetValue(eMoodEventType, out oMood))
                {
                    oMood.GetData(oMoodData);
                }
            }
            catch (System.ArgumentException)
            {
                Debug.LogWarning("sMoodEventStartName: " + sMoodEventType + "\n not fount");
            }
        }
    }
}
