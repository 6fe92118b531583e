/*
 * Shows a value as a filled Image between a minimum and a maximum, holding it internally as a
 * fraction of that range. SetInitValue sets the range and jumps straight to a value. SetValue
 * animates from the displayed fraction to the new one through a reused tween that calls
 * UpdateValue, then OnFinishAnim snaps to the target and may start a fade-out. An optional text
 * shows points, points over total, or a percentage. Optional marker lines are placed along the
 * fill width at given values; their configs are kept so the lines are rebuilt on enable and
 * released on disable. When the fraction exceeds m_fHideHigher, the gauge waits, fades out and
 * hides, and a process id cancels outdated fades.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class Gauge : MonoBehaviour
{
    public Image m_oImageFilled;
    public Image m_oImageEmpty;
    public TextMeshProUGUI m_oTextPoint;
    public GaugeLevelDisplay m_eGaugeLevelDisplay = GaugeLevelDisplay.NO_LEVEL_DISPLAY;

    /// <summary>
    /// Data range set by SetInitValue. GetFraction maps values into it and RefreshNumber maps them
    /// back out.
    /// </summary>
    private float m_fMaxDataValue = 0;
    private float m_fMinDataValue = 0;

    public bool m_bQuickShowOnValueChange = true;
    public bool m_bGlowOnChange = true;

    /// <summary>
    /// Displayed fraction, target fraction, and the fraction when the current animation started;
    /// values outside the range give fractions outside 0..1.
    /// </summary>
    private float m_fFractionCurrentValue = 0;
    private float m_fFractionNewValue = 0;
    private float m_fStartValue = 0;

    public bool m_bChangeFillColor = false;

    private const float F_ANIM_DURATION = 1f;
    private const float F_HIDING_DURATION = 2f;
    private const float F_WAIT_BEFORE_HIDING = 2f;
    /// <summary>
    /// Applied to both scales of every marker line when the line is configured.
    /// </summary>
    private const float F_INCREASE_VERTICAL_BAR_FACTOR = 1.2f;

    /// <summary>
    /// One tween reused by every SetValue: it drives UpdateValue from 0 to 1 over F_ANIM_DURATION
    /// and calls OnFinishAnim when it ends.
    /// </summary>
    private SimpleTween<float> m_fMovingAnim;

    public bool m_bHideWhenHigher = true;
    /// <summary>
    /// Fraction above which the gauge hides. With the default of 1, it hides only once the value
    /// goes past the maximum.
    /// </summary>
    public float m_fHideHigher = 1;
    private bool m_bHiding = false;

    protected bool m_bVisible = false;

    public bool m_bGaugeFillActive = true;

    /// <summary>
    /// Incremented by each Hiding run. A fade continues only while its own id is the latest, so an
    /// older fade stops once a newer one starts.
    /// </summary>
    private int m_iProcessId = 0;

    public class VerticalLine
    {
        public float fValue;
        public Color oColor;
        public float fVerticalScale;
        public float fHorizontalScale;
    }

    /// <summary>
    /// Configs survive enable cycles and rebuild the lines in OnEnable; the line objects themselves
    /// are released in OnDisable.
    /// </summary>
    private List<VerticalLine> m_oLineListConfig = new List<VerticalLine>();
    private List<GameObject> m_oLineList = new List<GameObject>();

    private Color m_oColorFilledBased;
    private bool m_bColorFillBaseInit = false;

    public enum GaugeLevelDisplay
    {
        NO_LEVEL_DISPLAY = -1,
        POINTS=0,
        POINTS_ON_TOTAL_POINTS,
        PERCENTAGE
    }


    void Awake()
    {
        m_fMovingAnim = new SimpleTween<float>(this, this.UpdateValue, SimpleTweenType.EASE_OUT_CUBIC, 0, 1, F_ANIM_DURATION);
        m_fMovingAnim.m_EndFunction += this.OnFinishAnim;

        InitBaseColor();
    }

    private void OnEnable()
    {
        // Same test as RefreshVisibility, applied without fading.
        if (m_bHideWhenHigher && m_fFractionCurrentValue > m_fHideHigher)
        {
            SetElementVisible(false);
        }
        else
        {
            SetElementVisible(true);
        }
        if (m_oTextPoint != null)
        {
            if (m_eGaugeLevelDisplay == GaugeLevelDisplay.NO_LEVEL_DISPLAY || !m_bVisible)
            {
                m_oTextPoint.gameObject.SetActive(false);
            }
            else
            {
                m_oTextPoint.gameObject.SetActive(true);
            }
        }

        // add fait in OnEnable for all child
        foreach (VerticalLine oVerticalLineConfig in m_oLineListConfig)
        {
            // This overload does not add to m_oLineListConfig, so rebuilding here never duplicates
            // configs.
            AddLine(oVerticalLineConfig);
        }
    }
    private void OnDisable()
    {
        SetElementVisible(false);
        // Restores the base color over any glow tint or faded alpha. Clearing the flag makes the
        // next InitBaseColor read the base back from the image.
        m_oImageFilled.color = m_oColorFilledBased;
        m_bColorFillBaseInit = false;

        CleanLinesObject();
    }

    public void InitBaseColor()
    {
        // Captures the image color as the base only once per enable cycle, so later glow tints are
        // not mistaken for the base.
        if(m_bColorFillBaseInit == false)
        {
            m_oColorFilledBased = m_oImageFilled.color;
            m_bColorFillBaseInit = true;
        }
    }

    public void SeBaseColor(Color oColor)
    {
        // When m_bChangeFillColor is on, the next RefreshDisplay overwrites this with its
        // red-to-green color.
        m_oColorFilledBased = oColor;
    }

    public void AddLine(float fValue, Color oColor, float fVerticalScale = 1f, float ffHorizontalScale = 1f)
    {
        VerticalLine oVerticalLineConfig = new VerticalLine();
        oVerticalLineConfig.fValue = fValue;
        oVerticalLineConfig.oColor = oColor;
        // Example: the default scales of 1 become 1.2 on both axes.
        oVerticalLineConfig.fVerticalScale = fVerticalScale * F_INCREASE_VERTICAL_BAR_FACTOR;
        oVerticalLineConfig.fHorizontalScale = ffHorizontalScale * F_INCREASE_VERTICAL_BAR_FACTOR;
        // save all config => will be apply when t gameobject is enable
        m_oLineListConfig.Add(oVerticalLineConfig);

        AddLine(oVerticalLineConfig);
    }
    public void AddLine(VerticalLine oVerticalLineConfig)
    {
        if (GUIProvider.m_sGUIProvider != null)
        {
            GameObject oVerticalLine = GUIProvider.m_sGUIProvider.GetGUIIngameNotRecycle(GUIProvider.GUIType.GAUGE_VERTICAL_BAR);//  added in list + disable at the end
            oVerticalLine.transform.SetParent(m_oImageFilled.transform);
            oVerticalLine.transform.localScale = new Vector2(oVerticalLineConfig.fHorizontalScale, oVerticalLineConfig.fVerticalScale); 
            oVerticalLine.transform.localPosition = Vector3.zero;

            RectTransform oZoneParent = m_oImageFilled.GetComponent<RectTransform>();
            RectTransform oVerticalBar = oVerticalLine.GetComponent<RectTransform>();
            float fLocalFraction = GetFraction(oVerticalLineConfig.fValue);
            // x is measured from the fill image's pivot: width 200, pivot 0.5 and fraction 0.4
            // give 200 * 0.4 - 100 = -20. Lines use the range current at this call, so they need
            // SetInitValue first.
            oVerticalBar.anchoredPosition = new Vector3(oZoneParent.sizeDelta.x * fLocalFraction - oZoneParent.pivot.x * oZoneParent.sizeDelta.x,0);
            oVerticalLine.GetComponent<Image>().color = oVerticalLineConfig.oColor;

            m_oLineList.Add(oVerticalLine);
        }
    }

    public void SetInitValue(float fInitDataValue, float fMaxDataValue)
    {
        SetInitValue(fInitDataValue, 0, fMaxDataValue);
    }

    private void CleanLinesObject()
    {
        if (GUIProvider.m_sGUIProvider != null)
        {
            foreach (GameObject oVerticalLine in m_oLineList)
            {
                GUIProvider.m_sGUIProvider.FreeNotRecycleByDisableGameObject(oVerticalLine);
            }
        }
        m_oLineList.Clear();
    }

    private float GetFraction(float fValue)
    {
        // An empty range maps every value to 0 instead of dividing by zero.
        if (m_fMaxDataValue - m_fMinDataValue == 0)
        {
            return 0; // may be 1/max
        }
        // Example: min 0, max 50 and value 20 give 0.4; values outside the range give fractions
        // below 0 or above 1.
        return (fValue - m_fMinDataValue) / (m_fMaxDataValue - m_fMinDataValue);
    }

    public void SetInitValue(float fInitDataValue, float fMinValue, float fMaxDataValue)
    {
        m_fMaxDataValue = fMaxDataValue;
        m_fMinDataValue = fMinValue;


        m_fFractionNewValue = GetFraction(fInitDataValue);
        m_fFractionCurrentValue = m_fFractionNewValue;

        // Progress 1 shows the value at once in the base color, with no glow.
        RefreshDisplay(1);
        RefreshNumber();
        RefreshVisibility(false);

        // clean config lines 
        CleanLinesObject(); // SetInitValue is typicaly call after CleanLines
        // Lines are dropped here, so any AddLine for the new range must come after SetInitValue.
        m_oLineListConfig.Clear();
    }
    public void SetValue(float fNewDataValue)
    {
        m_fFractionNewValue = GetFraction(fNewDataValue);
        // Starting from the displayed fraction lets a new value interrupt a running animation
        // without a jump.
        m_fStartValue = m_fFractionCurrentValue;
        if (m_bQuickShowOnValueChange)
        {
            // Showing also cancels any fade in progress by clearing m_bHiding.
            Showing();
            if(m_fMovingAnim != null)
            {
                m_fMovingAnim.StopTween();
            }
            // StartTimeScaleIndependant is skipped while the gauge is inactive. The value is
            // then applied at once, without animation.
            if (gameObject.activeInHierarchy)
            {
                m_fMovingAnim.StartTimeScaleIndependant(); //Because STARTTWEEN DOESN't TAKE Timescale AS A PARAMETER ANYMORE 
            }
            else
            {
                UpdateValue(1);
            }
        }
        else
        {
            // Without quick show, the value is applied at once and the gauge hides or shows
            // instantly.
            UpdateValue(1);
            RefreshVisibility(false);
        }
    }

    private void UpdateValue(float fFraction)
    {
        // fFraction runs from 0 to 1 during the tween, or is 1 for an immediate update.
        m_fFractionCurrentValue = Mathf.Lerp(m_fStartValue, m_fFractionNewValue, fFraction);
        RefreshNumber();
        RefreshDisplay(fFraction);
    }

    private void RefreshDisplay(float fValueChangeProgression)
    {
        InitBaseColor();

        if (m_bChangeFillColor)
        {
            // Red for an empty gauge, green for a full one; Color.Lerp clamps the fraction to
            // 0..1.
            m_oColorFilledBased = Color.Lerp(Color.red, Color.green, m_fFractionCurrentValue);
        }

        if (m_bGlowOnChange)
        {
            // Progress 0 flashes the fill white, which fades to the base color as the animation
            // ends.
            m_oImageFilled.color = Color.Lerp(Color.white, m_oColorFilledBased, fValueChangeProgression);
        }
        else
        {
            m_oImageFilled.color = m_oColorFilledBased;
        }

        if (m_bGaugeFillActive)
        {
            // Clamped because fillAmount covers only 0..1, while the fraction can go beyond that
            // range.
            m_oImageFilled.fillAmount = Mathf.Clamp01(m_fFractionCurrentValue);
        }
        else
        {
            m_oImageFilled.fillAmount = 1;
        }
    }

    private void RefreshNumber()
    {
        if (m_oTextPoint != null)
        {
            // Maps the fraction back to data: 0.4 in a range of 0..50 gives 20, which is shown
            // floored.
            float fFloatValue = m_fFractionCurrentValue * (m_fMaxDataValue - m_fMinDataValue) + m_fMinDataValue;
            if (m_eGaugeLevelDisplay == GaugeLevelDisplay.POINTS_ON_TOTAL_POINTS)
            {
                // The total is the maximum truncated to an int, for example 20/50.
                m_oTextPoint.text = string.Format("{0}/{1}", Mathf.FloorToInt(fFloatValue) , (int)m_fMaxDataValue);
            }

            if (m_eGaugeLevelDisplay == GaugeLevelDisplay.PERCENTAGE)
            {
                m_oTextPoint.text = string.Format("{0}%", Mathf.FloorToInt(m_fFractionCurrentValue * 100));
            }
            else if (m_eGaugeLevelDisplay == GaugeLevelDisplay.POINTS)
            {
                m_oTextPoint.text = string.Format("{0}", Mathf.FloorToInt(fFloatValue));
            }
        }
    }

    private void RefreshVisibility(bool bAnim)
    {
        if (m_fFractionCurrentValue > m_fHideHigher && m_bHideWhenHigher)
        {
            if (bAnim)
            {
                // Animated hiding waits F_WAIT_BEFORE_HIDING and then fades out; Showing cancels
                // it.
                StartCoroutine(Hiding());
            }
            else
            {
                SetElementVisible(false);
            }
        }
        else
        {
            SetElementVisible(true);
        }
    }

    public virtual void SetElementVisible(bool bVisible)
    {
        if (m_oImageEmpty != null)
            m_oImageEmpty.gameObject.SetActive(bVisible);

        if (m_oImageFilled != null)
            m_oImageFilled.gameObject.SetActive(bVisible);

        if (m_oTextPoint != null)
            m_oTextPoint.gameObject.SetActive(bVisible  && m_eGaugeLevelDisplay != GaugeLevelDisplay.NO_LEVEL_DISPLAY);

        m_bVisible = bVisible;

    }

    private IEnumerator Hiding()
    {
        m_bHiding = true;
        ++m_iProcessId;
        int iCurrentProcessID = m_iProcessId;
        // After the 2 s wait, alpha falls linearly from 1 to 0 over 2 s.
        yield return new WaitForSeconds(F_WAIT_BEFORE_HIDING);
        float fHidingTimeLeft = F_HIDING_DURATION;
        while (fHidingTimeLeft > 0 && m_bHiding && iCurrentProcessID == m_iProcessId)
        {
            m_oImageEmpty.color = new Color(m_oImageEmpty.color.r, m_oImageEmpty.color.g, m_oImageEmpty.color.b, fHidingTimeLeft / F_HIDING_DURATION);
            m_oImageFilled.color = new Color(m_oImageFilled.color.r, m_oImageFilled.color.g, m_oImageFilled.color.b, fHidingTimeLeft / F_HIDING_DURATION);
            if (m_oTextPoint != null)
            {
                m_oTextPoint.color = new Color(m_oTextPoint.color.r, m_oTextPoint.color.g, m_oTextPoint.color.b, fHidingTimeLeft / F_HIDING_DURATION);
            }
            fHidingTimeLeft -= Time.deltaTime;
            yield return null;
        }
        // Only a fade that ran to its end, neither cancelled nor replaced, turns the elements off.
        if (m_bHiding && iCurrentProcessID == m_iProcessId)
        {
            SetElementVisible(false);
        }
    }

    private void Showing()
    {
        m_bHiding = false;
        SetElementVisible(true);
        // Resets the alpha that a fade may have lowered.
        m_oImageEmpty.color = new Color(m_oImageEmpty.color.r, m_oImageEmpty.color.g, m_oImageEmpty.color.b, 1);
        m_oImageFilled.color = new Color(m_oImageFilled.color.r, m_oImageFilled.color.g, m_oImageFilled.color.b, 1);
        if (m_oTextPoint != null)
        {
            m_oTextPoint.color = new Color(m_oTextPoint.color.r, m_oTextPoint.color.g, m_oTextPoint.color.b, 1);
        }
    }

    private void OnFinishAnim()
    {
        // Snaps to the exact target in case the last tween step stopped short, then may start the
        // delayed fade if the value is above the hiding threshold.
        m_fFractionCurrentValue = m_fFractionNewValue;
        RefreshNumber();
        RefreshVisibility(true);
    }
}
