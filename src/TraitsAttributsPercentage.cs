/// <summary>
/// A trait that adds a percentage to one attribute while applied and removes the same percentage on
/// removal.
/// </summary>
public class TraitsAttributsPercentage : CharacterTraits
{
	private SimpleAttribut m_oAttribut;

	private float m_fPercentageToAdd;

	public TraitsAttributsPercentage(TraitsType eTraitsType, LocalizeEnum oName, LocalizeEnum oDescription, SimpleAttribut oAttribut, float fPercentageToAdd)
		: base(eTraitsType, oName, oDescription)
	{
		m_oAttribut = oAttribut;
		m_fPercentageToAdd = fPercentageToAdd;
	}

	public override string GetDescription()
	{
		// 0.2 becomes (int)20 and shows as "+20%"; fractions below one percent are cut off.
		return base.GetDescription().Replace("[VALUE1]", ((int)(m_fPercentageToAdd * 100f)).ToString("+##.##;-##.##;##.##") + "%");
	}

	public override void AddModifier()
	{
		base.AddModifier();
		m_oAttribut.AddPercentage(m_fPercentageToAdd);
	}

	public override void RemoveModifier()
	{
		base.RemoveModifier();
		m_oAttribut.AddPercentage(0f - m_fPercentageToAdd);
	}
}
