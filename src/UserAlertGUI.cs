/*
 * Drives one on-screen alert entry. It can show an icon or a title with a "more info" hint, a row
 * of overlapping item sprites, an optional countdown bar, and a two-second eased slide towards a
 * target position. Each layout refresh derives its widths from GetMessageWidth, so the title text
 * must be set before widths are computed, which is the order RefreshAll keeps. A click pans the
 * camera to an optional target object and toggles the alert's message box through
 * UserAlertManager. Archiving, whether by the countdown or by the box, closes the box and removes
 * the alert message.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class UserAlertGUI : MonoBehaviour
{
	/// <summary>
	/// ITEM_MESSAGE shows no title text and is sized from the parchment icon. ITEM_WITH_TITLE shows
	/// the title with the "more info" hint and is sized from the icon plus the title.
	/// </summary>
	public enum DisplayType
	{
		ITEM_WITH_TITLE,
		ITEM_MESSAGE,
	}

	public DisplayType m_eDisplayType = DisplayType.ITEM_MESSAGE;

	private GameObject m_oTargetObject;
	private Vector3 vLocalPositionTarget;

	private const float F_REFRESH_POSITION_DURATION = 2;
	private const float F_SMOOTH_FACTOR = 3;

	private const float F_LEFT_MARGIN_WIDTH = 25;
	private const float F_LEFT_MARGIN_WIDTH_MESSAGE = 22;

	private const float F_MARGIN_HEIGHT = 4;
	private const float F_APRCHEMIN_OPEN_HEIGHT = 40;


	public TextMeshProUGUI m_oTitleGUI;
	public Object2DInputEvent m_oInput;
	public Image m_oIconSprite;
	public Image m_oIconParchemin;
	public Sprite m_oIconSpriteParcheminOpen;
	public Sprite m_oIconSpriteParcheminClose;

	private List<GameObject> m_oSpriteList = new List<GameObject>();
	public ContentSizeFitter m_oSizerFitter;
	private SimpleTween<float> m_oSimpleTween;
	public Vector3 m_vMoveDelta;
	public Vector3 m_vMoveStartPosition;
	public string m_oTitle;
	public string m_oTextBoxMessage;
	private int[] m_iSpriteList;
	/// <summary>
	/// Horizontal space taken by the sprite row. It is used as the title's left margin so the text
	/// starts after the sprites.
	/// </summary>
	private float m_fSpriteListWidth;
	private float m_fDefaultMessageX;

	private const string COLOR_CLICK_MORE_INFO = " <color=#FFCD00FF>";


	private bool m_bMessageOpen;
	private bool m_bMessageRead;
	private UserAlertManager.AlertMessage m_oAlertMessage;
	public Image m_oCountDownBackGround;
	public Image m_oCountDownBackFilled;
	public GameObject m_oCrossClose;

	private void Awake()
	{
		// Cached once, so later layouts can reset the title to its original x whatever the sprite
		// row did.
		m_fDefaultMessageX = m_oTitleGUI.transform.localPosition.x;
	}

	/// <summary>
	/// Resets every per-alert field so a re-enabled object starts blank. It also registers the
	/// click input in the map editor's full-screen mask list, and OnDisable removes it again.
	/// </summary>
	private void OnEnable()
	{
		m_fSpriteListWidth = 0;
		m_oTargetObject = null;
		m_oTextBoxMessage = null;
		transform.localScale = Vector3.one;
		if (MapBuilderInteraction.m_sMapEditorInteraction != null)
			MapBuilderInteraction.m_sMapEditorInteraction.m_oInputFullScreen.m_oMaskList.Add(m_oInput);

		m_bMessageOpen = false;
		m_bMessageRead = false;

		m_oCountDownBackGround.gameObject.SetActive(false);
		m_oCountDownBackFilled.gameObject.SetActive(false);
		m_oCrossClose.gameObject.SetActive(false);
	}

	private void OnDisable()
	{
		if (MapBuilderInteraction.m_sMapEditorInteraction != null)
		{
			MapBuilderInteraction.m_sMapEditorInteraction.m_oInputFullScreen.m_oMaskList.Remove(m_oInput);
		}

		ClearSprite();
	}

	public void SetText(string oText)
	{
		m_oTitle = oText;
	}

	public void RefreshAll()
	{
		RefreshTitle();
		RefreshTextXPos();
		RefreshParcheminIcon();
		RefreshInPutWidth();
		RefreshCountDownFill();
	}
	void RefreshTitle()
	{
		if (m_eDisplayType == DisplayType.ITEM_MESSAGE)
		{
			m_oTitleGUI.text = string.Empty;
		}
		else if (m_eDisplayType == DisplayType.ITEM_WITH_TITLE)
		{
			m_oTitleGUI.text = m_oTitle + COLOR_CLICK_MORE_INFO + ScriptLocalization.GeTerm(LocalizeEnum.USER_MESSAGE_MORE_INFO) + "</color>";
		}
	}

	void RefreshInPutWidth()
	{
		// Sets the root width first, because the input's width is then taken from this transform's
		// world bounds.
		GetComponent<RectTransform>().sizeDelta = new Vector2(GetMessageWidth(), GetComponent<RectTransform>().sizeDelta.y);
		m_oInput.SetScaledWidth(transform.GetWorldBound().size.x);
		// An anchor of minus half the width centres the click area horizontally on the alert.
		m_oInput.SetScaledAnchorPos(new Vector2(-(1 * m_oInput.m_fWidth) / 2, 0));
		m_oInput.UpdateBoundingBox();
	}

	void RefreshTextXPos()
	{
		m_oTitleGUI.transform.localPosition = new Vector3(m_fDefaultMessageX, m_oTitleGUI.transform.localPosition.y, m_oTitleGUI.transform.localPosition.z);
		m_oTitleGUI.margin = new Vector4(m_fSpriteListWidth, 0, 0, 0);
	}


	/// <summary>
	/// Example: in title mode with a 30-wide icon and a 200-wide title, the width is 25 + 30 + 200
	/// = 255. In message mode with a 40-wide parchment, it is 22 + 40 = 62.
	/// </summary>
	float GetMessageWidth()
	{
		if (m_eDisplayType == DisplayType.ITEM_WITH_TITLE)
		{
			return F_LEFT_MARGIN_WIDTH + m_oIconSprite.GetComponent<RectTransform>().sizeDelta.x + m_oTitleGUI.rectTransform.sizeDelta.x;
		}
		else
		{
			return F_LEFT_MARGIN_WIDTH_MESSAGE + m_oIconParchemin.GetComponent<RectTransform>().sizeDelta.x;
		}
	}

	void RefreshParcheminIcon()
	{
	}

	public void SetTarget(float fTargetX, float fTargetY)
	{
		SetPositionAndTarget(transform.localPosition.x, transform.localPosition.y, fTargetX, fTargetY);
	}

	/// <summary>
	/// Stores the start position and the full delta, so UpdateMove can place the alert at start +
	/// delta × t. A tween already running is stopped first, so two tweens never fight over the
	/// position. The tween goes from 0 to 1 over 2 seconds with quadratic ease-out and ignores the
	/// time scale.
	/// </summary>
	public void SetPositionAndTarget(float fLocalStartX, float fLocalStartY, float fTargetX, float fTargetY)
	{
		transform.localPosition = new Vector3(fLocalStartX, fLocalStartY, 0);
		vLocalPositionTarget = new Vector3(fTargetX, fTargetY, transform.localPosition.z);
		m_vMoveDelta = vLocalPositionTarget - transform.localPosition;
		m_vMoveStartPosition = transform.localPosition;
		if (m_oSimpleTween != null)
		{
			m_oSimpleTween.StopTween();
		}
		m_oSimpleTween = new SimpleTween<float>(this, UpdateMove, SimpleTweenType.EASE_OUT_QUAD, 0, 1, F_REFRESH_POSITION_DURATION);
		m_oSimpleTween.StartTimeScaleIndependant();
	}

	public void SetTargetOnCick(GameObject oTarget)
	{
		m_oTargetObject = oTarget;
	}



	public void SetTextBoxMessageOnClick(string sText)
	{
		// A null text leaves the previous message in place.
		if (sText != null)
		{
			m_oTextBoxMessage = sText;
			RefreshTitle();
		}
	}

	public void SetCountDown(float fDurationInHour, bool bCloseOnCountDownFinished, bool bCountDownDisplay)
	{
		// A duration of zero or less starts no countdown. Use ForceRefreshCountDownToNoDuration
		// for that case.
		if (fDurationInHour > 0)
		{
			StartCoroutine(Counter(fDurationInHour, bCloseOnCountDownFinished, bCountDownDisplay));

		}
	}

	public void ForceRefreshCountDownToNoDuration(bool bCloseOnCountDownFinished, bool bCountDownDisplay)
	{
		// With a duration of 0 the counter loop is skipped. The title is refreshed right away and,
		// if asked, the alert is archived.
		StartCoroutine(Counter(0, bCloseOnCountDownFinished, bCountDownDisplay));
	}

	public void RefreshCountDownFill()
	{
		float fWidth = GetMessageWidth();
		m_oCountDownBackGround.rectTransform.sizeDelta = new Vector2(fWidth, m_oCountDownBackGround.rectTransform.sizeDelta.y);
		m_oCountDownBackFilled.rectTransform.sizeDelta = new Vector2(fWidth, m_oCountDownBackFilled.rectTransform.sizeDelta.y);
	}
	public void SetDisplayType(DisplayType eDisplayType)
	{
		m_eDisplayType = eDisplayType;
		RefreshTitle();
	}

	public void SetIcon(Sprite iIcon)
	{
		m_oIconSprite.sprite = iIcon;
	}

	/// <summary>
	/// Rebuilds the sprite row from sprite IDs. fFractionX is the share of each sprite's width by
	/// which the next one is shifted. Every sprite but the last adds width × fraction to the row
	/// width, and the last adds its full width. Example: three sprites 20 wide with fraction 0.5
	/// give 10 + 10 + 20 = 40.
	/// </summary>
	public void SetSpriteIDList(int[] iSpriteList, float fDecalY, float fFractionX)
	{
		m_fSpriteListWidth = 0;
		ClearSprite();
		if (iSpriteList != null && m_oSpriteList != null)
		{
			m_iSpriteList = iSpriteList;
			for (int iSpriteInt = 0; iSpriteInt < m_iSpriteList.Length; iSpriteInt++)
			{
				// Add all sprite
				AddSpriteAtEnd(m_iSpriteList[iSpriteInt]);
			}

			// Set pos
			float fPosX = m_fDefaultMessageX;
			for (int iSpriteInt = 0; iSpriteInt < m_iSpriteList.Length; iSpriteInt++)
			{
				if (m_oSpriteList[iSpriteInt] != null)
				{
					Vector3 vDesiredPosition = new Vector3(fPosX, fDecalY, 0);
					Image oImage = m_oSpriteList[iSpriteInt].GetComponent<Image>();
					float width = oImage.rectTransform.rect.width;
					fPosX += (width * fFractionX);

					if (iSpriteInt < m_iSpriteList.Length - 1)
						m_fSpriteListWidth += (width * fFractionX);
					else
						m_fSpriteListWidth += width;
				}
			}

			// Positions are applied now and again one frame later, when the new sprites' rect
			// widths may have been updated by layout.
			StartCoroutine(RePositioningSprite(iSpriteList, fDecalY, fFractionX));
			// The input width and the title margin are refreshed after m_fSpriteListWidth is
			// final.
			RefreshInPutWidth();
			RefreshTextXPos();
		}
		else
		{
			m_fSpriteListWidth = 0;
			RefreshInPutWidth();
			RefreshTextXPos();
		}
	}

	private IEnumerator RePositioningSprite(int[] iSpriteList, float fDecalY, float fFractionX)
	{
		RePositionSprite(iSpriteList, fDecalY, fFractionX);
		yield return null;
		RePositionSprite(iSpriteList, fDecalY, fFractionX);
	}

	private void RePositionSprite(int[] iSpriteList, float fDecalY, float fFractionX)
	{
		// Set pos
		float fPosX = m_fDefaultMessageX;
		for (int iSpriteInt = 0; iSpriteInt < m_iSpriteList.Length; iSpriteInt++)
		{
			Vector3 vDesiredPosition = new Vector3(fPosX, fDecalY, 0);
			Image oImage = m_oSpriteList[iSpriteInt].GetComponent<Image>();
			float width = oImage.rectTransform.rect.width;
			// Adding half the width turns the left edge into a centre position, so each sprite's
			// left side sits at fPosX.
			vDesiredPosition.x += width / 2;
			// The sprite is parented to this alert without keeping its world position, so
			// localPosition is relative to the alert.
			oImage.rectTransform.SetParent(transform, false);
			oImage.rectTransform.localPosition = vDesiredPosition;
			fPosX += (width * fFractionX);
		}
	}

	private void AddSpriteAtEnd(int iSpriteId)
	{
		if (GUIProvider.m_sGUIProvider != null)
		{
			GameObject oSpriteGameObject = GUIProvider.m_sGUIProvider.GetGUIOnInterface(GUIProvider.GUIType.USER_ALERT_SPRITE);
			Image oSprite = oSpriteGameObject.GetComponent<Image>();
			// The converter holds the current sprite, so SetSprite must come before
			// GetCurrentSpriteDef.
			UserAlertManager.m_sUserAlertManager.m_oSpriteConverter.SetSprite(iSpriteId);
			tk2dSpriteDefinition oSpriteDef = UserAlertManager.m_sUserAlertManager.m_oSpriteConverter.GetCurrentSpriteDef();

			// Builds a Unity sprite from the whole source texture of the tk2d definition, with the
			// centre of its untrimmed bounds as pivot.
			oSprite.sprite = Sprite.Create(
			  oSpriteDef.sourceTexture2D,
			  new Rect(0.0f, 0.0f, oSpriteDef.sourceTexture2D.width, oSpriteDef.sourceTexture2D.height),
			  oSpriteDef.GetUntrimmedBounds().center);

			m_oSpriteList.Add(oSpriteGameObject);
		}
	}

	/// <summary>
	/// Only deactivates the sprite objects and forgets them; it does not destroy them.
	/// </summary>
	private void ClearSprite()
	{
		foreach (GameObject oSpriteGameObject in m_oSpriteList)
		{
			oSpriteGameObject.SetActive(false);
		}
		m_oSpriteList.Clear();
	}

	public void SetAlertMessage(UserAlertManager.AlertMessage oAlertMessage)
	{
		m_oAlertMessage = oAlertMessage;
		// Later sprite-list changes on the message re-run the row layout here.
		m_oAlertMessage.m_oCallbackSpriteListChange += SetSpriteIDList;
		// The close cross is shown only when the message's button flags include the archive bit.
		if ((oAlertMessage.m_eBoxButton & MessageBoxButton.MESSAGE_BUTTON_ARCHIVE) != 0)
		{
			m_oCrossClose.gameObject.SetActive(true);
		}
	}

	private void UpdateMove(float fMove)
	{
		transform.localPosition = m_vMoveStartPosition + m_vMoveDelta * fMove;
	}


	/// <summary>
	/// The duration is in in-game hours. Each outer pass writes the text, then spends about one
	/// real second of frames converting each frame's delta time to in-game hours. Text example:
	/// 1.75 hours shows "1:45", and minutes are not zero-padded, so 1.05 shows "1:3". Fill example:
	/// starting at 2 hours with 0.5 left gives 1 − 0.25 = 0.75.
	/// </summary>
	IEnumerator Counter(float fDurationInHour, bool bArchiveCountDownFinished, bool bCountDownDisplay)
	{
		if (bCountDownDisplay)
		{
			m_oCountDownBackGround.gameObject.SetActive(true);
			m_oCountDownBackFilled.gameObject.SetActive(true);
		}

		float fStartDuration = fDurationInHour;
		while (fDurationInHour > 0f)
		{
			if (bCountDownDisplay)
			{
				int iHour = (int)fDurationInHour;
				int iMinutes = (int)((fDurationInHour - Mathf.Floor(fDurationInHour)) * 60);
				StringBuilder oTimeString = new StringBuilder();
				oTimeString.AppendFormat("{0}{1}{2}</color> {3}:{4}", m_oTitle, COLOR_CLICK_MORE_INFO, ScriptLocalization.GeTerm(LocalizeEnum.USER_MESSAGE_MORE_INFO), iHour, iMinutes);
				m_oTitleGUI.text = oTimeString.ToString();
			}


			float fRefreshTextCountDownDeltaTime = 1f;
			while (fRefreshTextCountDownDeltaTime > 0f)
			{
				float fDetaTimeHour = DayNight.IngameSecondToHour(Time.deltaTime);
				fDurationInHour -= fDetaTimeHour;
				fRefreshTextCountDownDeltaTime -= Time.deltaTime;
				if (bCountDownDisplay)
					m_oCountDownBackFilled.fillAmount = 1 - fDurationInHour / fStartDuration;
				yield return null;
			}
		}

		// Restores the normal title once the countdown text is no longer needed.
		RefreshTitle();
		if (bArchiveCountDownFinished)
		{
			OnArchiveCallBack();
		}
	}

	void OnClick()
	{
		if (m_oTargetObject != null)
		{
			Camera oPlayerCamera = MapBuilderInteraction.m_sMapEditorInteraction.m_oPlayerCamera;
			oPlayerCamera.GetComponent<CameraPanning>().QuickPanOntarget(m_oTargetObject);
		}

		// The same click closes the box if it is open, or opens it otherwise. m_bMessageOpen is
		// cleared again by OnCloseCallBack.
		if (m_bMessageOpen)
		{
			UserAlertManager.m_sUserAlertManager.HideAlertMessageBox();
		}
		else
		{
			Error.Assert(m_oTextBoxMessage != null);
			UserAlertManager.m_sUserAlertManager.DisplayAlertMessageBox(m_oAlertMessage, OnCloseCallBack, OnArchiveCallBack);
			m_bMessageOpen = true;
			m_bMessageRead = true;
			RefreshParcheminIcon();
		}
	}

	void OnCloseCallBack()
	{
		m_bMessageOpen = false;
		RefreshParcheminIcon();
	}

	private void OnArchiveCallBack()
	{
		OnCloseCallBack();
		// Closing first keeps m_bMessageOpen consistent before the message is removed.
		m_oAlertMessage.Remove(true);
	}
}
