/*
 * Permanently raises or lowers the character's see distance by a fraction and refreshes visibility
 * so the change takes effect at once; GetInfo shows the change as a signed percentage.
 */
using UnityEngine;
using Newtonsoft.Json.Linq;
using System.Text;

public class CharacterModifierSeeDistancePermanent : CharacterModifierPermanent {

	public float m_fRangeIncreasePercentage;
	
	public override void AddModifier()
	{
		base.AddModifier();
		
		m_oCharacter.m_oCharacterCarac.m_fSeeDistance.AddPercentage(m_fRangeIncreasePercentage);
		m_oCharacter.m_oCharacterVisibility.Refresh();
	}
	
	public override void RemoveModifier()
	{
		base.RemoveModifier();
		m_oCharacter.m_oCharacterCarac.m_fSeeDistance.AddPercentage(-m_fRangeIncreasePercentage);
		
		// The refresh is skipped when either the visibility or the move component is missing.
		if (m_oCharacter.m_oCharacterVisibility != null && m_oCharacter.m_oCharacterMove != null)
			m_oCharacter.m_oCharacterVisibility.Refresh();
	}


	public override string GetInfo()
	{
		StringBuilder sBuilder = new StringBuilder();
		// The fraction is scaled by 100, rounded and formatted with a sign: 0.25 gives "+25%" and
		// -0.1 gives "-10%".
		sBuilder.Append(ScriptLocalization.INCREASE_SEE_DISTANCE.Replace("[PERCENTAGE]", ColorManager.RoyalBlue.GetRichTextColor(Mathf.RoundToInt(m_fRangeIncreasePercentage*100.0f). ToString("+0;-#")+"%")));
		return sBuilder.ToString();
	}
	
	public override void AddData(JObject oData)
	{
		base.AddData(oData);
		oData["m_fRangeIncreasePercentage"] = JToken.FromObject(m_fRangeIncreasePercentage);
	}
	
	public override void GetData(JObject oData)
	{
		base.GetData(oData);
		oData.GetDataVerif<float>("m_fRangeIncreasePercentage", ref m_fRangeIncreasePercentage);
	}
}
