/*
 * Shows one user alert message as a row with title, text and icon, and opens the full message box
 * when clicked.
 */
using UnityEngine;
using TMPro;

public class AlertMessageItem : MonoBehaviour 
{
	public TextMeshProUGUI m_oAlertMessageTitle;
	public TextMeshProUGUI m_oAlertMessageText;
	public UnityEngine.UI.Image  m_oIconSprite;

	UserAlertManager.AlertMessage m_oAlertMessage;

	void OnEnable()
	{
		// Blanks both texts on enable so a reused object shows nothing stale until SetAlerMessage
		// fills it.
		m_oAlertMessageTitle.text = string.Empty;
		m_oAlertMessageText.text=string.Empty;
	}

	public void SetAlerMessage(UserAlertManager.AlertMessage oAlertMessage)
	{
		m_oAlertMessage=oAlertMessage;
		m_oAlertMessageTitle.text=oAlertMessage.GetAlertMessageTitle();
		m_oAlertMessageText.text=oAlertMessage.GetAlertMessageText();

		m_oIconSprite.sprite= UserAlertManager.m_sUserAlertManager.GetIconSprite(oAlertMessage.m_eAlertMessageIcon);
	}

	void OnClick()
	{
		UserAlertManager.m_sUserAlertManager.DisplayAlertMessageBox(m_oAlertMessage, null, null );
	}
}
