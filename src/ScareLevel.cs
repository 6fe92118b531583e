/*
 * Shows a scare marker: hidden at exactly 0, "!" in the scared colour at the end scale from 1 up,
 * and otherwise "?" in the afraid colour.
 */
using UnityEngine;
using TMPro;

public class ScareLevel : MonoBehaviour {

	public TextMeshProUGUI m_oScareText;

	public Vector3 m_vStartScale;
	public Vector3 m_vEndScale;

	public Color m_oAfraidColor;
	public Color m_oScaredColor;

	public void SetScareLevel(float fLevel)
	{
        if(fLevel == 0.0f)
        {
            m_oScareText.gameObject.SetActive(false);
        }
        else if(fLevel >= 1.0f)
		{
            m_oScareText.gameObject.SetActive(true);
            m_oScareText.text = "!";
			m_oScareText.transform.localScale = m_vEndScale;
			m_oScareText.color = m_oScaredColor;
		}
		else
		{
			m_oScareText.color = m_oAfraidColor;
            m_oScareText.gameObject.SetActive(true);
            m_oScareText.text = "?";
			// Vector3.Lerp clamps its factor to 0..1, so 0.5 gives the midway scale and a negative
			// level gives the start scale.
			m_oScareText.transform.localScale = Vector3.Lerp(m_vStartScale, m_vEndScale, fLevel);
		}
	}
}
