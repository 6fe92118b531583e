/*
 * Office panel that shows one child of a sequence at a time. It fades in over one second before
 * revealing its backgrounds and first step, and fades out before hiding.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class EvilOffice : InGamePanel
{
	public GameObject[] m_oGameObjectSequence;//0 is main, x are content

	public GameObject[] m_oBackGround;

	protected void SetSequence(int iIndex)
	{
		for (int i = 0; i < m_oGameObjectSequence.Length; i++)
		{
			if (i == iIndex)
				m_oGameObjectSequence[i].SetActive(true);
			else
				m_oGameObjectSequence[i].SetActive(false);
		}
	}

	public override void Show()
	{
		base.Show();
		// -1 matches no index, so every step stays hidden during the fade.
		SetSequence(-1);
		StartCoroutine(FadeToOffice());
		for (int i = 0; i < m_oBackGround.Length; i++)
		{
			m_oBackGround[i].SetActive(false);
		}
	}

	IEnumerator FadeToOffice()
	{
		GlobalTools.m_oFadeAnim.FadeInFullScreen();
		yield return StartCoroutine(MonoExt.WaitTimeScaleIndependant(this, 1));
		GlobalTools.m_oFadeAnim.FadeOutFullScreen();
		for (int i = 0; i < m_oBackGround.Length; i++)
		{
			m_oBackGround[i].SetActive(true);
		}
		SetSequence(0);
	}

	public void OnLeaveOffice()
	{
		StartCoroutine(FadeLeaveOffice());
	}

	IEnumerator FadeLeaveOffice()
	{
		GlobalTools.m_oFadeAnim.FadeInFullScreen();
		yield return StartCoroutine(MonoExt.WaitTimeScaleIndependant(this, 1));
		GlobalTools.m_oFadeAnim.FadeOutFullScreen();
		// Hide runs only after the one-second real-time wait.
		Hide();
	}
}
