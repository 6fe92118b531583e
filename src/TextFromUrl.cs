/*
 * Fetches text from m_oUrl once at start with the WWW class and shows it in the TextMeshPro label.
 * On error it only logs and leaves the label unchanged.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class TextFromUrl : MonoBehaviour
{
	public string m_oUrl = string.Empty;
	public TextMeshProUGUI m_oTextUI;

	private string m_oTextFromWWW;

	private void Start()
	{
		StartCoroutine(GetTextFromURL());
	}

	IEnumerator GetTextFromURL()
	{
		WWW www = new WWW(m_oUrl);
		yield return www;
		if (www.error != null)
		{
			Debug.Log("Can't retreive text from " + m_oUrl);
		}
		else
		{
			m_oTextUI.text = www.text;
		}
	} 
}
