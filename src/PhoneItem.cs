/*
 * One row of the phone panel. It shows a merchant's title and call price and, when clicked, asks
 * the panel to call that merchant.
 */
using UnityEngine;
using TMPro;

public class PhoneItem : MonoBehaviour
{
	private PhonePanel m_oPanel;
	private PhonePanel.MarchandChoice m_oMarchandChoice;
	public TextMeshProUGUI m_oPhoneTitle;
	
	public CraftListGUI m_oCraftlistGUI;
	public void SetMarchandChoice(PhonePanel oPanel , PhonePanel.MarchandChoice oMarchandChoice)
	{
		m_oPanel = oPanel;
		m_oMarchandChoice = oMarchandChoice;

		m_oPhoneTitle.text = InfoManager.m_sInfoManager.GetTitle(oMarchandChoice.m_oEventMarchand.m_oMarchandObjectOnMapType);
		// The price comes from the panel, so it includes the road-cut fee when one applies.
		m_oCraftlistGUI.SetList(oPanel.GetPriceCallMarchand(oMarchandChoice),true,CraftListGUI.DisplayType.HORIZONTAL_CENTERED);
	}

	public void OnClick()
	{
		m_oPanel.CallMarchand(m_oMarchandChoice);
	}
}
