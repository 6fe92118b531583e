/*
 * Removes a share of the target's stored food on success and shows the throw-up message. It then
 * counts the hit as an attack whether or not it landed.
 */
using UnityEngine;
using Newtonsoft.Json.Linq;

/// <summary>
/// Makes the target throw up m_fFoodPercentageReduce of what it has eaten: 0.3 takes away 30% of
/// its food days left.
/// </summary>
public class EffectOn_ThrowUp : EffectOn
{
	public float m_fFoodPercentageReduce = 0.3f;

	public EffectOn_ThrowUp()
	{
	}

	public override void EffectOnCharacter(GameObject oEffectSource, Character oCharacter)
	{
		if (SuccessfulOnCharacter(oCharacter))
		{
			// The share is clamped to 0–1, so at most all of the food is removed: 10 days at 0.3
			// leaves 7, and 1.5 acts as 1 and empties it.
			oCharacter.m_oCharacterVital.m_fTotalFoodDayLeft -= oCharacter.m_oCharacterVital.m_fTotalFoodDayLeft * Mathf.Clamp01(m_fFoodPercentageReduce);

			DisplayMessage(oCharacter, ScriptLocalization.THROW_UP, Color.green);
			PlayFX(oCharacter);
		}

		OnAttack(oEffectSource, oCharacter);
	}

	public override string GetDescription(int iIdentation)
	{
		// Truncates, so 0.333 shows 33%.
		return base.GetDescription(iIdentation) + new string(' ', iIdentation) + ScriptLocalization.EFFECT_THROWUP + " " + ((int)(m_fFoodPercentageReduce * 100f)).ToString() + "% " + ScriptLocalization.EFFECT_FOOD + "\n";
	}

	public override EffectType GetEffectType()
	{
		return EffectType.DEBUFF;
	}

	public override void AddData(JObject oData)
	{
		base.AddData(oData);
		oData["m_fFoodPercentageReduce"] = JToken.FromObject(m_fFoodPercentageReduce);
	}

	public override void GetData(JObject oData)
	{
		base.GetData(oData);
		oData.GetDataVerif("m_fFoodPercentageReduce", ref m_fFoodPercentageReduce);
	}
}
