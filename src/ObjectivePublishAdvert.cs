/*
 * Completes the first time VictimAdvertising reports that an advert was published.
 */
using UnityEngine;

public class ObjectivePublishAdvert : Objective
{
    private bool m_bPublishAdvert = false;

    public override void OnEnable()
    {
        // Subscribes and resets the flag before base.OnEnable starts polling, so no stale result
        // is seen.
        VictimAdvertising.m_oAdvertPublish += OnPublishAdvert;
        m_bPublishAdvert = false;
        base.OnEnable();
    }

    private void OnDisable()
    {
        VictimAdvertising.m_oAdvertPublish -= OnPublishAdvert;
    }

    private void OnPublishAdvert()
    {
        m_bPublishAdvert = true;
        // Only the first publish matters, so the handler removes itself.
        VictimAdvertising.m_oAdvertPublish -= OnPublishAdvert;
    }

    public override bool IsDone()
    {
        return m_bPublishAdvert || m_bIsDoneSaved;
    }
}
