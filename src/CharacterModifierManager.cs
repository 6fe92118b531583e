using System.Collections.Generic;

/// <summary>
/// Helper class to check which modifier are present (or not) in the list
/// </summary>
public class CharacterModifierManager
{
	/// <summary>
	/// return the first modifier of the given list that corresponds to the given type.
	/// Return null otherwise
	/// </summary>
	public static T FindModifierOfTypeInList<T, U>(List<U> oModifierList) where T : CharacterModifier where U : CharacterModifier
	{
		// The list is scanned in order, so with several matching modifiers only the first one is
		// returned.
		foreach (U u in oModifierList)
		{
			if (u is T)
			{
				return u as T;
			}
		}
		// Returned for an empty list or when nothing matches; callers must check for null.
		return null;
	}
}
