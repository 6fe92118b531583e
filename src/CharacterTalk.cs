/*
 * Shows a speech bubble after a delay, for 1 second plus 0.2 seconds per letter. A new request
 * replaces the current one only when nothing is showing or its priority is strictly higher. Each
 * request bumps a counter so older coroutines do not hide newer text.
 */
using UnityEngine;
using System.Collections;

public class CharacterTalk : MonoBehaviour 
{
	public tk2dTextMesh m_oText;
	public GameObject m_oDisplay;

	[HideInInspector]
	public int		m_iIndexText;
	[HideInInspector]
	public TalkPriority m_ePriority;
	[HideInInspector]
	public bool		m_bDisplaying;

	private const float F_TEXT_LETTER_TO_READ_SPEED = 0.2f;

	void OnEnable () 
	{
		m_oDisplay.gameObject.SetActive(false);
	}
	
	
	public void DisplayText(float fDecal, string oText, TalkPriority ePriority)
	{
		// A request of equal or lower priority is dropped, and nothing starts while the object is
		// inactive, since coroutines need an active object.
		if(!m_bDisplaying || m_bDisplaying && ePriority > m_ePriority)
		{
			if(gameObject.activeInHierarchy)
			{
				m_ePriority = ePriority;
				StartCoroutine(DisplayTextCorutine(fDecal, oText));
			}
		}
	}

	public IEnumerator DisplayTextCorutine(float fDecal, string oText)
	{
		// The copy taken below lets this coroutine detect later that a newer request superseded
		// it.
		m_iIndexText++;
		int iCurrentindexText = m_iIndexText;
		m_bDisplaying = true;
		yield return new WaitForSeconds(fDecal);
		m_oDisplay.gameObject.SetActive(true);
		m_oText.text = oText;
		// A 10-letter text stays for 1 + 10 × 0.2 = 3 seconds.
		float fDuration = 1f +oText.Length * F_TEXT_LETTER_TO_READ_SPEED;
		yield return new WaitForSeconds(fDuration);
		if(iCurrentindexText == m_iIndexText)	// if current index change, new request display
		{
			m_oDisplay.gameObject.SetActive(false);
			m_ePriority = TalkPriority.NONE;
			m_bDisplaying = false;
		}
	}
}
