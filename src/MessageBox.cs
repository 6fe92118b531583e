/*
 * Fills and shows a dialog panel from a MessageBoxConfig: it sets the title and description, shows
 * only the buttons whose flags are set, can pause time and disable other buttons, lays out up to
 * two pictures, plays a sound, starts an optional countdown and anchors the panel. Each button
 * handler runs its stored callback once and then calls CloseMessageBox, which hides the panel,
 * brings back the disabled buttons, runs the close callback and restores the time scale. Awake
 * saves the description size that SetIllustration uses as its base, so Awake must run before
 * StartMessageBox. m_bButtonPushed blocks further button handling from the moment the box closes
 * until the next StartMessageBox.
 */
using System;
using System.Collections;
using System.Text;

using UnityEngine;
using UnityEngine.UI;

using TMPro;

public class MessageBox : MonoBehaviour
{
    /// <summary>
    /// CloseMessageBox sets this to true and StartMessageBox sets it back to false at its end; the
    /// three button handlers do nothing while it is true.
    /// </summary>
    public bool m_bButtonPushed;
    public TextMeshProUGUI m_oTextTitle;
    public TextMeshProUGUI m_oTextDescription;
    public TextMeshProUGUI m_oCountDown;
    public Image m_oImageIllustre1;
    public Image m_oImageIllustre2;
    public GameObject m_oOkButton;
    public GameObject m_oNextButton;
    public GameObject m_oBackButton;
    public GameObject m_oCancelButton;
    public GameObject m_oYesButton;
    public GameObject m_oNoButton;
    public GameObject m_oArchiveButton;
    public GameObject m_oCloseButton;
    public GameObject m_oBackground;
    public GameObject m_oLeftArrow;
    /// <summary>
    /// Half the vertical room kept for pictures: pictures are scaled to 2 * 15 = 30 units tall, and
    /// the description moves down 15 and loses 30 of height.
    /// </summary>
    private const float F_ILLUSTRATION_HEIGHT = 15f;
    private ToolExt.SimpleCallBack m_oOnCancelBackCallBack;
    private ToolExt.SimpleCallBack m_oOnOkNextCloseCallBack;
    private ToolExt.SimpleCallBack m_oOnArchiveCallBack;
    private ToolExt.SimpleCallBack m_oOnCloseCallBack;
    /// <summary>
    /// Keeps track of the buttons disabled when the box opens, so CloseMessageBox can turn them
    /// back on.
    /// </summary>
    private AllButtonActivation m_oAllButton = new AllButtonActivation();
    private bool m_bDeactivateAllButton;

    /// <summary>
    /// Description size read once in Awake; SetIllustration always works from this value, so
    /// repeated layouts do not stack up.
    /// </summary>
    private Vector2 m_vTextDescriptionStarSize;
    private float m_fTimeScaleSaved;
    private bool m_bRestoreTimeScale;

    /// <summary>
    /// Settings for one showing of the box. The default anchors put the box at the bottom-right
    /// corner of its parent (min = max = (1, 0)), offset by (-420, 380).
    /// </summary>
    public class MessageBoxConfig
    {
        public string m_sTitleDisplayed;
        public string m_sDescriptionDisplayed;
        public MessageBoxButton m_oMessageBoxButtonTag;
        public ToolExt.SimpleCallBack m_oOnOKYesNextClose;
        public ToolExt.SimpleCallBack m_oOnArchive;
        public ToolExt.SimpleCallBack m_oOnCancelNoBack;
        public ToolExt.SimpleCallBack m_oOnClose;
        public bool m_bDeactivateAllButton;
        public bool m_bPause;
        // count down
        public float m_fCountDownInHour;
        public bool m_bCountDownDisplay;
        // messagebox position
        public Vector2 m_oAnchorPos = new Vector2(-420f, 380f);
        public Vector2 m_oAnchorMin = new Vector2(1, 0);
        public Vector2 m_oAnchorMax = new Vector2(1, 0);
        // Illustration
        public Sprite m_oSpriteIllustration1;
        public Sprite m_oSpriteIllustration2;
        public bool m_bBackground;
        public bool m_bShowLeftArrow;

        // Sounds associated to the message box appearance
        public SoundName m_oOpenMessageSoundName = SoundName.NO_SOUND;
    }

    /// <summary>
    /// Callbacks are stored first and m_bButtonPushed is cleared last, so the box only takes button
    /// presses once it is fully set up.
    /// </summary>
    public virtual void StartMessageBox(MessageBoxConfig oMessageBoxConfig)
    {
        // callback setup
        m_oOnCancelBackCallBack = oMessageBoxConfig.m_oOnCancelNoBack;
        m_oOnOkNextCloseCallBack = oMessageBoxConfig.m_oOnOKYesNextClose;
        m_oOnArchiveCallBack = oMessageBoxConfig.m_oOnArchive;
        m_oOnCloseCallBack = oMessageBoxConfig.m_oOnClose;
        Error.Assert(m_oTextDescription != null);
        m_oTextTitle.text = oMessageBoxConfig.m_sTitleDisplayed;
        m_oTextDescription.text = oMessageBoxConfig.m_sDescriptionDisplayed;

        // Get ON or OFF the associated Buttons
        m_oOkButton.SetActive((oMessageBoxConfig.m_oMessageBoxButtonTag & MessageBoxButton.MESSAGE_BUTTON_OK) != 0);
        // As with OK above, each button is shown only if its bit is set in the tag, so a tag that
        // combines YES and NO shows only those two buttons.
        m_oNextButton.SetActive((oMessageBoxConfig.m_oMessageBoxButtonTag & MessageBoxButton.MESSAGE_BUTTON_NEXT) != 0);
        m_oBackButton.SetActive((oMessageBoxConfig.m_oMessageBoxButtonTag & MessageBoxButton.MESSAGE_BUTTON_BACK) != 0);
        m_oCancelButton.SetActive((oMessageBoxConfig.m_oMessageBoxButtonTag & MessageBoxButton.MESSAGE_BUTTON_CANCEL) != 0);
        m_oYesButton.SetActive((oMessageBoxConfig.m_oMessageBoxButtonTag & MessageBoxButton.MESSAGE_BUTTON_YES) != 0);
        m_oNoButton.SetActive((oMessageBoxConfig.m_oMessageBoxButtonTag & MessageBoxButton.MESSAGE_BUTTON_NO) != 0);
        m_oArchiveButton.SetActive((oMessageBoxConfig.m_oMessageBoxButtonTag & MessageBoxButton.MESSAGE_BUTTON_ARCHIVE) != 0);
        m_oCloseButton.SetActive((oMessageBoxConfig.m_oMessageBoxButtonTag & MessageBoxButton.MESSAGE_BUTTON_CLOSE) != 0);

        m_bDeactivateAllButton = oMessageBoxConfig.m_bDeactivateAllButton;
        if (oMessageBoxConfig.m_bDeactivateAllButton == true)
        {
            if (gameObject.activeInHierarchy == true)
            {
                // The box is inactive during the call, so its own buttons are not active at that
                // moment; it is shown again right away.
                gameObject.SetActive(false);
                this.m_oAllButton.DeactivateAllCurrentActiveButtons();
                gameObject.SetActive(true);
            }
        }

        if (oMessageBoxConfig.m_bPause == true)
        {
            // The previous time scale is saved so CloseMessageBox can put it back; a box opened
            // without pause leaves time alone when it closes.
            m_bRestoreTimeScale = true;
            m_fTimeScaleSaved = Time.timeScale;
            Time.timeScale = 0.0f;
        }
        else
        {
            m_bRestoreTimeScale = false;
        }

        SetIllustration(oMessageBoxConfig);
        // Background

        if (oMessageBoxConfig.m_bBackground)
        {
            m_oBackground.SetActive(true);
        }
        else
        {
            m_oBackground.SetActive(false);
        }

        // Play sound
        if (oMessageBoxConfig.m_oOpenMessageSoundName != SoundName.NO_SOUND)
        {
            SoundManager.m_sSoundManager.PlayGameSound(oMessageBoxConfig.m_oOpenMessageSoundName, gameObject);
        }

        // Counter
        SetCountDown(oMessageBoxConfig.m_fCountDownInHour, oMessageBoxConfig.m_bCountDownDisplay);

        // Position and anchors are applied on every call, so each config places the box again and
        // no earlier placement carries over.
        RectTransform oRectTransform = GetComponent<RectTransform>();
        oRectTransform.anchoredPosition = oMessageBoxConfig.m_oAnchorPos;
        oRectTransform.anchorMin = oMessageBoxConfig.m_oAnchorMin;
        oRectTransform.anchorMax = oMessageBoxConfig.m_oAnchorMax;

        // The left arrow is optional, so a box without one skips this step.
        if (m_oLeftArrow != null)
        {
            if (oMessageBoxConfig.m_bShowLeftArrow == true)
            {
                m_oLeftArrow.SetActive(true);
            }
            else
            {
                m_oLeftArrow.SetActive(false);
            }
        }

        m_bButtonPushed = false;
    }

    /// <summary>
    /// A second picture needs a first one, which the assert checks. Each picture is scaled to a
    /// height of 30 and widened to keep the sprite's aspect ratio. The pictures are centred in a
    /// row and the description is pushed down to make room for them.
    /// </summary>
    public virtual void SetIllustration(MessageBoxConfig oMessageBoxConfig)
    {
        Error.Assert(!(oMessageBoxConfig.m_oSpriteIllustration2 != null && oMessageBoxConfig.m_oSpriteIllustration1 == null));

        if (oMessageBoxConfig.m_oSpriteIllustration1 != null)
        {
            m_oImageIllustre1.gameObject.SetActive(true);
            m_oImageIllustre1.sprite = oMessageBoxConfig.m_oSpriteIllustration1;
            // Scale is 30 divided by the rect height: a rect 60 tall gets a scale of 0.5.
            m_oImageIllustre1.transform.localScale = (MessageBox.F_ILLUSTRATION_HEIGHT * 2) / m_oImageIllustre1.rectTransform.sizeDelta.y * Vector2.one;
            // Width follows the sprite's proportions: sprite bounds of 2 by 1 with a rect height
            // of 60 give a width of 120.
            m_oImageIllustre1.rectTransform.sizeDelta = new Vector2(m_oImageIllustre1.sprite.bounds.size.x * (m_oImageIllustre1.rectTransform.sizeDelta.y / m_oImageIllustre1.sprite.bounds.size.y), m_oImageIllustre1.rectTransform.sizeDelta.y);

            if (oMessageBoxConfig.m_oSpriteIllustration2 != null)
            {
                m_oImageIllustre2.gameObject.SetActive(true);
                m_oImageIllustre2.sprite = oMessageBoxConfig.m_oSpriteIllustration2;
                m_oImageIllustre2.transform.localScale = (MessageBox.F_ILLUSTRATION_HEIGHT * 2) / m_oImageIllustre2.rectTransform.sizeDelta.y * Vector2.one;
                m_oImageIllustre2.rectTransform.sizeDelta = new Vector2(m_oImageIllustre2.sprite.bounds.size.x * (m_oImageIllustre2.rectTransform.sizeDelta.y / m_oImageIllustre2.sprite.bounds.size.y), m_oImageIllustre2.rectTransform.sizeDelta.y);
            }
            else
            {
                m_oImageIllustre2.gameObject.SetActive(false);
            }

            if (oMessageBoxConfig.m_oSpriteIllustration2 != null)
            {
                // Centres the pair side by side: with widths 120 and 80 the origin is -100, the
                // first centre is -40 and the second is -40 + 60 + 40 = 60.
                float fOrigin = -(m_oImageIllustre1.rectTransform.sizeDelta.x + m_oImageIllustre2.rectTransform.sizeDelta.x) / 2;
                Vector3 vPosition1 = m_oImageIllustre1.transform.localPosition;
                Vector3 vPosition2 = m_oImageIllustre2.transform.localPosition;

                vPosition1.x = fOrigin + m_oImageIllustre1.rectTransform.sizeDelta.x / 2.0f;
                vPosition2.x = vPosition1.x + m_oImageIllustre1.rectTransform.sizeDelta.x / 2.0f + m_oImageIllustre2.rectTransform.sizeDelta.x / 2.0f;

                m_oImageIllustre1.transform.localPosition = vPosition1;
                m_oImageIllustre2.transform.localPosition = vPosition2;
            }
            else
            {
                // A single picture is centred at x = 0.
                Vector3 vPosition1 = m_oImageIllustre1.transform.localPosition;
                vPosition1.x = 0.0f;
                m_oImageIllustre1.transform.localPosition = vPosition1;
            }

            // Moves the description down 15 and takes 30 off the height saved in Awake, for
            // example 200 becomes 170.
            m_oTextDescription.rectTransform.localPosition = new Vector3(m_oTextDescription.rectTransform.localPosition.x, -MessageBox.F_ILLUSTRATION_HEIGHT);
            m_oTextDescription.rectTransform.sizeDelta = new Vector2(m_vTextDescriptionStarSize.x, m_vTextDescriptionStarSize.y - MessageBox.F_ILLUSTRATION_HEIGHT * 2);
        }
        else
        {
            // Without pictures the description is moved back up and the height is recomputed from
            // the size captured in Awake and the current vertical position, so repeated calls never
            // change it cumulatively.
            m_oTextDescription.rectTransform.localPosition = new Vector3(m_oTextDescription.rectTransform.localPosition.x, 0.0f);
            // Since y has just been set to 0, the subtraction is zero and the height equals the
            // saved value.
            m_oTextDescription.rectTransform.sizeDelta = new Vector2(m_vTextDescriptionStarSize.x, m_vTextDescriptionStarSize.y - 2 * m_oTextDescription.rectTransform.localPosition.y);
            m_oImageIllustre1.gameObject.SetActive(false);
            m_oImageIllustre2.gameObject.SetActive(false);
        }

    }

    /// <summary>
    /// Runs before any StartMessageBox, so the saved size is the layout's own size, before any
    /// picture changes it.
    /// </summary>
    private void Awake()
    {
        this.m_vTextDescriptionStarSize = this.m_oTextDescription.rectTransform.sizeDelta;
    }

    /// <summary>
    /// Any positive duration starts the countdown coroutine even when its text is hidden; zero or a
    /// negative duration only hides the text.
    /// </summary>
    public void SetCountDown(float fDurationInHour, bool bDisplay)
    {
        if (fDurationInHour > 0.0f)
        {
            if (bDisplay)
            {
                m_oCountDown.gameObject.SetActive(true);
            }
            else
            {
                m_oCountDown.gameObject.SetActive(false);
            }

            StartCoroutine(Counter(fDurationInHour));
        }
        else
        {
            m_oCountDown.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Shows whole hours and minutes, so 1.5 hours reads 1, the short hours label, then :30. Each
    /// second it takes away the in-game hours for one second. WaitForSeconds runs on scaled time,
    /// so the countdown freezes while the box keeps time paused. The coroutine stops when the panel
    /// is turned off, and the last text shown stays.
    /// </summary>
    IEnumerator Counter(float a_fDurationInHour)
    {
        while (a_fDurationInHour > 0.0f)
        {
            Int32 iHour = (Int32)a_fDurationInHour;
            Int32 iMinutes =  (Int32)((a_fDurationInHour - Mathf.Floor(a_fDurationInHour)) * 60);
            StringBuilder builder = new StringBuilder();
            builder.AppendFormat("{0}" + ScriptLocalization.GUI_HOURS_SHORT + ":{1}", iHour, iMinutes);
            m_oCountDown.text = builder.ToString();
            a_fDurationInHour -= DayNight.IngameSecondToHour(1.0f);
            yield return new WaitForSeconds(1f);
        }
    }


    /// <summary>
    /// The callback is cleared after it runs, and CloseMessageBox sets m_bButtonPushed, so this
    /// fires at most once per showing. The other stored callbacks stay in place until the next
    /// StartMessageBox replaces them.
    /// </summary>
    public void OnCancelBack()
    {
        if (!m_bButtonPushed)
        {
            if (m_oOnCancelBackCallBack != null)
            {
                m_oOnCancelBackCallBack();
                m_oOnCancelBackCallBack = null;
            }
            CloseMessageBox();
        }
    }

    //*************************************************************************
    /// <summary>
    /// Called when the OK NEXT Close Buttons is pushed
    /// </summary>
    public void OnOkNextClose()
    {
        if (!m_bButtonPushed)
        {
            if (m_oOnOkNextCloseCallBack != null)
            {
                // Runs at most once, in the same way as OnCancelBack.
                m_oOnOkNextCloseCallBack();
                m_oOnOkNextCloseCallBack = null;
            }
            CloseMessageBox();
        }

    }

    //*************************************************************************
    /// <summary>
    /// Called when the Archive Button is pushed
    /// </summary>
    public void OnArchive()
    {
        if (!m_bButtonPushed)
        {
            if (m_oOnArchiveCallBack != null)
            {
                // Runs at most once, in the same way as OnCancelBack.
                m_oOnArchiveCallBack();
                m_oOnArchiveCallBack = null;
            }
            CloseMessageBox();
        }
    }

     //*************************************************************************
    /// <summary>
    /// Destroy the message box
    /// </summary>
    public void CloseMessageBox()
    {
        // The flag is set before any callback runs, so a button handler reached during them does
        // nothing. CloseMessageBox does not check the flag itself: calling it again reactivates
        // buttons and restores the time scale again, but the close callback, already cleared, does
        // not run again.
        m_bButtonPushed = true;
        gameObject.SetActive(false);
        if (m_bDeactivateAllButton)
        {
            m_oAllButton.ReactivateButtons();
        }
        if (m_oOnCloseCallBack != null)
        {
            m_oOnCloseCallBack();
            m_oOnCloseCallBack = null;
        }
        if (m_bRestoreTimeScale)
        {
            Time.timeScale = m_fTimeScaleSaved;
        }
    }


   }
