/*
 * Overlay box that only sets one text field, used for plain tooltip strings.
 */
using UnityEngine;
using TMPro;

public class OverlayBoxSimpleText : OverlayBox
{
	public TextMeshProUGUI m_oText;

	public void SetText (string oText)
	{
		m_oText.text = oText;
	}
}
