/*
 * Changes the character's walking speed by a percentage for the modifier's duration, showing a
 * speed-down or speed-up icon, and saves the percentage under the key SlowDownPercentage.
 */
using UnityEngine;
using Newtonsoft.Json.Linq;

public class CharacterModifierSpeed : CharacterModifierTemporary
{
	public float m_fSpeedPercentage;

	public CharacterModifierSpeed() : base()
	{
	} 
	
	public CharacterModifierSpeed(float fDuration, float fSlowDownPercentage) : base(fDuration)
	{
		m_fSpeedPercentage = fSlowDownPercentage;
	} 
	
	public override void AddModifier()
	{
		base.AddModifier();
		m_oCharacter.m_oCharacterCarac.m_fWalkingSpeed.AddPercentage(m_fSpeedPercentage);
		
		// Values below 1 count as a slowdown, so 0.5 shows the minus icon and 1.2 the plus icon.
		// RemoveModifier repeats this test, so the same icon is removed.
		if (m_fSpeedPercentage < 1f)
			m_oCharacter.m_oCharacterDisplay.AddStatusText("ICON_Status_SpeedMinus".GetSpriteRichText());
		else
			m_oCharacter.m_oCharacterDisplay.AddStatusText("ICON_Status_SpeedPlus".GetSpriteRichText());
	}
	
	public override void RemoveModifier()
	{
		base.RemoveModifier();
		// Adding the negated percentage reverses the earlier change.
		m_oCharacter.m_oCharacterCarac.m_fWalkingSpeed.AddPercentage(-m_fSpeedPercentage);
		
		if (m_fSpeedPercentage < 1f)
			m_oCharacter.m_oCharacterDisplay.RemoveStatusText("ICON_Status_SpeedMinus".GetSpriteRichText());
		else
			m_oCharacter.m_oCharacterDisplay.RemoveStatusText("ICON_Status_SpeedPlus".GetSpriteRichText());
	}
	
	public override void AddData(JObject oData)
	{
		base.AddData(oData);
		oData["SlowDownPercentage"] = (JToken)m_fSpeedPercentage;
	}
	
	public override void GetData(JObject oData)
	{
		base.GetData(oData);
		oData.GetDataVerif<float>("SlowDownPercentage", ref m_fSpeedPercentage);
	}
}
