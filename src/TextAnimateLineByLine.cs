using UnityEngine;
using System.Collections;


//=======================================================================
/// TextAnimateLineByLine :
/// This script animates the text of a tk2dTextMesh and displays it line
/// by line, at a random speed between the minimum and maximum line speeds.
//=======================================================================
public class TextAnimateLineByLine : MonoBehaviour
{
	private tk2dTextMesh m_oTextMesh;

	public float m_fTextMinLineSpeed = 0.5f;
	public float m_fTextMaxLineSpeed = 2f;

	private int m_iCoroutineIndex;

	private string m_sFullText;

	private const float F_DELTA_TIME_REFRESH = 0.01f; // 0.01 s
	private const float F_DELTA_TIME_REFRESH_RANDOM = 2f;

	/// <summary>
	/// OnEnable
	/// Will start the text animation.
	/// </summary>
	private void OnEnable()
	{
		m_oTextMesh = GetComponent<tk2dTextMesh>();

		m_iCoroutineIndex++;
		StartCoroutine(StartTextAnimation(m_iCoroutineIndex));
	}	

	/// <summary>
	/// OnDisable
	/// Puts back the full text if the animation was still running.
	/// </summary>
	private void OnDisable()
	{
		if (m_sFullText != null && m_oTextMesh != null)
		{
			m_oTextMesh.text = m_sFullText;
			m_sFullText = null;
		}
	}

	/// <summary>
	/// Each enable bumps the field index, so an older coroutine sees a mismatch in its loop test
	/// and stops, leaving only the newest animation running.
	/// </summary>
	private IEnumerator StartTextAnimation(int m_iCoroutineIndex)
	{
		int iCoroutineIndex = m_iCoroutineIndex;
		// The full text is kept aside before the mesh is blanked; disabling mid-animation
		// puts it back, so re-enabling captures the full text again.
		string sTextToDisplay = string.Copy(m_oTextMesh.text);
		m_sFullText = sTextToDisplay;
		m_oTextMesh.text = string.Empty;

		int iNbCharDisplayed = 0;
		float fNbDisplayedNextLine = 0;

        int iMaxChar = sTextToDisplay.Length;
		int iNbLineReturn = 0;
		float m_fRefreshRandomSpeed = 0;
		float m_fCurrentSpeed = Random.Range(m_fTextMinLineSpeed, m_fTextMaxLineSpeed);

		while (iNbCharDisplayed < iMaxChar && iCoroutineIndex == this.m_iCoroutineIndex)
        {
			m_oTextMesh.text = sTextToDisplay.Substring(0, iNbCharDisplayed);
			m_oTextMesh.ForceBuild();

			// The speed is re-rolled about every 2 s of simulated steps (200 steps of 0.01), not
			// of real time.
			if (m_fRefreshRandomSpeed > F_DELTA_TIME_REFRESH_RANDOM)
			{
				m_fRefreshRandomSpeed = 0;
				m_fCurrentSpeed = Random.Range(m_fTextMinLineSpeed, m_fTextMaxLineSpeed);
			}
			else
			{
				m_fRefreshRandomSpeed += F_DELTA_TIME_REFRESH;
			}
			
			// With speed 2 lines/s and 0.01 s steps, a new line is revealed every 50 steps; text
			// with no newline appears all at once on the first reveal.
			fNbDisplayedNextLine += m_fCurrentSpeed * F_DELTA_TIME_REFRESH;
			if (fNbDisplayedNextLine > 1)
			{
				// Starting the search one past the current index skips the newline already shown,
				// so each reveal adds exactly one line.
				iNbCharDisplayed = sTextToDisplay.IndexOf('\n', iNbCharDisplayed + 1);
				if (iNbCharDisplayed < 0)
				{
                    iNbCharDisplayed = iMaxChar;
                }

				fNbDisplayedNextLine--;
				iNbLineReturn++;
			}

			yield return new WaitForSeconds(F_DELTA_TIME_REFRESH);
        }

		// The full text is always set at the end, including when a newer coroutine cut this one
		// short.
		m_oTextMesh.text = sTextToDisplay;
		m_oTextMesh.ForceBuild();
		if (iCoroutineIndex == this.m_iCoroutineIndex)
		{
			m_sFullText = null;
		}

    }
}
