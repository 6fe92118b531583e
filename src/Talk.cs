/*
 * Shows localized speech bubbles over characters for a limited time, with at most one line per
 * character at once. A static table of ten slots, shared by all Talk components, records who is
 * speaking and at what priority. DisplayTextOnVictim waits, then lets a strictly higher-priority
 * line end the current one and claims a free slot. It takes a bubble from the pool and follows the
 * character until time runs out, the slot is deactivated or the character is disabled, then frees
 * the slot.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Talk : MonoBehaviour {

    private struct SpeakAction
    {
        public GameObject oCharaterSpeaking;
        public float fPriority;
        public bool bActive;
    }

	private const float DIALOG_TEXT_DISPLAY_DURATION = 3f;

	public PoolManager m_oDialogueVictimGUI;
	
	/// <summary>
	/// Shared by all instances. A slot is free only when it is inactive and holds no character, the
	/// state SupressSpeakActionInList restores.
	/// </summary>
	private static SpeakAction[] m_oCharacterSpeaking = new SpeakAction[10];
	// Use this for initialization
	void Start () {
		// Clears the active flag of every shared slot whenever any Talk starts, including slots of
		// lines already running.
		for(int i = 0; i < m_oCharacterSpeaking.Length; i++)
		{
			m_oCharacterSpeaking[i].bActive = false;
		}
	}

	public IEnumerator DisplayTextOnVictim(float fTime, GameObject oCharacter, LocalizeManager.TextId eTextID, float fPriority)
    {
		yield return new WaitForSeconds(fTime);
		int iIndex = GetSpeakActionInListIndex(oCharacter);
		// A character already speaking at equal or higher priority makes this line drop out. For
		// example, a dialog line at 2 replaces a random line at 1, while a second random line at 1
		// is dropped. The replaced coroutine sees its slot deactivated and frees it on its next
		// frame.
		if(iIndex >= 0)
		{
			if(m_oCharacterSpeaking[iIndex].fPriority < fPriority)
			{
				m_oCharacterSpeaking[iIndex].bActive = false;
			}
			else
			{
				yield break;
			}
		}

        int iNewIndex = AddSpeakActionInList(oCharacter, fPriority);
        // Every slot is taken, so the line is skipped.
        if (iNewIndex < 0)
        {
            yield break;
        }

        GameObject oDialogTextBox = m_oDialogueVictimGUI.GetFreeGameObject();
        Text m_TextDialog = oDialogTextBox.GetComponentInChildren<Text>();

        m_TextDialog.text = Managers.m_oLocalizeManager.GetText(eTextID);

        float currentTime = Time.time;
        // The loop ends after 3 seconds, when a higher-priority line deactivates the slot, or when
        // the character leaves the active hierarchy.
        while (currentTime + DIALOG_TEXT_DISPLAY_DURATION > Time.time && m_oCharacterSpeaking[iNewIndex].bActive == true && oCharacter.gameObject.activeInHierarchy == true)
        {

            oDialogTextBox.transform.position = oCharacter.transform.position;
            yield return null;
        }

        oDialogTextBox.gameObject.SetActive(false);

		// Frees the slot so the character can speak again.
		SupressSpeakActionInList(iNewIndex);
    }

    private int GetSpeakActionInListIndex(GameObject oCharacter)
    {
		for(int i = 0; i < m_oCharacterSpeaking.Length; i++)
		{
			if(m_oCharacterSpeaking[i].oCharaterSpeaking == oCharacter)
			{
				return i;
			}
		}
		return -1;
    }

	private int AddSpeakActionInList(GameObject oCharacter, float fPriority)
	{
		for(int i = 0; i < m_oCharacterSpeaking.Length; i++)
		{
			if(m_oCharacterSpeaking[i].bActive == false && m_oCharacterSpeaking[i].oCharaterSpeaking == null)
			{
				m_oCharacterSpeaking[i].oCharaterSpeaking = oCharacter;
				m_oCharacterSpeaking[i].fPriority = fPriority;
				m_oCharacterSpeaking[i].bActive = true;
				return i;
			}
		}
		return -1;
	}

	private void SupressSpeakActionInList(int iIndex)
	{
		if(iIndex >= 0)
		{
			m_oCharacterSpeaking[iIndex].oCharaterSpeaking = null;
			m_oCharacterSpeaking[iIndex].fPriority = 0;
			m_oCharacterSpeaking[iIndex].bActive = false;
		}
	}

}
