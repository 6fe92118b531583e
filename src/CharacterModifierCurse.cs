/// <summary>
/// A hit-taken-factor modifier that also shows a curse status icon while it is active, added after
/// the base change and removed after the base change is undone.
/// </summary>
public class CharacterModifierCurse : CharacterModifierHitTakenFactor
{
	public CharacterModifierCurse()
	{
	}

	public CharacterModifierCurse(float fDuration)
		: base(fDuration)
	{
	}

	public override void AddModifier()
	{
		base.AddModifier();
		m_oCharacter.m_oCharacterDisplay.AddStatusText(MonoExt.GetSpriteRichText("ICON_Status_Curse"));
	}

	public override void RemoveModifier()
	{
		base.RemoveModifier();
		m_oCharacter.m_oCharacterDisplay.RemoveStatusText(MonoExt.GetSpriteRichText("ICON_Status_Curse"));
	}
}
