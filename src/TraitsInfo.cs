/*
 * Shows a character's traits in a fixed set of slot objects. All slots are hidden, then one slot
 * per trait, in order, is shown with the trait's name and gets its description as dynamic overlay
 * text.
 */
using UnityEngine;


//-----------------------------------------------------------
// Description : TraitsInfo.
//-----------------------------------------------------------
public class TraitsInfo : CharacterInfo
{
	public GameObject[] m_oTraitstemList;
	
	public override void SetCharacter(Character oCharacter)
	{
		base.SetCharacter(oCharacter);
	
		UpdateTraits();
	}
	
	/// <summary>
	/// UpdateTraits
	/// Update the display of the character's traits.
	/// </summary>
	private void UpdateTraits()
	{
		for(int i = 0 ; i < m_oTraitstemList.Length ; ++i)
		{
			m_oTraitstemList[i].SetActive(false);
		}
		
		// Trait i goes to slot i. With three slots and two traits, the third slot stays hidden.
		for(int i = 0 ; i < m_oCharacter.m_oCharacterTraits.Count ; ++i)
		{
			m_oTraitstemList[i].SetActive(true);

			m_oTraitstemList[i].GetComponent<TMPro.TextMeshProUGUI>().text = m_oCharacter.m_oCharacterTraits[i].GetName();
			m_oTraitstemList[i].GetComponent<OverlayTargetInfo>().SetDynamicText(m_oCharacter.m_oCharacterTraits[i].GetDescription());
		}
	}
}
