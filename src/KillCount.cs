/*
 * Shows a kill count as plain text in its linked UI Text.
 */
using UnityEngine;

public class KillCount : MonoBehaviour 
{
	public UnityEngine.UI.Text	m_oTextNbKill;

	public void SetNbKill(int iNbKill)
	{
		m_oTextNbKill.text = iNbKill.ToString();
	}
}
