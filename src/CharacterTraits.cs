/// <summary>
/// Base for character traits: a modifier that holds a trait type and localized name and description
/// terms, looked up through ScriptLocalization each time they are asked for.
/// </summary>
public class CharacterTraits : CharacterModifier
{
	private LocalizeEnum m_oName;

	private LocalizeEnum m_oDescription;

	public TraitsType m_eTraitsType;

	public CharacterTraits(TraitsType eTraitsType, LocalizeEnum oName, LocalizeEnum oDescription)
	{
		m_eTraitsType = eTraitsType;
		m_oName = oName;
		m_oDescription = oDescription;
	}

	public virtual string GetName()
	{
		return ScriptLocalization.GeTerm(m_oName);
	}

	public virtual string GetDescription()
	{
		return ScriptLocalization.GeTerm(m_oDescription);
	}
}
