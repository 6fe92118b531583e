/*
 * A stepped mood that counts as happening while the character's m_fNeedDaySleep is at or below
 * zero, gaining time only then and resetting otherwise.
 */
using System.Collections.Generic;

public class SleepMood : MooDecreaseStep
{
    private Character m_oCharacter;

    public SleepMood(List<MoodStep> oMoodDecreaseStep, Character oCharacter)
        : base(oMoodDecreaseStep)
    {
        m_oCharacter = oCharacter;
    }

    public override bool IsHappening()
    {
        return m_oCharacter.m_oCharacterVital.m_fNeedDaySleep <= 0;
    }

    public override string GetMoodUnit()
    {
        return ScriptLocalization.GUI_LOYALTY;
    }
}
