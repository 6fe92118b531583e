/*
 * A stepped mood that counts as happening while the character has no food days left, so its time
 * grows only then and resets once food returns.
 */
using System.Collections.Generic;

public class FoodMoodParam : MooDecreaseStep
{
    private Character m_oCharacter;

    private float m_fHungryLevel;

    public FoodMoodParam(List<MoodStep> oMoodDecreaseStep, Character oCharacter)
        : base(oMoodDecreaseStep)
    {
        m_oCharacter = oCharacter;
    }

    public override bool IsHappening()
    {
        return m_oCharacter.m_oCharacterVital.m_fTotalFoodDayLeft <= 0f;
    }

    public override string GetMoodUnit()
    {
        return ScriptLocalization.GUI_LOYALTY;
    }
}
