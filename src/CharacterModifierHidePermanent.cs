/*
 * Permanently hides a monster behind a wearable and shows a hide status icon, reversing both on
 * removal; GetInfo returns the effect description in white.
 */
using UnityEngine;
using Newtonsoft.Json.Linq;
using System.Text;

public class CharacterModifierHidePermanent : CharacterModifierPermanent {
	
	public CharacterModifierHidePermanent() : base()
	{
	}
	
	public override string GetInfo()
	{
		StringBuilder sBuilder = new StringBuilder();
		sBuilder.AppendFormat(ColorManager.White.GetRichTextColor(ScriptLocalization.EFFECT_HIDE_BEHIND_WEARABLE));
		return sBuilder.ToString();
	}
	
	public override void AddModifier()
	{
		base.AddModifier();
		((Monster)m_oCharacter).HideBehindWearable();
		m_oCharacter.m_oCharacterDisplay.AddStatusText("ICON_Status_Hide".GetSpriteRichText());
	}
	
	public override void RemoveModifier()
	{
		base.RemoveModifier();
		((Monster)m_oCharacter).UnHideBehindWearable();
		m_oCharacter.m_oCharacterDisplay.RemoveStatusText("ICON_Status_Hide".GetSpriteRichText());
	}
}
