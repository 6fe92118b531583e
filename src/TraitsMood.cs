/// <summary>
/// Keeps a mood event on the character while the trait is active. AddModifier fires the event and
/// RemoveModifier force-stops it. The description shows the first mood effect from the mood table.
/// </summary>
public class TraitsMood : CharacterTraits
{
    MoodEventType m_oMoodEvent;
    
    public TraitsMood(TraitsType eTraitsType, LocalizeEnum oName, LocalizeEnum oDescription, MoodEventType oMood)
        : base(eTraitsType, oName, oDescription)
    {
        m_oMoodEvent = oMood;
    }

    public override string GetDescription()
    {
        // The format gives a signed integer, for example 5 becomes "+5" and -3 stays "-3".
        return base.GetDescription().Replace("[VALUE1]", ((int)MoodDataBaseBase.Instance.Rows[m_oMoodEvent]._MoodEffect[0]).ToString("+##.##;-##.##;##.##"));
    }

    public override void AddModifier()
    {
        base.AddModifier();
        m_oCharacter.m_oCharacterMoodManager.OnEvent(m_oMoodEvent);
    }

    public override void RemoveModifier()
    {
        base.RemoveModifier();

        m_oCharacter.m_oCharacterMoodManager.ForceStopEvent(m_oMoodEvent);
    }
}
