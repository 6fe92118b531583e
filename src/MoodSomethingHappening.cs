/*
 * A mood influence that rises at one rate while IsHappening holds and falls at another otherwise,
 * always kept between 0 and m_fMoodInfluenceMax. Subclasses supply the condition and the title
 * text.
 */
using Newtonsoft.Json.Linq;
using UnityEngine;

public abstract class MoodSomethingHappening : MoooDynamicInfluence
{
    public float m_fIncreaseSpeedPerSecond;

    public float m_fDecreaseSpeedPerSecond;

    public float m_fMoodInfluenceMax = 1f;

    public MoodSomethingHappening(float fIncreaseSpeedPerSecond, float fDecreaseSpeedPerSecond)
    {
        m_fIncreaseSpeedPerSecond = fIncreaseSpeedPerSecond;
        m_fDecreaseSpeedPerSecond = fDecreaseSpeedPerSecond;
    }

    public override void UpdateMood(float fDeltatime, Character oCharacter)
    {
        if (IsHappening())
        {
            // Rates are per raw deltatime second, not per in-game day; an increase rate of 0.1
            // over 2 seconds adds 0.2.
            m_fCurrentMoodInfluence += fDeltatime * m_fIncreaseSpeedPerSecond;
        }
        else
        {
            m_fCurrentMoodInfluence -= fDeltatime * m_fDecreaseSpeedPerSecond;
        }
        
        // The clamp caps growth at the maximum, 1 by default, and stops decay below zero.
        m_fCurrentMoodInfluence = Mathf.Clamp(m_fCurrentMoodInfluence,0f,m_fMoodInfluenceMax);
    }

    public abstract bool IsHappening();

    public abstract string GetMoodTextWhenHappening();

    public override string GetMoodInfluenceTitle()
    {
        return GetMoodTextWhenHappening();
    }

    public override string GetMoodUnit()
    {
        return ScriptLocalization.GUI_LOYALTY;
    }
}
