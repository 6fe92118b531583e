/*
 * Fills the action tooltip box with an action button's description. For character actions with
 * nonzero stamina, it also shows the stamina, truncated to an integer, for example 2.9 shows as 2.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;


public class OverlayBoxActionItem : OverlayBox
{
	public TextMeshProUGUI m_oActionDescriptionText;
	public GameObject m_oStamina;
	public TextMeshProUGUI m_oTextStamina;

	public void SetActionItem(ActionIconButton oActionIconButton)
	{
		m_oActionDescriptionText.text = oActionIconButton.GetInfo();

		m_oStamina.SetActive(false);

		if (oActionIconButton is ActionIconButtonCharacter && (oActionIconButton as ActionIconButtonCharacter).GetStamina()!=0)
		{
			m_oStamina.SetActive(true);
			m_oTextStamina.text = ((int)(oActionIconButton as ActionIconButtonCharacter).GetStamina()).ToString();
		}

		// Rebuilds the layout at once so the box size matches the new text before the target
		// positions it.
		LayoutRebuilder.ForceRebuildLayoutImmediate(GetComponent<RectTransform>());
	}
}
