/*
 * Shows a stamina gauge bound to a given character, activating it before binding, and hides it on
 * request.
 */
using UnityEngine;

public class CharacterActionMenu : MonoBehaviour {

	public GaugeStamina m_oGaugeStamina;

	public void SetCharacter(Character oCharacter)
	{
		m_oGaugeStamina.gameObject.SetActive(true);
		m_oGaugeStamina.SetCharacter(oCharacter);
	}

	public void HideGauge()
	{
		m_oGaugeStamina.gameObject.SetActive(false);
	}
}
