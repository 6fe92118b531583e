/*
 * While equipped, switches off burning on the character's first sun-burn trait and switches it
 * back on when removed. The trait reference found in AddModifier is the same one RemoveModifier
 * restores.
 */
using UnityEngine;
using Newtonsoft.Json.Linq;
using System.Text;

public class CharacterModifierDeactivateSunurnPermanent : CharacterModifierPermanent
{
	
	TraitsAttributsSunBurn m_oSunBurn;
	
	public override void AddModifier()
	{
		base.AddModifier();
	   m_oSunBurn = m_oCharacter.GetFirstTraits(TraitsType.SUN_BRUN) as TraitsAttributsSunBurn;
		if (m_oSunBurn != null)
			m_oSunBurn.m_bBurningActive = false;
	}
	
	public override void RemoveModifier()
	{
		base.RemoveModifier();
		if (m_oSunBurn != null)
			m_oSunBurn.m_bBurningActive = true;
	}

	public override string GetInfo ()
	{
		StringBuilder sBuilder = new StringBuilder();
		// The localized text has its trait-name placeholder replaced with the sun-burn trait name.
		sBuilder.Append(ScriptLocalization.EQUIPEMENT_DEACTIVATE_TRAITS.Replace("[TRAITS_NAME]", ScriptLocalization.TRAITS_SUN_BRUN));
		return sBuilder.ToString();
	}
	
	public override void AddData(JObject oData)
	{
		base.AddData(oData);
	}
	
	public override void GetData(JObject oData)
	{
		base.GetData(oData);
	}
}
