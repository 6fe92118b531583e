/*
 * Completes when any ObjectOnMapMonsterBed finishes building, found through the global
 * build-finished event.
 */
using UnityEngine;

public class ObjectiveBuildBedForMonster : Objective
{
    private bool m_bBedBuilded = false;

    public override void OnEnable()
    {
        // The flag is reset before base.OnEnable, because polling checks IsDone immediately.
        ObjectOnMapBuild.m_oCallbackOnBuildFinished +=OnBuild;
        m_bBedBuilded = false;
        base.OnEnable();
    }

    private void OnDisable()
    {
        ObjectOnMapBuild.m_oCallbackOnBuildFinished -= OnBuild;
    }

    private void OnBuild(ObjectOnMapBuild oObjectOnMapBuild)
    {
        if(oObjectOnMapBuild is ObjectOnMapMonsterBed)
        {
            m_bBedBuilded = true;
            // Unsubscribes after the first bed so later builds are ignored; removing it again in
            // OnDisable has no effect.
            ObjectOnMapBuild.m_oCallbackOnBuildFinished -= OnBuild;
        }
    }

    public override bool IsDone()
    {
        return m_bBedBuilded || m_bIsDoneSaved;
    }
}
