/*
 * Builds one character's action icons in a horizontal row under this object through
 * ActionIconManager, and removes them when it is bound to another character or disabled.
 */
using UnityEngine;
using System.Collections.Generic;

public class ActionIconInfo : CharacterInfo {
	public bool ActionButtonActive = false;
	void OnDisable() {
		if(ActionIconManager.m_sActionIconManager != null) {
			ActionIconManager.m_sActionIconManager.RemoveAllActionIcon(gameObject);
		}
	}

	public override void SetCharacter(Character oCharacter) {
		if(m_oCharacter != null) {
			// Old icons are cleared first so that binding another character does not add a second
			// row.
			ActionIconManager.m_sActionIconManager.RemoveAllActionIcon(gameObject);
		}
		m_oCharacter = oCharacter;
		List<Character> oCharacterList = new List<Character>();
		oCharacterList.Add(m_oCharacter);
		ActionIconManager.m_sActionIconManager.AddCharacterListActionIcon(oCharacterList, gameObject, ActionIconManager.ActionIconAlign.HORIZONTAL_CENTERED);
		ActionIconButtonCharacterAction[] oActionIconButtonCharacterActionArray = gameObject.GetComponentsInChildren<ActionIconButtonCharacterAction>();
		// Buttons in the row are clickable only when ActionButtonActive is set. The flag is read
		// only when a character is bound, so a later change takes effect at the next SetCharacter.
		foreach (ActionIconButtonCharacterAction oActionIconButtonCharacterAction in oActionIconButtonCharacterActionArray) {
			oActionIconButtonCharacterAction.m_bButtonInterractable = ActionButtonActive;
		}
	}
}
