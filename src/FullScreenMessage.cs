/*
 * Shows a message across the screen as one timed animation: a back strip opens vertically, the
 * text slides in from one side, holds, slides out the other side, then the strip closes and both
 * are hidden again. The three public Display methods store the blink flag, blink color and hold
 * time in shared fields, then start the same coroutine. The coroutine splits the half animation
 * duration into 30% for the strip and 70% for the text. When blinking is on, a looping tween
 * swings the text color between the blink color and the base color for the whole message. Awake
 * publishes the instance in a static field and OnDestroy clears it.
 */
using UnityEngine;
using System.Collections;

public class FullScreenMessage : MonoBehaviour
{
    /// <summary>
    /// Set to the latest instance in Awake and cleared in OnDestroy, so it is null before Awake and
    /// after destruction.
    /// </summary>
    public static FullScreenMessage m_sFullScreenMessage;

    public tk2dSprite m_oBackStrip;
    public tk2dTextMesh m_oMessage;
    public float m_fMessageHalfAnimDuration;// PUBLIC SO THAT each FullscreenMessag prefab can have its OWN Animation duration (and so that they can fit the message length properly) ! 
    /// <summary>
    /// Horizontal offset of the text's start and end positions; UpdateTextMoving multiplies it by a
    /// factor from -1 to 1.
    /// </summary>
    public float m_fTextMovingX;
    public Color m_oColor;
    /// <summary>
    /// Blink start color, chosen by DisplayWellDone or DisplayMessageBlinking; DisplayMessage
    /// leaves it unchanged and turns blinking off.
    /// </summary>
    private Color m_oColorBlink;
    public Color m_oColorBlinkWarning;
    public Color m_oColorBlinkWellDone;


    /// <summary>
    /// The strip's authored Y scale, captured in Awake before the coroutine zeroes it;
    /// UpdateStripScale uses it as the fully open height.
    /// </summary>
    private float m_fStripInitScaleY;

    private const float F_SCALE_STRIP_DURATION_PERCENTAGE = 0.3f;
    private const float F_DEFAULT_NB_TEXT_LINE = 3f;

    private const float F_BLINK_DURATION = 0.3f;

    private bool m_bBlinking = false;
    private bool m_bRandomColor = false;

    /// <summary>
    /// Hold time between slide-in and slide-out, stored by each Display method and read by the
    /// coroutine.
    /// </summary>
    private float m_fMessageDisplayDuration;

    void Awake()
    {
        m_sFullScreenMessage = this;
        m_fStripInitScaleY = m_oBackStrip.scale.y;
        m_oBackStrip.gameObject.SetActive(false);
        m_oMessage.gameObject.SetActive(false);
    }
    void Start()
    {
    }

    void OnDestroy()
    {
        m_sFullScreenMessage = null;
    }
    public void DisplayWellDone(string oMessage, float fDuration)
    {
        m_bBlinking = true;
        m_oColorBlink = m_oColorBlinkWellDone;
        m_fMessageDisplayDuration = fDuration;
        StartCoroutine(DisplayMessageAnim(oMessage, true));
    }

    public void DisplayMessage(string oMessage, float fDuration)
    {
        m_bBlinking = false;
        m_fMessageDisplayDuration = fDuration;
        StartCoroutine(DisplayMessageAnim(oMessage, true));
    }

    public void DisplayMessageBlinking(string oMessage, float fDuration)
    {
        m_bBlinking = true;
        m_fMessageDisplayDuration = fDuration;
        m_oColorBlink = m_oColorBlinkWarning;
        StartCoroutine(DisplayMessageAnim(oMessage, true));
    }

    private IEnumerator DisplayMessageAnim(string oMessage, bool bDisplayBlackStrip)
    {
        // Example: a half duration of 1 gives the strip 0.3 s and the text 0.7 s, so a message
        // held for 2 s takes 0.3 + 0.7 + 2 + 0.7 + 0.3 = 4 s in all.
        float fStripAnimDuration = m_fMessageHalfAnimDuration * F_SCALE_STRIP_DURATION_PERCENTAGE;//ONLY FOR strip
        float fTextAnimDuration = m_fMessageHalfAnimDuration * (1 - F_SCALE_STRIP_DURATION_PERCENTAGE);//ONLY FOR THE TEXT

        m_oMessage.text = oMessage;
        m_oMessage.color = m_oColor;
        m_oMessage.Commit();

        if (bDisplayBlackStrip)
        {
            m_oBackStrip.gameObject.SetActive(true); 
        }

        m_oMessage.gameObject.SetActive(true);

        // Places the text at -m_fTextMovingX, the value the first slide tween starts from, so it
        // waits off-center while the strip opens.
        m_oMessage.gameObject.transform.localPosition = new Vector3(-m_fTextMovingX, 0, m_oMessage.gameObject.transform.localPosition.z);

        if (bDisplayBlackStrip)
        {
            // Zero height, so the strip opens from nothing when the scale-in tween runs from 0 to
            // 1.
            m_oBackStrip.scale = new Vector3(m_oBackStrip.scale.x, 0, m_oBackStrip.scale.z);
        }

        if (m_bBlinking)
        {
            SimpleTween<float> oBlinking = new SimpleTween<float>(this, this.UpdateBlink, SimpleTweenType.EASE_INOUT_QUART, 0, 1, F_BLINK_DURATION);
            // The repeat count covers the whole message: a half duration of 1 and a hold of 2 give
            // ceil(4 / 0.3) = 14 loops of 0.3 s.
            oBlinking.SetLoop(LoopType.PING_PONG, (int)Mathf.Ceil((m_fMessageHalfAnimDuration * 2 + m_fMessageDisplayDuration) / F_BLINK_DURATION));
            oBlinking.StartTween();

        }

        if (bDisplayBlackStrip)
        {
            SimpleTween<float> oStripScaleIn = new SimpleTween<float>(this, this.UpdateStripScale, SimpleTweenType.EASE_OUT_QUART, 0, 1, fStripAnimDuration);
            oStripScaleIn.StartTween();
        }

        yield return new WaitForSeconds(fStripAnimDuration);



        // Factor -1 to 0 slides the text from its start offset to the center.
        SimpleTween<float> oTextMovingStrip = new SimpleTween<float>(this, this.UpdateTextMoving, SimpleTweenType.EASE_OUT_QUART, -1, 0, fTextAnimDuration);
        oTextMovingStrip.StartTween();




        yield return new WaitForSeconds(fTextAnimDuration + m_fMessageDisplayDuration);




        // Factor 0 to 1 carries the text past the center to +m_fTextMovingX, the opposite side.
        oTextMovingStrip = new SimpleTween<float>(this, this.UpdateTextMoving, SimpleTweenType.EASE_IN_QUART, 0, 1, fTextAnimDuration);
        oTextMovingStrip.StartTween();



        yield return new WaitForSeconds(fTextAnimDuration);


        if (bDisplayBlackStrip)
        {
            SimpleTween<float> oStripScaleOut = new SimpleTween<float>(this, this.UpdateStripScale, SimpleTweenType.EASE_IN_QUART, 1, 0, fStripAnimDuration);
            oStripScaleOut.StartTween();
        }
        yield return new WaitForSeconds(fStripAnimDuration);

        // Both are hidden at the end even when the strip was not shown, which restores the state
        // Awake set.
        m_oBackStrip.gameObject.SetActive(false);
        m_oMessage.gameObject.SetActive(false);
    }

    private void UpdateStripScale(float fScaleFactor)
    {
        m_oBackStrip.scale = new Vector3(m_oBackStrip.scale.x, (fScaleFactor * m_fStripInitScaleY), m_oBackStrip.scale.z);
    }
    private void UpdateTextMoving(float fMoveFactor)
    {
        m_oMessage.gameObject.transform.localPosition = new Vector3(m_fTextMovingX * fMoveFactor, 0, m_oMessage.gameObject.transform.localPosition.z);
    }

    private void UpdateBlink(float fColorFactor)
    {
        // Factor 0 gives the blink color and 1 the base color, so the ping-pong loop swings
        // between them. Commit makes the text mesh show the new color.
        m_oMessage.color = Color.Lerp(m_oColorBlink, m_oColor, fColorFactor);
        m_oMessage.Commit();
    }
}
