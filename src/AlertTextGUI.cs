/*
 * Draws one floating alert text; each frame it counts down the display time, fades the text,
 * slides it to its stack slot and hides it when done.
 */
using UnityEngine;
using TMPro;

public class AlertTextGUI : MonoBehaviour 
{
	public TextMeshProUGUI m_oText;

	public AlertTextManager.AlertText m_oAlertText;

	const float F_SMOOTH_MOVE_Y=5.0f;
	const float F_ALPHA=0.7f;
	public void SetAlertText(AlertTextManager.AlertText oAlertText)
	{
		m_oAlertText=oAlertText;
		m_oText.text=m_oAlertText.m_oMessageText;

		switch (oAlertText.m_oAlertTextType)
		{
			case AlertTextManager.AlertTextType.INFO:
				m_oText.color=new Color(1.0f,1.0f,1.0f, F_ALPHA);
			break;
			case AlertTextManager.AlertTextType.WARNING:
				m_oText.color=new Color(1.0f,1.0f,0.0f, F_ALPHA);
			break;
			case AlertTextManager.AlertTextType.ALERT:
				m_oText.color=new Color(1.0f,0.0f,0.0f, F_ALPHA);
			break;
		}
	}
		
	void Update()
	{
		int iPosInList= Singleton<AlertTextManager>.m_sInstance.GetPosInList(m_oAlertText);
		float fDeltatimeNoScale=Time.deltaTime;
		// Divides out time scales above 1 so fast-forward does not shorten the display; slower
		// scales are not compensated.
		if (Time.timeScale > 1.0f)
			fDeltatimeNoScale /= Time.timeScale;
		
		m_oAlertText.m_fDisplayDurationLeft-=fDeltatimeNoScale;
		
		// Only positions 0 to 2, the three newest texts, stay visible; older and expired ones are
		// deactivated.
		if ((m_oAlertText.m_fDisplayDurationLeft>0) && (iPosInList< 3))
		{
			if (m_oAlertText.m_fDisplayDurationLeft< AlertTextManager.F_TEXT_FADE_DURATION)
			{
				// Fades over the last F_TEXT_FADE_DURATION seconds: 0.5 s left gives alpha 0.5 / 1
				// * 0.7 = 0.35.
				float fAlpha=m_oAlertText.m_fDisplayDurationLeft /AlertTextManager.F_TEXT_FADE_DURATION*F_ALPHA;
				m_oText.color=new Color(m_oText.color.r,m_oText.color.g,m_oText.color.b, fAlpha);
			}
		}
		else
		{
			gameObject.SetActive(false);
		}

		UpdatePos(iPosInList, fDeltatimeNoScale);
	}

	void UpdatePos(int iIndexPos, float fDeltatimeNoScale)
	{
		// Target height is -position * F_DECAL_Y, so position 2 sits at -36; each frame moves
		// min(1, dt * 5) of the remaining distance.
		float fAimedDecal=(-iIndexPos)*AlertTextManager.F_DECAL_Y;

		m_oAlertText.m_fDecal+=(fAimedDecal-m_oAlertText.m_fDecal)*Mathf.Min(1, fDeltatimeNoScale*F_SMOOTH_MOVE_Y);
		transform.localPosition =new Vector3(0,m_oAlertText.m_fDecal,0);
	}
}
