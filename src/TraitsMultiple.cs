/*
 * Groups several sub-traits into one trait. The description joins each sub-trait's description
 * with newlines, with none after the last. Adding, applying and removing are passed to every
 * sub-trait after the base call.
 */
using System.Collections.Generic;
using System.Text;

public class TraitsMultiple : CharacterTraits
{
	private List<CharacterTraits> m_oTraitsList;

	public TraitsMultiple(TraitsType eTraitsType, LocalizeEnum oName, LocalizeEnum oDescription, List<CharacterTraits> oTraits)
		: base(eTraitsType, oName, oDescription)
	{
		m_oTraitsList = oTraits;
	}

	public override string GetDescription()
	{
		StringBuilder stringBuilder = new StringBuilder();
		for (int i = 0; i < m_oTraitsList.Count; i++)
		{
			stringBuilder.Append(m_oTraitsList[i].GetDescription());
			if (i < m_oTraitsList.Count - 1)
			{
				stringBuilder.Append('\n');
			}
		}
		return stringBuilder.ToString();
	}

	public override void AddToCharacter(Character oCharacter)
	{
		foreach (CharacterTraits oTraits in m_oTraitsList)
		{
			// Sets each child's character field directly instead of calling its AddToCharacter,
			// because the children's AddModifier reads m_oCharacter.
			oTraits.m_oCharacter = oCharacter;
		}
		base.AddToCharacter(oCharacter);
	}

	public override void AddModifier()
	{
		base.AddModifier();
		foreach (CharacterTraits oTraits in m_oTraitsList)
		{
			oTraits.AddModifier();
		}
	}

	public override void RemoveModifier()
	{
		base.RemoveModifier();
		foreach (CharacterTraits oTraits in m_oTraitsList)
		{
			oTraits.RemoveModifier();
		}
	}
}
