/*
 * Shows a victim's category name and, when that category has a description, an overlay with the
 * description. For a character that is not a Victim nothing is changed.
 */
using TMPro;
using UnityEngine;

public class VictimCategoryInfo : CharacterInfo
{
	public OverlayTargetInfo m_oOverlayCat;
	public TextMeshProUGUI m_oTextCat;

	public override void SetCharacter(Character oCharacter)
	{
		Victim oVictim = oCharacter as Victim;
		if (oVictim != null)
		{
			m_oTextCat.text = Victim.GetVictimCatName(oVictim.m_eCharacterType);
			string sVictimCatDesc = Victim.GetVictimCatDesc(oVictim.m_eCharacterType);
			// An empty description hides the overlay instead of showing an empty one.
			if (sVictimCatDesc != string.Empty)
			{
				m_oOverlayCat.gameObject.SetActive(true);
				m_oOverlayCat.SetDynamicText(sVictimCatDesc);
			}
			else
			{
				m_oOverlayCat.gameObject.SetActive(false);
			}
		}
	}
}
