/*
 * Reveals a tk2dTextMesh's text character by character whenever it changes, optionally after a
 * delay, with a letter sound as characters appear. Each change bumps m_iCoroutineIndex and starts
 * a new coroutine. An older one leaves its loop at the next check and skips the final full
 * display, so only the latest text completes. Timing uses real time, so Time.timeScale does not
 * affect it. ForceDisplayFullText ends the current reveal early, and IsDisplayFullText reports
 * when the whole text is shown.
 */
using UnityEngine;
using System.Collections;

public class TextAnimate : MonoBehaviour {
    public float m_fTextMinSpeed = 60f;
    public float m_fTextMaxSpeed = 60f;

    public float m_fWaitBeforeShow = 0f;

    public bool m_bSpeedOnPlayerClick;
    private int I_SPEED_FACTOR_ON_PLAYER_CLICK = 10;

    private tk2dTextMesh m_oTextMesh;

    private int m_iCoroutineIndex = 0;

    private const float F_DELTA_TIME_REFRESH = 0.01f;
    private const float F_DELTA_TIME_REFRESH_RANDOM = 2f;

    private bool m_bTextDisplayFull = false;
    private bool m_bForceTextDisplayFull = false;

    private void OnEnable() {
        m_oTextMesh = GetComponent<tk2dTextMesh>();
        TextChanged();
        m_oTextMesh.m_oTextChangedCallBack += TextChanged;
    }

    private void OnDisable() {
        if (m_oTextMesh != null) {
            m_oTextMesh.m_oTextChangedCallBack -= TextChanged;
        }
    }

    private void TextChanged() {
        m_iCoroutineIndex++;
        StartCoroutine(StartTextAnimation(m_iCoroutineIndex));
    }

    IEnumerator StartTextAnimation(int iNewCoroutineIndex) {
        // Waits one frame before reading the text and its length.
        yield return null;
        int iCoroutineIndex = iNewCoroutineIndex;
        m_bTextDisplayFull = false;
        m_bForceTextDisplayFull = false;
        float fNbCharDisplayed = 0f;
        int iMaxChar = m_oTextMesh.text.Length;

        float m_fRefreshRandomSpeed = 0f;
        // Speed is in characters per second of real time, picked between the minimum and maximum;
        // with both at 60 it is fixed.
        float m_fCurrentSpeed = Random.Range(m_fTextMinSpeed, m_fTextMaxSpeed);

        float fTime = Time.realtimeSinceStartup;
        // All characters are hidden before the reveal starts.
        m_oTextMesh.maxChars = 0;
        m_oTextMesh.Commit();

        if( m_fWaitBeforeShow != 0f) {
            float fStartWaitShowTime = Time.realtimeSinceStartup;
            while(fStartWaitShowTime+ m_fWaitBeforeShow> Time.realtimeSinceStartup) {
                yield return null;
            }
            fTime = Time.realtimeSinceStartup;
        }

        while (Mathf.RoundToInt(fNbCharDisplayed) < iMaxChar && iCoroutineIndex == m_iCoroutineIndex && !m_bForceTextDisplayFull) {
            // A step happens only after more than 0.01 s of real time has passed since the last
            // one.
            if (Time.realtimeSinceStartup > fTime + F_DELTA_TIME_REFRESH) {
                float fDeltaTime = Time.realtimeSinceStartup - fTime;
                // A new random speed is picked once more than 2 s of step time has built up.
                if (m_fRefreshRandomSpeed > F_DELTA_TIME_REFRESH_RANDOM) {
                    m_fRefreshRandomSpeed = 0f;
                    m_fCurrentSpeed = Random.Range(m_fTextMinSpeed, m_fTextMaxSpeed);
                } else {
                    m_fRefreshRandomSpeed += fDeltaTime;
                }
                // The sound plays only when the rounded count differs from the count already
                // shown.
                if (m_oTextMesh.maxChars != Mathf.RoundToInt(fNbCharDisplayed) && SimpleSoundBank.m_sSimpleSoundBank!=null) {
                    SimpleSoundBank.m_sSimpleSoundBank.StartSound(SimpleSoundBank.SoundType.LETTER_WRITE, 0.5f);
                }
                m_oTextMesh.maxChars = Mathf.RoundToInt(fNbCharDisplayed);
                m_oTextMesh.Commit();

                int iFactorSpeedReadTheStory = 1;
                if (m_bSpeedOnPlayerClick) {
                    // Each touch counted by InputManager.GetNbTouch adds 10 to the factor, so one
                    // touch gives 11 times the speed.
                    iFactorSpeedReadTheStory = 1 + InputManager.GetNbTouch() * I_SPEED_FACTOR_ON_PLAYER_CLICK;
                }

                // For example, speed 60, a 0.02 s step and factor 1 add 1.2 characters; the count
                // is rounded when applied.
                fNbCharDisplayed += m_fCurrentSpeed * fDeltaTime * iFactorSpeedReadTheStory;
                fTime = Time.realtimeSinceStartup;
            }
            yield return null;
        }

        // Only the current coroutine shows the full text, whether the loop ended by reaching the
        // length or by being forced.
        if (iCoroutineIndex == m_iCoroutineIndex) {
            m_oTextMesh.maxChars = m_oTextMesh.text.Length;
            m_oTextMesh.Commit();
            m_bTextDisplayFull = true;
        }
    }

    public void ForceDisplayFullText() {
        m_bForceTextDisplayFull = true;
    }

    public bool IsDisplayFullText() {
        return m_bTextDisplayFull;
    }
}
