/*
 * Shows a character's first name above its head only while that character is selected, and keeps
 * the label current by subscribing NameChange to the character's m_sNameChange event.
 */
using UnityEngine;
using TMPro;

public class AboveHeadUI : MonoBehaviour {
	private bool m_bSelected = false;
	public TextMeshProUGUI m_oName;
	Character m_ocharacter;

	void OnEnable() {
		m_bSelected = false;
		UpdateVisibility();

		// Removing before adding leaves a single subscription when the object is re-enabled while
		// still bound; with no bound character nothing is tracked until SetCharacter runs.
		if(m_ocharacter != null) {
			m_ocharacter.m_sNameChange -= NameChange;
			m_ocharacter.m_sNameChange += NameChange;
		}
	}

	void OnDisable() {
		if(m_ocharacter != null) {
			m_ocharacter.m_sNameChange -= NameChange;
		}
	}

	public void CleanCharacter() {
		if(m_ocharacter != null) {
			m_ocharacter.m_sNameChange -= NameChange;
			m_ocharacter = null;
		}
	}

	public void SetCharacter(Character oCharacter) {
		if(m_ocharacter != null) {
			m_ocharacter.m_sNameChange -= NameChange;
		}
		m_ocharacter = oCharacter;
		// oCharacter must not be null, since both the subscription and NameChange dereference it;
		// NameChange runs at once so the label is filled before any event fires.
		m_ocharacter.m_sNameChange += NameChange;

		NameChange();
	}

	void NameChange() {
		m_oName.text = m_ocharacter.GetFirstName();
	}

	void UpdateVisibility() {
		m_oName.gameObject.SetActive(m_bSelected);
	}

	public void OnSelect() {
		m_bSelected = true;
		UpdateVisibility();
	}

	public void OnUnSelect() {
		m_bSelected = false;
		UpdateVisibility();
	}
}
