/*
 * Sets the localized string for m_oLocalizeEnum on each TextMeshPro, UI Text or tk2d text mesh
 * component the object carries. It runs once on Awake and again whenever RefreshText is invoked
 * from the inspector. GetText is virtual, so subclasses can supply other text.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class TextLoc : MonoBehaviour {


	public LocalizeEnum m_oLocalizeEnum;
	private TextMeshProUGUI m_oTextMeshPro;

	private Text m_oText;
	private tk2dTextMesh m_oTk2DText;

	// Use this for initialization
	void Awake ()
	{
		RefreshText(false);
	}
	
	[AdvancedInspector.Inspect]
	protected void RefreshText()
	{
		RefreshText(true);
    }

	private void RefreshText(bool bForceRefresh)
	{
		m_oTextMeshPro = gameObject.GetComponent<TextMeshProUGUI>();
		if (m_oTextMeshPro != null)
		{
			m_oTextMeshPro.text = GetText();
		}

		m_oText = gameObject.GetComponent<Text>();
		if (m_oText != null)
		{
			m_oText.text = GetText();
			// Toggling the Text component off and on makes it rebuild with the new string when
			// refreshed from the inspector.
			if(bForceRefresh)
            {
				m_oText.enabled = false;
				m_oText.enabled = true;
            }
		}

		m_oTk2DText = gameObject.GetComponent<tk2dTextMesh>();
		if (m_oTk2DText != null)
		{
			m_oTk2DText.text = GetText();
		}
	}

	public virtual string GetText()
    {
		return ScriptLocalization.GeTerm(m_oLocalizeEnum);
	}
}
