/// <summary>
/// Serializable data holder grouping a craft list, a set of character types and a localized title.
/// </summary>
[System.Serializable]
public class Invocation
{
    public CraftList m_oNeeds;
    public CharacterType[] m_oCharacterTypeInvoc;
    public LocalizeEnum m_oTitle;
}
