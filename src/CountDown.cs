/*
 * Shows a localized countdown text that replaces its [TIME] placeholder with the remaining whole
 * seconds, once per second.
 */
using UnityEngine;
using System.Collections;

public class CountDown : MonoBehaviour {

	public tk2dTextMesh				m_oCountDownText;
	public LocalizeManager.TextId	m_oTextCountDown;

	public void StartCountDown (float fTime) {
		StartCoroutine(StartCountDownCoroutine(fTime));
	}

	IEnumerator StartCountDownCoroutine(float fTime)
	{
		while (fTime > 0)
		{
			// The time is truncated to an int. A start of 3.5 shows 3, 2, 1, then 0, and the loop
			// ends once the value reaches -0.5.
			m_oCountDownText.text = Managers.m_oLocalizeManager.GetText(m_oTextCountDown).Replace("[TIME]", ((int)fTime).ToString());
			m_oCountDownText.Commit();
			yield return new WaitForSeconds(1.0f);
			fTime--;
		}
	}
}
