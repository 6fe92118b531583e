/*
 * A stepped mood that always counts as happening, so its elapsed time keeps growing through every
 * step it holds.
 */
using System.Collections.Generic;
public class BonusHasBoss : MooDecreaseStep
{
    public BonusHasBoss(List<MoodStep> oMoodDecreaseStep)
        : base(oMoodDecreaseStep)
    {
    }

    public override bool IsHappening()
    {
        return true;
    }

    public override string GetMoodUnit()
    {
        return ScriptLocalization.GUI_LOYALTY;
    }
}
