/// <summary>
/// A stackable timed bonus from BonusMood, titled with the mushroom text; amount, duration and
/// stack limit pass straight to the base.
/// </summary>
public class MoodEatMushRoom : BonusMood
{
    public MoodEatMushRoom(float fBonusAdded, float fDuration, int m_iMaxStackBonus)
        : base(fBonusAdded, fDuration, m_iMaxStackBonus)
    {
    }

    public override string GetMoodTextWahenHappening()
    {
        return ScriptLocalization.GUI_MONSTER_EAT_MUSHROOM;
    }

    public override string GetMoodUnit()
    {
        return ScriptLocalization.GUI_LOYALTY;
    }
}
