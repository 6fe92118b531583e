/*
 * Shows a warning marker that follows a world position; the marker object is hidden whenever the
 * panel is enabled and is shown again only by ShowForTarget.
 */
using UnityEngine;

public class AttackWarningPanel : Singleton<AttackWarningPanel>
{
    public GUIFollowIngame m_oGUIFollowIngame;

    public AttackWarningPanel() { }

    public void OnEnable()
    {
        Hide();
    }

    public void ShowForTarget(Vector3 oTarget)
    {
        m_oGUIFollowIngame.gameObject.SetActive(true);
        m_oGUIFollowIngame.SetVector3ToFollow(oTarget);
    }

    public void Hide()
    {
        m_oGUIFollowIngame.gameObject.SetActive(false);
    }
}
