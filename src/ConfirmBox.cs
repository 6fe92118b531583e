using UnityEngine;
using TMPro;

/// <summary>
/// Yes/no dialog (GlobalIngame.m_sConfirmBox). Activate shows it and blocks the other buttons; its
/// OK button runs m_oOnOkCallback, OK and cancel both close it, clear the callback and give the
/// buttons back. Its buttons call OnOkClick and OnCancelClick by name.
/// </summary>
public class ConfirmBox : MonoBehaviour
{
	public delegate void OnOkButton();

	public OnOkButton m_oOnOkCallback;

	public TextMeshProUGUI m_oText;

	private AllButtonActivation m_oAllButtonActivation = new AllButtonActivation();

	// ---------------------------------------------------------------------------------------------
	public void SetText(string sText)
	{
		m_oText.text = sText;
	}

	// ---------------------------------------------------------------------------------------------
	public void Activate()
	{
		// Collected while the box is still hidden, so its own buttons stay active.
		m_oAllButtonActivation.DeactivateAllCurrentActiveButtons();
		gameObject.SetActive(true);
	}

	// ---------------------------------------------------------------------------------------------
	private void OnOkClick()
	{
		OnOkButton oOnOkCallback = m_oOnOkCallback;
		Close();

		if (oOnOkCallback != null)
		{
			oOnOkCallback();
		}
	}

	// ---------------------------------------------------------------------------------------------
	private void OnCancelClick()
	{
		Close();
	}

	// ---------------------------------------------------------------------------------------------
	private void Close()
	{
		m_oOnOkCallback = null;
		gameObject.SetActive(false);
		m_oAllButtonActivation.ReactivateButtons();
	}
}
