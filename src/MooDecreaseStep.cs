/*
 * Maps how long a condition has held, in in-game days, onto a list of mood steps. Each UpdateMood
 * adds the elapsed days while the subclass's IsHappening is true and resets the time to zero
 * otherwise. It then picks the last step whose threshold has been passed. GetMoodInfluence blends
 * toward the next step's value and floors the result, and the happening time is saved under a key
 * per concrete type.
 */
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using UnityEngine;

public abstract class MooDecreaseStep : MoodParam
{
    public class MoodStep
    {
        /// <summary>
        /// Days of happening after which this step applies; the selection loop expects these in
        /// ascending order.
        /// </summary>
        public float m_fDayBefore;

        public float m_sMoodInfluence;

        public LocalizeEnum m_eText;

        public MoodStep(float fDayBefore, float fMoodInfluence, LocalizeEnum eText)
        {
            m_fDayBefore = fDayBefore;
            m_sMoodInfluence = fMoodInfluence;
            m_eText = eText;
        }
    }

    private List<MoodStep> m_oMoodDecreaseStep;

    /// <summary>
    /// -1 means no threshold has been passed yet, which gives zero influence.
    /// </summary>
    private int m_iCurrentStep = -1;

    private float m_fHappeningTime;

    public MooDecreaseStep(List<MoodStep> oMoodDecreaseStep)
    {
        m_oMoodDecreaseStep = oMoodDecreaseStep;
    }

    public override void UpdateMood(float fDeltatime, Character oCharacter)
    {
        if (IsHappening())
        {
            m_fHappeningTime += DayNight.InGameSecondToDay(fDeltatime);
        }
        else
        {
            m_fHappeningTime = 0f;
        }
        // Recomputed from scratch each update; the loop breaks at the first threshold not yet
        // passed.
        m_iCurrentStep = -1;
        for (int i = 0; i < m_oMoodDecreaseStep.Count; i++)
        {
            // Strictly greater, so at exactly the threshold the earlier step still holds.
            if (m_fHappeningTime > m_oMoodDecreaseStep[i].m_fDayBefore)
            {
                m_iCurrentStep = i;
                continue;
            }
            break;
        }
    }

    public override float GetMoodInfluence()
    {
        if (m_iCurrentStep >= 0 && m_iCurrentStep < m_oMoodDecreaseStep.Count)
        {
            if (m_iCurrentStep + 1 < m_oMoodDecreaseStep.Count)
            {
                // Example: steps at 1 day (-10) and 3 days (-30) with 1.5 days elapsed give t =
                // 0.25, Lerp -15, floored to -15.
                float fStepDays = m_oMoodDecreaseStep[m_iCurrentStep + 1].m_fDayBefore - m_oMoodDecreaseStep[m_iCurrentStep].m_fDayBefore;
                return Mathf.FloorToInt(Mathf.Lerp(m_oMoodDecreaseStep[m_iCurrentStep].m_sMoodInfluence, m_oMoodDecreaseStep[m_iCurrentStep + 1].m_sMoodInfluence, (m_fHappeningTime - m_oMoodDecreaseStep[m_iCurrentStep].m_fDayBefore) / fStepDays));
            }
            // The last step has no successor, so its value is returned as is, without flooring.
            return m_oMoodDecreaseStep[m_iCurrentStep].m_sMoodInfluence;
        }
        return 0f;
    }

    public override void AddData(JObject oData)
    {
        base.AddData(oData);
        oData["fHappeningTime" + GetType()] = m_fHappeningTime;
    }

    public override void GetData(JObject oData)
    {
        base.GetData(oData);
        oData.GetDataVerif<float>("fHappeningTime" + GetType(), ref m_fHappeningTime);
    }

    public override string GetMoodInfluenceTitle()
    {
        // Uses the step chosen by the most recent UpdateMood.
        return ScriptLocalization.GeTerm(m_oMoodDecreaseStep[m_iCurrentStep].m_eText);
    }

    public abstract bool IsHappening();
}
