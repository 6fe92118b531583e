/*
 * After m_fDurationInSeconde of real time since the component was last enabled, shows the end
 * screen, provided the game is in InGameState and neither end screen nor video is displayed.
 */
using UnityEngine;

public class DemoTime : MonoBehaviour {
    public InGamePanel m_oVideo;
    public InGamePanel m_oEndScreen;

    public float m_fDurationInSeconde;
    private float m_fTimeStart;
    void OnEnable()
    {
        m_fTimeStart = Time.realtimeSinceStartup;
    }

    void Update()
    {
        if (Time.realtimeSinceStartup - m_fTimeStart > m_fDurationInSeconde)
        {
            if (Managers.m_oGameStateManager.CurrentState is InGameState
                && !m_oEndScreen.m_oPanelDisplayRoot.activeInHierarchy
                && !m_oVideo.m_oPanelDisplayRoot.activeInHierarchy)
            {
                m_oEndScreen.Show();
            }
        }
    }
}
