/// <summary>
/// A trait that adds a fixed amount to one attribute while applied and subtracts it on removal. The
/// description shows the amount as a percentage when m_bAddedToPercentage is set.
/// </summary>
public class TraitsAttributsAdd : CharacterTraits
{
	private SimpleAttribut m_oAttribut;

	private float m_fValueToAdd;

	private bool m_bAddedToPercentage;

	public TraitsAttributsAdd(TraitsType eTraitsType, LocalizeEnum oName, LocalizeEnum oDescription, SimpleAttribut oAttribut, float fValueToAdd, bool bAddedToPercentage)
		: base(eTraitsType, oName, oDescription)
	{
		m_oAttribut = oAttribut;
		m_fValueToAdd = fValueToAdd;
		m_bAddedToPercentage = bAddedToPercentage;
	}

	public override string GetDescription()
	{
		if (m_bAddedToPercentage)
		{
			// The amount is multiplied by 100 and truncated, so 0.155 shows as "+15%"; the format
			// puts an explicit sign on positive values.
			return base.GetDescription().Replace("[VALUE1]", ((int)(m_fValueToAdd * 100f)).ToString("+##.##;-##.##;##.##") + "%");
		}
		return base.GetDescription().Replace("[VALUE1]", m_fValueToAdd.ToString("+##.##;-##.##;##.##"));
	}

	public override void AddModifier()
	{
		base.AddModifier();
		m_oAttribut.AddValue(m_fValueToAdd);
	}

	public override void RemoveModifier()
	{
		base.RemoveModifier();
		m_oAttribut.AddValue(0f - m_fValueToAdd);
	}
}
