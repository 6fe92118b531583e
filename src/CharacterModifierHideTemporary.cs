/*
 * Hides a monster for the modifier's duration and unhides it on removal; both casts throw if the
 * character is not a Monster.
 */
using UnityEngine;
using Newtonsoft.Json.Linq;

public class CharacterModifierHideTemporary : CharacterModifierTemporary
{
	public CharacterModifierHideTemporary() : base()
	{
	} 
	
	public CharacterModifierHideTemporary(float fDuration) : base(fDuration)
	{
	} 
	
	public override void AddModifier()
	{
		base.AddModifier();
		((Monster)m_oCharacter).Hide();
	}
	
	public override void RemoveModifier()
	{
		base.RemoveModifier();
		((Monster)m_oCharacter).UnHide();
	}
}
