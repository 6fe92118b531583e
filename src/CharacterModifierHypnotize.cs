/*
 * A possession modifier that, while active, also shows a hypnosis effect above the head, a gauge
 * tied to this modifier and a status icon. Removal hides the effect and the gauge and drops the
 * gauge reference.
 */
using UnityEngine;

public class CharacterModifierHypnotize : CharacterModifierPossessionTemporary
{
	private GameObject m_oFxHypno;

	private GaugeTemporaryModifier m_oGaugeModifier;

	public CharacterModifierHypnotize()
	{
	}

	public CharacterModifierHypnotize(bool bSourceIsControlled, float fDuration)
		: base(bSourceIsControlled, fDuration)
	{
	}

	public override void AddModifier()
	{
		base.AddModifier();
		m_oFxHypno = FXSystem.m_sFXSystem.StartFX(7, m_oCharacter.m_oCharacterDisplay.m_oHead.gameObject, new Vector3(0f, 5f, -2f));
		// The gauge arrives through the ref argument, so it can only be bound to this modifier
		// after this call.
		m_oCharacter.m_oCharacterDisplay.AddGaugeGUI(ref m_oGaugeModifier, CharacterGUI.CharacterGUIType.HYPNO_GAUGE);
		m_oGaugeModifier.SetTemporaryModifier(this);
		m_oCharacter.m_oCharacterDisplay.AddStatusText(MonoExt.GetSpriteRichText("ICON_Status_Hypnotize"));
	}

	public override void RemoveModifier()
	{
		base.RemoveModifier();
		m_oFxHypno.SetActive(false);
		m_oGaugeModifier.gameObject.SetActive(false);
		m_oGaugeModifier = null;
		m_oCharacter.m_oCharacterDisplay.RemoveStatusText(MonoExt.GetSpriteRichText("ICON_Status_Hypnotize"));
	}
}
