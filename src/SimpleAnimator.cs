/*
 * Plays a sprite-frame animation on a UI Image or, failing that, a SpriteRenderer. OnEnable
 * re-enables the renderer and, when m_bPlayOnEnable is set, starts the Playing coroutine. That
 * coroutine advances frames at m_iFramePerSecond, wrapping or ping-ponging, and counts one loop
 * every frame-list-length steps. Stop only sets a flag that the coroutine checks. TestPlay steps
 * forward one frame per call, for inspection.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class SimpleAnimator : MonoBehaviour {

	public bool m_bPlayOnEnable = true;
	public Sprite[] m_oFrameList;
	public int m_iFramePerSecond = 10;
	/// <summary>
	/// Number of loops before stopping; -1 plays forever.
	/// </summary>
	public int m_iNbLoop = 1;
	public LoopType m_eLoopType;
	public bool m_bRandomFrameStart;
	private Image m_oImage;
	private SpriteRenderer m_oSprite;
	private bool m_bStop = false;
	public bool m_bHideOnFinished = false;

	public int m_iDebugIndex = 0;

	private void OnEnable()
	{
		m_oImage = GetComponent<Image>();
		m_oSprite = GetComponent<SpriteRenderer>();

		if (m_oImage != null)
		{
			m_oImage.enabled = true;
		}
		else
		{ 
			m_oSprite.enabled = true;
		}

		if (m_bPlayOnEnable)
		{
			StartCoroutine(Playing());
		}
	}

	[AdvancedInspector.Inspect]
	private void TestPlay()
	{
		m_oImage = GetComponent<Image>();
		m_oSprite = GetComponent<SpriteRenderer>();

		m_iDebugIndex = (m_iDebugIndex + 1) % m_oFrameList.Length;
		SetFrame(m_iDebugIndex);
	}

	private IEnumerator Playing()
	{
		float fStartTime = Time.time;
		float fDeltaTime = 1 / (float)m_iFramePerSecond;
		int iNbLoop = m_iNbLoop;
		int Index = 0;
		m_bStop = false;
		int iDirection = 1;
		int iIndexGrow = 0;
		bool bNewLoop = false;

		if (m_bRandomFrameStart)
		{
			Index = UnityEngine.Random.Range(0, m_oFrameList.Length);
		}
		SetFrame(Index);

		while(m_bStop == false)
		{
			// Catches up on every frame tick elapsed since the last frame, so a slow frame skips
			// frames but keeps time.
			while (Time.time > fStartTime + fDeltaTime && m_bStop == false)
			{
				fStartTime += fDeltaTime;

				// Ping-pong turns around at either end instead of wrapping.
				if (m_eLoopType == LoopType.PING_PONG && (Index + iDirection < 0 || Index + iDirection >= m_oFrameList.Length))
				{
					iDirection = -iDirection;
				}
				// Adding Length before the modulo keeps the index non-negative. In wrap mode with
				// 4 frames, index 3 advances to 0.
				Index = (Index + iDirection + m_oFrameList.Length) % m_oFrameList.Length;
				iIndexGrow++;
				// A loop is counted after Length steps in either direction, so 4 frames in
				// ping-pong count a loop every 4 advances.
				bNewLoop = iIndexGrow % m_oFrameList.Length == 0;
				if (bNewLoop)
				{
					iIndexGrow = 0;
					iNbLoop--;
					// With m_iNbLoop of 2, playback stops after the second loop completes; -1
					// never stops.
					m_bStop = m_bStop || (m_iNbLoop != -1 && iNbLoop <= 0);
				}
				bNewLoop = false;
			}

			// The frame reached when stopping is not drawn, so the last shown frame stays on
			// screen.
			if (m_bStop == false)
			{
				SetFrame(Index);
				yield return null;
			}
		}

		// Hides whichever renderer was found, once the loop has ended through Stop or the loop
		// count.
		if (m_bHideOnFinished)
		{
			if (m_oImage != null)
			{
				m_oImage.enabled = false;
			}
			else
			{
				m_oSprite.enabled = false;
			}
		}
	}


	public void Stop()
	{
		m_bStop = true;
	}

	public void SetFrame(int iFrame)
	{
		if (m_oImage != null)
		{
			m_oImage.sprite = m_oFrameList[iFrame];
		}
		else
		{
			m_oSprite.sprite = m_oFrameList[iFrame];
		}
	}
}
