/*
 * A button bound to a character, whose click does nothing and which has no info text.
 */
using UnityEngine;

public class ActionIconButtonContextual : ActionIconButton {
	Character m_oCharacter;

	public void SetContextualAction(Character oCharacter) {
		m_oCharacter = oCharacter;
	}

	public override void OnClick() {
	}

	public override string GetInfo(){	return string.Empty;}
}
