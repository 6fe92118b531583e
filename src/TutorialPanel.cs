/*
 * Runs a tutorial cinematic as a pause. ShowTutorial turns off active buttons, starts the
 * cinematic and sets time scale to zero. The cinematic's end event calls HideTutorial, which turns
 * the buttons back on, hides the cinematic and restores the saved time scale.
 */
using UnityEngine;

//-----------------------------------------------------------
// Description : Everything is managed in the Cinematic. 
//-----------------------------------------------------------
public class TutorialPanel : MonoBehaviour
{
    public CinematicClick m_oCinematicClick;

    AllButtonActivation m_oAllButton = new AllButtonActivation();
    private float m_fTempOldTimeScale = 1;

    private void Awake()
    {
        // Subscribed for the component's whole lifetime, not only while it is enabled.
        m_oCinematicClick.m_oOnCinematicClickEnd += OnEndTutorial;
    }

	private void Start ()
    {
    }

    private void OnDestroy()
    {
        m_oCinematicClick.m_oOnCinematicClickEnd -= OnEndTutorial;
    }

    private void OnEndTutorial()
    {
        HideTutorial();
    }

	public void ShowTutorial()
    {
        m_oAllButton.DeactivateAllCurrentActiveButtons();
        m_oCinematicClick.gameObject.SetActive(true);
		m_oCinematicClick.StartCinematic();
		m_fTempOldTimeScale = Time.timeScale;
		Time.timeScale = 0.0f;
    }

	public void HideTutorial()
    {
        m_oAllButton.ReactivateButtons();
        m_oCinematicClick.gameObject.SetActive(false);
		Time.timeScale = m_fTempOldTimeScale;
	}
}
