/// <summary>
/// A flat mood bonus switched on or off by SetActive. GetMoodInfluence returns m_fBonusMoodAdded
/// only while active, but GetBonus always returns the amount.
/// </summary>
public class MoodActive : MoodParam
{
    private bool m_bActive;

    public float m_fBonusMoodAdded;

    public MoodActive(float fBonusAdded)
    {
        m_fBonusMoodAdded = fBonusAdded;
    }

    public float GetBonus()
    {
        return m_fBonusMoodAdded;
    }

    public void SetActive(bool bActive)
    {
        m_bActive = bActive;
    }

    public override float GetMoodInfluence()
    {
        if (m_bActive)
        {
            return m_fBonusMoodAdded;
        }
        return 0f;
    }

    public override string GetMoodUnit()
    {
        return ScriptLocalization.GUI_LOYALTY;
    }
}
