/// <summary>
/// A switched MoodActive bonus whose title is the TRAITS_SMART_ASS text.
/// </summary>
public class MoodSmartAss : MoodActive
{
    public MoodSmartAss(float fBonusAdded)
        : base(fBonusAdded)
    {
    }

    public override string GetMoodInfluenceTitle()
    {
        return ScriptLocalization.TRAITS_SMART_ASS;
    }
}
