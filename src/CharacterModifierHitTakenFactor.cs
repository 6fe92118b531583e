/// <summary>
/// Temporarily changes the character's hit-taken factor. When m_bInvinsible is set, it adds a
/// to-zero modifier and an invincible icon. Otherwise it adds m_fAddedHitTakenModifier, and a value
/// of zero changes nothing. Neither field is set by the constructors, so both must be set before
/// AddModifier. They must also stay the same until RemoveModifier, which undoes whichever branch
/// they select.
/// </summary>
public class CharacterModifierHitTakenFactor : CharacterModifierTemporary
{
	public float m_fAddedHitTakenModifier;

	public bool m_bInvinsible;

	public CharacterModifierHitTakenFactor()
	{
	}

	public CharacterModifierHitTakenFactor(float fDuration) : base(fDuration)
	{
	}

	public override void AddModifier()
	{
		base.AddModifier();
		if (m_bInvinsible)
		{
			m_oCharacter.m_oCharacterCarac.m_fHitTakenFactor.AddModifierToZero();
			m_oCharacter.m_oCharacterDisplay.AddStatusText(MonoExt.GetSpriteRichText("ICON_Status_Invincible"));
		}
		else if (m_fAddedHitTakenModifier != 0f)
		{
			m_oCharacter.m_oCharacterCarac.m_fHitTakenFactor.AddValue(m_fAddedHitTakenModifier);
		}
	}

	public override void RemoveModifier()
	{
		base.RemoveModifier();
		if (m_bInvinsible)
		{
			m_oCharacter.m_oCharacterCarac.m_fHitTakenFactor.RemoveodifierToZero();
			m_oCharacter.m_oCharacterDisplay.RemoveStatusText(MonoExt.GetSpriteRichText("ICON_Status_Invincible"));
		}
		else if (m_fAddedHitTakenModifier != 0f)
		{
			// Adding the negated amount reverses the earlier add; 0.5 added is removed as -0.5.
			m_oCharacter.m_oCharacterCarac.m_fHitTakenFactor.AddValue(0f - m_fAddedHitTakenModifier);
		}
	}

	public override void AddData(Newtonsoft.Json.Linq.JObject oData)
	{
		base.AddData(oData);
		// Both fields are saved so a reloaded modifier undoes the same branch it applied.
		oData["fHitTakenModifier"] = Newtonsoft.Json.Linq.JToken.FromObject(m_fAddedHitTakenModifier);
		oData["m_bInvinsible"] = Newtonsoft.Json.Linq.JToken.FromObject(m_bInvinsible);
	}

	public override void GetData(Newtonsoft.Json.Linq.JObject oData)
	{
		base.GetData(oData);
		oData.GetDataVerif("fHitTakenModifier", ref m_fAddedHitTakenModifier);
		oData.GetDataVerif("m_bInvinsible", ref m_bInvinsible);
	}
}
