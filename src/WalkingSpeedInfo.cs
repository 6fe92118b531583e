/*
 * Shows a character's walking speed and keeps it current by subscribing to the character's
 * walking-speed attribute change event. It holds at most one subscription: the old one is dropped
 * when the character changes or the component is disabled, and it is made again on enable.
 */
using TMPro;
using UnityEngine;

public class WalkingSpeedInfo : CharacterInfo
{
	public TextMeshProUGUI m_oWalkingSpeed;
	private SimpleAttribut m_oWalkingSpeedAttribut;

   
	
	public void OnEnable()
	{
		if (m_oCharacter != null)
		{
			UpdateAttribut();
			UpdateWalkingSpeed();
		}
	}

	public void OnDisable()
	{
		if (m_oWalkingSpeedAttribut != null)
		{
			m_oWalkingSpeedAttribut.m_oOnAttributChange -= UpdateWalkingSpeed;
		}
	}

	public void UpdateWalkingSpeed()
	{
		// The speed is truncated, not rounded: 3.9 shows as 3.
		m_oWalkingSpeed.text = ScriptLocalization.MONSTER_PANEL_WALKING_SPEED + ": " + ((int)m_oCharacter.m_oCharacterMove.m_fSpeed).ToString();
	}

	public override void SetCharacter(Character oCharacter)
	{
		base.SetCharacter(oCharacter);
		UpdateAttribut();
		UpdateWalkingSpeed();        
	}

	private void UpdateAttribut()
	{
		// The old handler is removed first, so switching characters or re-enabling never leaves
		// two handlers attached.
		if (m_oWalkingSpeedAttribut != null)
		{
			m_oWalkingSpeedAttribut.m_oOnAttributChange -= UpdateWalkingSpeed;
		}
		m_oWalkingSpeedAttribut = m_oCharacter.m_oCharacterCarac.m_fWalkingSpeed;
		m_oWalkingSpeedAttribut.m_oOnAttributChange += UpdateWalkingSpeed;
	}
}
