/*
 * Writes a rule label, or the text's original content, followed by the coloured evilium points of
 * one rule type and an evilium sprite.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class EviliumRulesInfo : MonoBehaviour
{
	public TextMeshProUGUI m_oNbEviliumText;
	public LocalizeEnum m_oRulesLoc;
	public RulesType m_oPointOfRulesType;
	private string m_sBaseText;

	void OnEnable()
	{
		// The rules data may not exist yet on the first enable, so the refresh waits one frame.
		if (RulesDataBase.Instance != null)
			RefreshNumber();
		else//Inital startup, data get initialized on Update()
			StartCoroutine(RefreshFirstUpdate());
	}

	IEnumerator RefreshFirstUpdate()
	{
		yield return null;
		RefreshNumber();
	}

	void RefreshNumber()
	{
		if (m_oRulesLoc != LocalizeEnum.NO_TEXT)
			m_oNbEviliumText.text = ScriptLocalization.GeTerm(m_oRulesLoc);
		else
			m_oNbEviliumText.text = m_sBaseText ?? (m_sBaseText = m_oNbEviliumText.text);
		if (m_oPointOfRulesType != RulesType.NO_RULES)
			m_oNbEviliumText.text += " " + MonoExt.GetRichTextColor(ColorManager.Black, RulesDataBase.Instance.Rows[m_oPointOfRulesType]._EvilPoint.ToString("+#;-#;0"))+ MonoExt.GetSpriteRichText("RESSOURCE_Evilium1");
	}
}
