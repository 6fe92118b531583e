/*
 * Keeps a stack of timed mood bonuses. Each AddBonus raises the current influence by a fixed
 * amount and adds a timer in days, up to a maximum count. UpdateMood counts every timer down by
 * the elapsed in-game days, and when a timer runs out it removes that same amount again. The list
 * of timers is saved and loaded under a key built from the runtime type, so each subclass gets its
 * own key.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

public abstract class BonusMood : MoooDynamicInfluence
{
    /// <summary>
    /// One entry per active stack, holding the days left for that bonus; its Count is the current
    /// stack size.
    /// </summary>
    private List<float> m_oTimeLeft = new List<float>();

    public float m_fBonusMoodAdded;

    public float m_fBonusDurationDay;

    public int m_iNbStack;

    public BonusMood(float fBonusAdded, float fDuration, int iMaxStackBonus)
    {
        m_fBonusMoodAdded = fBonusAdded;
        m_fBonusDurationDay = fDuration;
        m_iNbStack = iMaxStackBonus;
    }

    public override string GetMoodInfluenceTitle()
    {
        return GetMoodTextWahenHappening();
    }

    public void AddBonus()
    {
        // A full stack ignores further bonuses and does not refresh older timers; with m_iNbStack
        // 3 and three entries, a fourth call changes nothing.
        if (m_oTimeLeft.Count < m_iNbStack)
        {
            m_fCurrentMoodInfluence += m_fBonusMoodAdded;
            m_oTimeLeft.Add(m_fBonusDurationDay);
        }
    }

    public override void UpdateMood(float fDeltatime, Character oCharacter)
    {
        for (int i = 0; i < m_oTimeLeft.Count; i++)
        {
            m_oTimeLeft[i] -= DayNight.InGameSecondToDay(fDeltatime);
            if (m_oTimeLeft[i] < 0f)
            {
                m_fCurrentMoodInfluence -= m_fBonusMoodAdded;
                m_oTimeLeft.RemoveAt(i);
                // Steps back so the element that shifted into index i after the removal is not
                // skipped.
                i--;
            }
        }
    }

    public override void AddData(JObject oData)
    {
        base.AddData(oData);
        oData["BonusStacked" + GetType()] = JToken.FromObject(m_oTimeLeft);
    }

    public override void GetData(JObject oData)
    {
        base.GetData(oData);
        // Restores only the timers; each expiring timer later subtracts m_fBonusMoodAdded, so the
        // count should match the stored influence.
        oData.GetDataVerif<List<float>>("BonusStacked" + GetType(), ref m_oTimeLeft);
    }

    public override string GetMoodUnit()
    {
        return ScriptLocalization.GUI_LOYALTY;
    }

    public abstract string GetMoodTextWahenHappening();
}
