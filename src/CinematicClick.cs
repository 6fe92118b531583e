/*
 * Steps a click-driven cinematic through an array of stages, each a set of page objects and sprite
 * animations. On enable every page is hidden and the component joins a static list; Start then
 * shows stage 0. OnNextPage first forces any TextAnimate text to finish and advances only when all
 * of it was already complete, so one click completes the text and the next moves on. Advancing
 * from the last stage, or calling Skip, invokes the end delegate instead. Each stage activation
 * notifies page-change listeners such as CinematicButton.
 */
using UnityEngine.UI;
using System.Collections.Generic;

[System.Serializable]
public class CinematicStage
{
	public UnityEngine.GameObject[] m_oPageObjects;
	public tk2dSpriteAnimator[] m_oAnimToplay;
	/// <summary>
	/// When true, leaving this stage hides its pages and resets its animations; when false they
	/// stay on screen under the next stage.
	/// </summary>
	public bool m_bHide = true;
}

public class CinematicClick : UnityEngine.MonoBehaviour
{
	public CinematicStage[] m_oCinematicStage;
	public int m_iStage = 0;
	public delegate void OnCinematicClickEnd();
	public OnCinematicClickEnd m_oOnCinematicClickEnd = null;
	
	public ToolExt.SimpleCallBack m_oOnPageChangeCallBack = null;
	
	/// <summary>
	/// Holds every enabled instance; entries are added in OnEnable and removed in OnDisable.
	/// </summary>
	public static List<CinematicClick> m_oCinemtaicList = new List<CinematicClick>();
	
	private void OnEnable()
	{
		m_oCinemtaicList.Add(this);
		for(int i = 0; i < m_oCinematicStage.Length; ++i)
		{
			foreach(UnityEngine.GameObject oPage in m_oCinematicStage[i].m_oPageObjects)
			{
				oPage.SetActive(false);
			}
		}
	}

	private void OnDisable()
	{
		m_oCinemtaicList.Remove(this);
	}

	private void Start()
	{
		ActiveStage(0);
	}

	public void StartCinematic()
	{
		m_iStage = 0;
		ActiveStage(m_iStage);
	}

	public void OnNextPage()
	{
		//Check if all text is display fully.
		bool bAllTextFull = true;
		foreach(UnityEngine.GameObject oPage in m_oCinematicStage[m_iStage].m_oPageObjects)
		{
			TextAnimate[] oTextAnimateList = oPage.GetComponentsInChildren<TextAnimate>();
			
			foreach(TextAnimate oText in oTextAnimateList)
			{
				// Completion is read before it is forced, so the result reflects the state at
				// click time.
				bAllTextFull &= oText.IsDisplayFullText();
				oText.ForceDisplayFullText();
			}
		}

		if(bAllTextFull)
		{
			AddStage();
		}

	}

	public void OnPrevPage()
	{
		// Hides the current stage only when a step back follows, so pressing back on the first
		// page leaves it visible.
		if(m_iStage != -1 && !IsFirstPage() && m_oCinematicStage[m_iStage].m_bHide)
		{
			HideStage(m_iStage);
		}

		if(!IsFirstPage())
		{
			m_iStage--;

			ActiveStage(m_iStage);	
		}

		
	}

	private void AddStage()
	{
		// This also runs on the last stage, so the final stage is cleared before the end callback
		// fires.
		if(m_iStage != -1 && m_oCinematicStage[m_iStage].m_bHide)
		{
			HideStage(m_iStage);
		}
		
		if(!IsLastPage())
		{
			m_iStage++;
			ActiveStage(m_iStage);
		}
		else
		{
			if(m_oOnCinematicClickEnd != null)
			{
				m_oOnCinematicClickEnd();
			}
		}
	}

	public void Skip()
	{
		if(m_oOnCinematicClickEnd != null)
		{
			m_oOnCinematicClickEnd();
		}
	}

	
	private void ActiveStage(int iStage)
	{
		// An out-of-range index only logs an error, and page-change listeners are still notified
		// below.
		if(iStage < m_oCinematicStage.Length)
		{
			foreach(UnityEngine.GameObject oPage in m_oCinematicStage[iStage].m_oPageObjects)
			{
				oPage.SetActive(true);
			}
			foreach(tk2dSpriteAnimator oAnim in m_oCinematicStage[iStage].m_oAnimToplay)
			{
				oAnim.Play();
			}
		}
		else
		{
			UnityEngine.Debug.LogError("index too high cinematic click");
		}

		if(m_oOnPageChangeCallBack != null)
		{
			m_oOnPageChangeCallBack();
		}
	}

	private void HideStage(int iStage)
	{
		foreach(UnityEngine.GameObject oPage in m_oCinematicStage[iStage].m_oPageObjects)
		{
			oPage.SetActive(false);
		}
		foreach(tk2dSpriteAnimator oAnim in m_oCinematicStage[iStage].m_oAnimToplay)
		{
			oAnim.StopAndResetFrame();
		}
	}

	public bool IsLastPage()
	{
		return m_iStage == (m_oCinematicStage.Length - 1);
	}
	public bool IsFirstPage()
	{
		return m_iStage == 0;
	}
}
