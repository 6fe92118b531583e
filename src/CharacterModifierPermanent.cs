/// <summary>
/// Groups modifiers that are not automatically added to the temporary list.
/// </summary>
public abstract class CharacterModifierPermanent : CharacterModifier
{
}
