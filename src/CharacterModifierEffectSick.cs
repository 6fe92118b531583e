/*
 * Periodic modifier whose effect makes the character throw up and lose a percentage of food each
 * time. The percentage lives on the effect object and is saved under its own key.
 */
using UnityEngine;
using Newtonsoft.Json.Linq;

public class CharacterModifierEffectSick : CharacterModifierEffectPeriodicly {
	
	/// <summary>
	/// Created inline so GetData can write the saved percentage into it by reference, even after
	/// the parameterless constructor.
	/// </summary>
	private EffectOn_ThrowUp m_oEffectOn_ThrowUp = new EffectOn_ThrowUp();
	
	public CharacterModifierEffectSick() : base()
	{
	}
	
	public CharacterModifierEffectSick(float fDuration, float fFirstPeriodStart, float fDeltaTimeBetweenEffect, float fFoodLostPercentage) : base(fDuration, fFirstPeriodStart, fDeltaTimeBetweenEffect)
	{
		m_oEffectOn_ThrowUp.m_fFoodPercentageReduce = fFoodLostPercentage;
	}
	
	public override EffectOn GetEffect()
	{
		return m_oEffectOn_ThrowUp;
	}
	
	public override void AddData(JObject oData)
	{
		base.AddData(oData);
		oData["fFoodLostPercentage"] = (JToken)m_oEffectOn_ThrowUp.m_fFoodPercentageReduce;
	}
	
	public override void GetData(JObject oData)
	{
		base.GetData(oData);
		oData.GetDataVerif<float>("fFoodLostPercentage", ref m_oEffectOn_ThrowUp.m_fFoodPercentageReduce);
	}
}
