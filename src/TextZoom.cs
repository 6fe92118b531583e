/*
 * Fades a text in or out following the zoom state held by TextZoomManager. Each instance joins the
 * manager's static list while enabled, and at the first update it fades to the manager's current
 * display state. Transition runs one fade at a time per text, because a new one waits until the
 * running one clears the flag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Serialization;
using UnityEngine;

//-----------------------------------------------------------
// Description : Texts that disappear on zoom out.
//-----------------------------------------------------------
public class TextZoom : MonoBehaviour
{
    private ZoomCamera m_oZoomCamera;
    public TMPro.TextMeshProUGUI m_oText;

    public bool m_bInTransition;

    void OnEnable()
    {
        LinkToManager();

        // Cleared on enable so that a fade cut short before its end does not leave later
        // transitions waiting forever.
        m_bInTransition = false;

        FirstUpdate.m_oOnFirstUpdate += OnFirstUpdate;
    }

    private void OnFirstUpdate()
    {
        StartCoroutine(Transition(Singleton<TextZoomManager>.m_sInstance.m_bDisplay));

        FirstUpdate.m_oOnFirstUpdate -= OnFirstUpdate;
    }

    private void LinkToManager()
    {
        TextZoomManager.m_oTextZoom.Add(this);
    }

    void OnDisable()
    {
        TextZoomManager.m_oTextZoom.Remove(this);

        FirstUpdate.m_oOnFirstUpdate -= OnFirstUpdate;
    }

    public IEnumerator Transition(bool bAppear)
    {
        while (m_bInTransition == true)
        {
            yield return null;
        }

        m_bInTransition = true;
        float fTimeStart = Time.realtimeSinceStartup;

        if (bAppear == true)
        {
            m_oText.enabled = true;
        }

        // Uses real time, so the 0.5 s fade ignores time scale. At 0.25 s alpha is 0.5 in either
        // direction.
        while (Time.realtimeSinceStartup - fTimeStart < 0.5f)
        {
            float fAlpha = (Time.realtimeSinceStartup - fTimeStart) / 0.5f;

            if (bAppear == false)
            {
                fAlpha = 1 - fAlpha;
            }

            m_oText.color = new Color(m_oText.color.r, m_oText.color.g, m_oText.color.b, fAlpha);
            yield return null;
        }

        if (bAppear == true)
        {
            m_oText.color = new Color(m_oText.color.r, m_oText.color.g, m_oText.color.b, 1);
        }
        else
        {
            // Disappearing ends with the text component disabled rather than with alpha fixed at
            // 0.
            m_oText.enabled = false;
        }

        m_bInTransition = false;
    }
}
