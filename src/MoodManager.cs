/*
 * Turns a mood value into one of four sprites or colours by checking it against three ascending
 * thresholds.
 */
using UnityEngine;

public class MoodManager : Singleton<MoodManager>
{
    public Sprite[] m_oMoodLevelSprite;
    public Color[] m_oMoodLevelColor;

    public float m_fLevelMin;
    public float m_fVeryAngryLevel;
    public float m_fVeryAngryLevelAlert;
    public float m_fAngryLevel;
    public float m_fAngryLevelAlert;
    public float m_fUnHappyLevelAlert;
    public float m_fHappyLevelBonus;
    public float m_MaxLevel;
    public float m_fHappyBonus = 0.2f;

    /// <summary>
    /// return correct sprite according to mood value
    /// 0=angry
    /// 1=bored
    /// 2=neutral
    /// 3=happy
    /// </summary>
    public Sprite GetMoodSprite(float fMoodLevel)
    {
        // Checks run from low to high, which assumes m_fAngryLevelAlert < m_fUnHappyLevelAlert <
        // m_fHappyLevelBonus. For example, with 20, 40 and 70, a mood of 50 gives index 2 and a
        // mood of 70 gives index 3. Each array needs at least four entries.
        if (fMoodLevel < m_fAngryLevelAlert)
        {
            return m_oMoodLevelSprite[0];
        }

        if (fMoodLevel < m_fUnHappyLevelAlert)
        {
            return m_oMoodLevelSprite[1];
        }

        if (fMoodLevel < m_fHappyLevelBonus)
        {
            return m_oMoodLevelSprite[2];
        }

        return m_oMoodLevelSprite[3];
    }

    /// <summary>
    /// Uses the same thresholds and indices as GetMoodSprite, so the colour always matches the
    /// sprite.
    /// </summary>
    public Color GetMoodColor(float fMoodLevel)
    {
        if (fMoodLevel < m_fAngryLevelAlert)
        {
            return m_oMoodLevelColor[0];
        }

        if (fMoodLevel < m_fUnHappyLevelAlert)
        {
            return m_oMoodLevelColor[1];
        }

        if (fMoodLevel < m_fHappyLevelBonus)
        {
            return m_oMoodLevelColor[2];
        }

        return m_oMoodLevelColor[3];
    }
}
