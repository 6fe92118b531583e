/*
 * Keeps the enabled panels in order and relays Escape and Return from the newest panel to the
 * oldest; any panel that calls StopPropagate ends the walk. An Escape that no panel stops goes to
 * m_oEscapeNotInterceptedByPanel.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.EventSystems;

public class BasicPanelManager : Singleton<BasicPanelManager>
{
    public List<BasicPanel> m_oBasicPanelList = new List<BasicPanel>();

    private bool m_bContinuPropagate = true;

    public BasicPanelManager() { }

    public virtual void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Reset on each press so that an earlier StopPropagate does not block this one.
            m_bContinuPropagate = true;
            // Walking from the end gives the most recently enabled panel the first chance to stop
            // propagation.
            for (int i = m_oBasicPanelList.Count - 1; i >= 0 && m_bContinuPropagate; i--)
            {
                m_oBasicPanelList[i].OnEscapePRess();
            }
            if (m_bContinuPropagate && m_oEscapeNotInterceptedByPanel != null)
            {
                m_oEscapeNotInterceptedByPanel();
            }
        }

        // Gestion de la touche entrer pour le dialogue
        if (Input.GetKeyDown(KeyCode.Return))
        {
            m_bContinuPropagate = true;
            for (int i = m_oBasicPanelList.Count - 1; i >= 0 && m_bContinuPropagate; i--)
            {
                m_oBasicPanelList[i].OnEnterPress();
            }
        }
    }

    public delegate void EscapeNotInterceptedByPanel();
    public EscapeNotInterceptedByPanel m_oEscapeNotInterceptedByPanel;

    public void StopPropagate()
    {
        m_bContinuPropagate = false;
    }
}
