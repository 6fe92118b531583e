/*
 * Character action buttons take their info text and stamina from the one ActionItem that the
 * subclass returns from GetActionItemForDescription.
 */
using UnityEngine;
using static CharacterAI;

public abstract class ActionIconButtonCharacter : ActionIconButton {
	public override string GetInfo(){	return GetActionItemForDescription().GetInfo();}

	public abstract ActionItem GetActionItemForDescription();

	public float GetStamina() {
		return GetActionItemForDescription().GetStamina();
	}
}
