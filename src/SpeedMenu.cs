/*
 * Drives the game's time scale from the Pause, accelerate, decelerate and max-speed buttons,
 * stepping through 0, 1, 2 and 5, and shows the current speed in four highlighted images and a
 * pause display. Update reads input each frame unless a full-screen panel has set
 * m_bPausePanelFullScreen. It then compares Time.timeScale with the last value seen, so the
 * highlight and pause effect refresh only when the speed changes, whoever changed it.
 */
using UnityEngine;
using UnityEngine.UI;

public class SpeedMenu : Singleton<SpeedMenu>
{
	public Image m_oPause;
	public Image m_oPlay;
	public Image m_oAccelerateModerate;
	public Image m_oAccelerateFast;
	public PauseFX m_oPauseFX;
	public GameObject m_oPauseDisplay;
	
	private float m_fAccelerateModerate = 2.0f;
	private float m_fAccelerateFast = 5.0f;
	/// <summary>
	/// Starts at -1, which no speed equals, so the first frame that reads input runs the refresh.
	/// </summary>
	private float m_fPreviousTimeScale = -1.0f;

	public bool m_bPausePanelFullScreen = false;
	
	void OnEnable()
	{
		m_bPausePanelFullScreen = false;
		SetTextHighlight();
	}
	
	void Update()
	{
		if(!m_bPausePanelFullScreen)
		{
			if(Input.GetButtonDown("Pause"))
			{
				if(Time.timeScale != 0)
					PauseTime();
				else
					PlayTime();
			}
			
			if(Input.GetButtonDown("TimeSpeedAccelerate"))
			{
				// Steps up through 0, 1, 2 and 5, then wraps back to pause; a scale set elsewhere
				// to another value matches no branch and stays as it is.
				if(Time.timeScale == 0.0f)
					Time.timeScale = 1.0f;
				else if(Time.timeScale == 1.0f)
					Time.timeScale = m_fAccelerateModerate;
				else if(Time.timeScale == m_fAccelerateModerate)
					Time.timeScale = m_fAccelerateFast;
				else if(Time.timeScale == m_fAccelerateFast)
					Time.timeScale = 0.0f;
			}
			
			if(Input.GetButtonDown("TimeSpeedDecelerate"))
			{
				// Steps down, wrapping from pause to the fast speed.
				if(Time.timeScale == m_fAccelerateFast)
					Time.timeScale = m_fAccelerateModerate;
				else if(Time.timeScale == m_fAccelerateModerate)
					Time.timeScale = 1.0f;
				else if(Time.timeScale == 1.0f)
					Time.timeScale = 0.0f;
				else if(Time.timeScale == 0.0f)
					Time.timeScale = m_fAccelerateFast;
			}

			if(Input.GetButtonDown("TimeSpeedMax"))
				Time.timeScale = m_fAccelerateFast;			

			if(Time.timeScale != m_fPreviousTimeScale)
			{
				SetTextHighlight();
				
				if(Managers.m_oConfigManager.m_bPauseFX)
				{
					// Effects toggle only when the speed moves into or out of zero, so a change
					// between nonzero speeds leaves them alone.
					if(m_fPreviousTimeScale == 0.0f && Time.timeScale != 0.0f)
					{
						m_oPauseFX.HidePauseFX();
					}

					if(m_fPreviousTimeScale != 0.0f && Time.timeScale == 0.0f)
					{
						m_oPauseFX.DisplayPauseFX();
					}				
				}
				else 
				{
					if(m_oPauseFX.m_bDisplayingFX)
						m_oPauseFX.HidePauseFX();			
				}

				m_fPreviousTimeScale  = Time.timeScale;
			}
		}
	}
	
	private void PauseTime()
	{
		Time.timeScale = 0.0f;
	}
	
	private void PlayTime()
	{
		Time.timeScale = 1.0f;
	}	
	
	private void AccelerateModerate()
	{
		Time.timeScale = m_fAccelerateModerate;
	}
	
	private void AccelerateFast()
	{
		Time.timeScale = m_fAccelerateFast;
	}
	
	private void SetTextHighlight()
	{
		m_oPause.color = Color.grey;
		m_oPlay.color = Color.grey;
		m_oAccelerateModerate.color = Color.grey;
		m_oAccelerateFast.color = Color.grey;

		m_oPauseDisplay.SetActive( false );
		
		if(Time.timeScale == 0.0f)
		{
			m_oPause.color = Color.white;
			m_oPauseDisplay.SetActive( true );
		}
		else if(Time.timeScale == 1.0f)
		{
			m_oPlay.color = Color.white;
		}
		else if(Time.timeScale == m_fAccelerateModerate)
		{
			m_oAccelerateModerate.color = Color.white;
		}
		else if(Time.timeScale == m_fAccelerateFast)
		{
			m_oAccelerateFast.color = Color.white;
		}
	}
	
	public void SetPauseInPanelScreen()
	{
		// Hides the pause display and stops input reading until RemovePauseInPanelScreen turns it
		// back on and rebuilds the highlight.
		m_bPausePanelFullScreen = true;
		m_oPauseDisplay.SetActive( false );		
	}
	
	public void RemovePauseInPanelScreen()
	{
		m_bPausePanelFullScreen = false;
		SetTextHighlight();
	}
}
