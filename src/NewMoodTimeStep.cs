/*
 * A mood that, once started by its event, walks through a fixed sequence of steps, each with its
 * own influence, title and duration in days. UpdateMood counts the current step down in in-game
 * seconds and moves to the next step, carrying any overshoot. It stops the mood after the last
 * step ends. A step with duration -1 holds until stopped. The step index and time left are saved
 * with the active flag.
 */
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

public class NewMoodTimeStep : NewMood
{
    public class MoodStep
    {
        public float m_fDurationInDay;

        public float m_sMoodInfluence;

        public LocalizeEnum m_otitle;

        public MoodStep(float fDurationInDay, float fMoodInfluence, LocalizeEnum otitle)
        {
            m_fDurationInDay = fDurationInDay;
            m_sMoodInfluence = fMoodInfluence;
            m_otitle = otitle;
        }
    }

    private List<MoodStep> m_oMoodDecreaseStep;

    /// <summary>
    /// Set to 0 by EventStart and back to -1 by Stop.
    /// </summary>
    private int m_iCurrentStep = -1;
    private float m_fDurationLeftInStep;

    public NewMoodTimeStep(List<MoodStep> oMoodDecreaseStep)
    {
        m_oMoodDecreaseStep = oMoodDecreaseStep;
    }

    public override float GetMoodInfluence()
    {
        return m_oMoodDecreaseStep[m_iCurrentStep].m_sMoodInfluence;
    }

    public override void EventStart()
    {
        // A repeat event while active neither restarts nor advances the sequence.
        if (!m_bActive)
        {
            m_iCurrentStep = 0;
            m_fDurationLeftInStep = DayNight.DayToInGameSecond(m_oMoodDecreaseStep[m_iCurrentStep].m_fDurationInDay);
        }
        m_bActive = true;
    }

    public override void Stop()
    {
        m_bActive = false;
        m_iCurrentStep = -1;
        m_fDurationLeftInStep = 0;
    }

    public override void UpdateMood(float fDeltatime, Character oCharacter)
    {
        // A duration of -1 marks a step that never ends on its own; only Stop or a stop event ends
        // it.
        if (m_oMoodDecreaseStep[m_iCurrentStep].m_fDurationInDay != -1)
        {
            m_fDurationLeftInStep -= fDeltatime;
            if (m_fDurationLeftInStep < 0)
            {
                if (m_iCurrentStep + 1 < m_oMoodDecreaseStep.Count)
                {
                    m_iCurrentStep++;
                    // Overshoot carries over: 10 seconds left and a 15-second update leave -5, so
                    // the next step starts with its full length minus 5. Only one step advances
                    // per update.
                    m_fDurationLeftInStep = DayNight.DayToInGameSecond(m_oMoodDecreaseStep[m_iCurrentStep].m_fDurationInDay) + m_fDurationLeftInStep;
                }
                else
                {
                    // After the last step ends, the mood deactivates and the index returns to -1.
                    Stop();
                }
            }
        }
    }

    public override void GetData(JObject oData)
    {
        base.GetData(oData);
        oData.GetDataVerif<int>("m_iCurrentStep", ref m_iCurrentStep);
        oData.GetDataVerif<float>("m_fDurationLeftInStep", ref m_fDurationLeftInStep);
    }

    public override void AddData(JObject oData)
    {
        base.AddData(oData);
        oData["m_iCurrentStep"] = JToken.FromObject(m_iCurrentStep);
        oData["m_fDurationLeftInStep"] = JToken.FromObject(m_fDurationLeftInStep);
    }

    public override string GetCurrentTitle()
    {
        // The title follows the current step, so the text changes as the mood advances.
        LocalizeEnum otitle = m_oMoodDecreaseStep[m_iCurrentStep].m_otitle;
        if (otitle == LocalizeEnum.NO_TEXT)
        {
            return m_oMoodEventStart.ToString();
        }
        return ScriptLocalization.GeTerm(otitle);
    }
}
