/*
 * When the config manager counts exactly one game played, deactivates the currently active buttons
 * and shows the listed messages; otherwise reactivates buttons and hides the messages.
 */
using UnityEngine;

public class EarlyAccessMessage : MonoBehaviour
{
	public GameObject[] m_oEarlyaAccessMEssage = null;

	private AllButtonActivation m_oActivateButton = new AllButtonActivation();

	private void Start()
	{
		if(Managers.m_oConfigManager.m_iNbGamePlayed == 1)
		{
			m_oActivateButton.DeactivateAllCurrentActiveButtons();
			foreach(GameObject oImage in m_oEarlyaAccessMEssage)
			{
				oImage.SetActive(true);
			}
		}
		else
		{
			HideAll();
		}
	}
	
	private void HideAll()
	{
		m_oActivateButton.ReactivateButtons();
		foreach(GameObject oImage in m_oEarlyaAccessMEssage)
		{
			oImage.SetActive(false);
		}
	}
}
