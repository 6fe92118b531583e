/// <summary>
/// A stackable timed bonus from BonusMood, titled with the good-bed sleep text; amount, duration
/// and stack limit pass straight to the base.
/// </summary>
public class MoodSleepInGoodBed : BonusMood
{
    public MoodSleepInGoodBed(float fBonusAdded, float fDuration, int m_iMaxStackBonus)
        : base(fBonusAdded, fDuration, m_iMaxStackBonus)
    {
    }

    public override string GetMoodTextWahenHappening()
    {
        return ScriptLocalization.GUI_MONSTER_SLEEP_IN_GOOD_BED;
    }

    public override string GetMoodUnit()
    {
        return ScriptLocalization.GUI_LOYALTY;
    }
}
