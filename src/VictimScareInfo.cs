using TMPro;
using UnityEngine;

/// <summary>
/// Sets the fear-attitude label for a Victim after the base character setup. For other characters,
/// or for an attitude not listed, the label keeps its previous text.
/// </summary>
public class VictimScareInfo : CharacterInfo
{
	public TextMeshProUGUI m_oScareBehave;
	public override void SetCharacter(Character oCharacter)
	{
		base.SetCharacter(oCharacter);
		if (oCharacter is Victim)
		{
			switch ((oCharacter.m_oCharaterAI as VictimAI).m_eAfraidAttitude)
			{
				case VictimAI.AfraidAttitude.FREEZE:
					m_oScareBehave.text = ScriptLocalization.GUI_VICTIM_SCARE_FREZZE;
					break;
				case VictimAI.AfraidAttitude.RUN_AWAY:
					m_oScareBehave.text = ScriptLocalization.GUI_VICTIM_SCARE_RUN_AWWAY;
					break;
				case VictimAI.AfraidAttitude.FIGHT_BACK:
					m_oScareBehave.text = ScriptLocalization.GUI_VICTIM_SCARE_FIGHT;
					break;
			}
		}
	}
}
