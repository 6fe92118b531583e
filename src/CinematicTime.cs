/*
 * Plays a timed cinematic in which each stage shows its pages and starts its sprite animations for
 * a fixed duration. After that duration the stage may be hidden before the next stage starts. On
 * enable every stage is hidden, and Play starts if m_bStartOnEnable is set. Play measures time
 * from level load or from real time. Stop breaks the loop without the end callback; finishing
 * every stage invokes m_oEndCinematic. Two methods marked with AdvancedInspector's Inspect
 * attribute step through the stages by hand using m_iStageDisplay.
 */
using UnityEngine.Events;
using UnityEngine.UI;
using System.Collections;

public class CinematicTime : UnityEngine.MonoBehaviour
{
	[UnityEngine.HideInInspector]
	public ToolExt.SimpleCallBack m_oEndCinematic = null;
	public bool m_bTimeScaleIndependent = false;

	[System.Serializable]
	public class CinematicStageTime
	{
		public UnityEngine.GameObject[] m_oPageObjects;
		public tk2dSpriteAnimator[] m_oAnimToplay;
		/// <summary>
		/// Seconds the stage stays up, counted in level time or real time depending on
		/// m_bTimeScaleIndependent.
		/// </summary>
		public float m_fDurationInGameSecond;
		public bool m_bHide = true;
	}

	public CinematicStageTime[] m_oStages;

	private bool m_bStop = false;
	public bool m_bStartOnEnable = true;
	/// <summary>
	/// Used only by the manual stepping methods; -1 means no stage has been shown through them yet.
	/// </summary>
	public int m_iStageDisplay = -1;

	private void OnEnable()
	{
		foreach(CinematicStageTime oStage in m_oStages)
		{
			HideStage(oStage);
		}
		if(m_bStartOnEnable)
		{
			StartPlay();
		}
	}

	public void StartPlay()
	{
		StartCoroutine(Play());
	}

	/// <summary>
	/// Sets m_bStop; the Play loop ends without calling m_oEndCinematic.
	/// </summary>
	public void Stop()
	{
		m_bStop = true;
	}

	private IEnumerator Play()
	{
		// Reset here so that a Stop from an earlier run doesn't end this run at once.
		m_bStop = false;
		float fCurrentTime = UnityEngine.Time.timeSinceLevelLoad;
		if(m_bTimeScaleIndependent)
		{
			fCurrentTime = UnityEngine.Time.realtimeSinceStartup;
		}
		foreach(CinematicStageTime oCinematicStageTime in m_oStages)
		{
			DisplayStage(oCinematicStageTime);
			if(m_bTimeScaleIndependent)
			{
				while(!m_bStop && UnityEngine.Time.realtimeSinceStartup < fCurrentTime+oCinematicStageTime.m_fDurationInGameSecond)
				{
					yield return null;
				}
			}
			else
			{
				while(!m_bStop && UnityEngine.Time.timeSinceLevelLoad < fCurrentTime+oCinematicStageTime.m_fDurationInGameSecond)
				{
					yield return null;
				}
			}
			if(m_bStop)
			{
				yield break;
			}
			// The start is advanced by the duration rather than re-read from the clock, so frame
			// overshoot doesn't build up. Example: with stages of 2 s and 3 s starting at 10, the
			// second stage ends at 15 even if the first wait exited at 12.02.
			fCurrentTime += oCinematicStageTime.m_fDurationInGameSecond;

			if(oCinematicStageTime != null && oCinematicStageTime.m_bHide)
			{
				HideStage(oCinematicStageTime);
			}
		}

		if(m_oEndCinematic != null)
		{
			m_oEndCinematic();
		}
	}

	private void DisplayStage(CinematicStageTime oCinematicStageTime)
	{
		foreach(UnityEngine.GameObject oPage in oCinematicStageTime.m_oPageObjects)
		{
			oPage.SetActive(true);
		}
		foreach(tk2dSpriteAnimator oAnim in oCinematicStageTime.m_oAnimToplay)
		{
			oAnim.Play();
		}
	}

	/// <summary>
	/// Only pages are hidden; animations started by DisplayStage keep running.
	/// </summary>
	private void HideStage(CinematicStageTime oCinematicStageTime)
	{
		foreach(UnityEngine.GameObject oPage in oCinematicStageTime.m_oPageObjects)
		{
			oPage.SetActive(false);
		}
	}

	[AdvancedInspector.InspectAttribute]
	private void DisplayNextStage()
	{
		if(m_iStageDisplay != -1)
		{
			HideStage(m_oStages[m_iStageDisplay]);
		}
		
		// Wraps forward: from -1 this shows stage 0, and from the last stage it goes back to 0.
		m_iStageDisplay = (m_iStageDisplay+1)%m_oStages.Length;

		DisplayStage(m_oStages[m_iStageDisplay]);
	}

	[AdvancedInspector.InspectAttribute]
	private void DisplayPrevStage()
	{
		if(m_iStageDisplay != -1)
		{
			HideStage(m_oStages[m_iStageDisplay]);
		}
		// C# remainder keeps the sign, so the result can be negative and the check below corrects
		// it. From 0 with 3 stages, -1 becomes 2; from -1, -2 becomes 1.
		m_iStageDisplay = (m_iStageDisplay-1)%m_oStages.Length;
		if(m_iStageDisplay < 0)
		{
			m_iStageDisplay += m_oStages.Length;
		}
		
		DisplayStage(m_oStages[m_iStageDisplay]);
	}
}
