/*
 * Plays a scripted dialog by starting one inherited Talk text coroutine per index of three
 * parallel arrays, all launched together.
 */
using UnityEngine;

public class Dialog : Talk {

	
	public float[] m_fTextDisplayTime;
	public GameObject[] m_oSpeakerList;
	public LocalizeManager.TextId[] m_eTextIdList;

	private const float F_DIALOG_PRIORITY = 2f;
	public void StartDialog()
	{
		// All three arrays must have the same length, one entry per spoken line.
		Error.Assert(m_fTextDisplayTime.Length == m_oSpeakerList.Length && m_oSpeakerList.Length == m_eTextIdList.Length);
		for (int i = 0; i < m_fTextDisplayTime.Length; i++)
		{
			// Each delay counts from this call, not from the end of the previous line.
			StartCoroutine(DisplayTextOnVictim(m_fTextDisplayTime[i], m_oSpeakerList[i], m_eTextIdList[i], F_DIALOG_PRIORITY));
		}
	}
}
