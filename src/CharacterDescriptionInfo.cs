/*
 * Also shows the character's localized description, but only when its description id is non-zero;
 * otherwise the previous text stays.
 */
using UnityEngine;
using TMPro;
public class CharacterDescriptionInfo : CharacterInfo {
	
	public TextMeshProUGUI m_oDescription;
	
	public override void SetCharacter(Character oCharacter)
	{
		base.SetCharacter(oCharacter);
		
		if(oCharacter.m_oDescription != 0)
		{
			m_oDescription.text = ScriptLocalization.GeTerm(oCharacter.m_oDescription);
		}
	}
}
