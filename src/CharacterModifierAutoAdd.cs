/// <summary>
/// Adds itself to the character's temporary modifier list when attached, and removes itself from it
/// first when detached, if still attached.
/// </summary>
public abstract class CharacterModifierAutoAdd : CharacterModifier
{
	public override void AddToCharacter(Character oCharacter)
	{
		base.AddToCharacter(oCharacter);
		this.m_oCharacter.m_oCharacterTempModifierList.Add(this);
	}

	public override void RemoveFromCharacter()
	{
		if (this.m_oCharacter != null)
		{
			this.m_oCharacter.m_oCharacterTempModifierList.Remove(this);
		}
		base.RemoveFromCharacter();
	}
}
