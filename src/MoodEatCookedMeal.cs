/// <summary>
/// A stackable timed bonus from BonusMood, titled with the cooked-food text; amount, duration and
/// stack limit pass straight to the base.
/// </summary>
public class MoodEatCookedMeal : BonusMood
{
    public MoodEatCookedMeal(float fBonusAdded, float fDuration, int m_iMaxStackBonus)
        : base(fBonusAdded, fDuration, m_iMaxStackBonus)
    {
    }

    public override string GetMoodTextWahenHappening()
    {
        return ScriptLocalization.GUI_MONSTER_EAT_COOKED_FOOD;
    }

    public override string GetMoodUnit()
    {
        return ScriptLocalization.GUI_LOYALTY;
    }
}
