/*
 * Floor spike trap that, when triggered, applies its table-row effect to every character on its
 * cell and plays the spike animations. On cooldown the spikes play their reload over the cooldown
 * duration.
 */
using UnityEngine;
using System.Text;

public class ObjectOnMapTrapFloorSpike : ObjectOnMapTrapFloor
{
    private EffectOn m_oBleed;
    /// <summary>
    /// Filled in OnBuildFinished and used by OnStartTrap and OnStartCoolDown.
    /// </summary>
    private AnimTrapSpike[] m_oAnimTrapSpikeList;

    public float m_fReloadDuration = 5;


    public override void Awake()
    {
        base.Awake();
        InitEffect();
    }

    private void InitEffect()
    {
        if (m_oBleed == null)
        {
            m_oBleed = GetTrapEffetOn(GetObjectOnMapType());
        }
    }

    public override void OnBuildFinished()
    {
        base.OnBuildFinished();
        m_oAnimTrapSpikeList = GetComponentsInChildren<AnimTrapSpike>();
    }

    public override void OnStartTrap()
    {
        // Copied to an array so effects that change zone membership do not alter the set being
        // iterated.
        Character[] oVictimList = m_oObjectOnMapFuncSquareZoneTriggerTrap.m_oCharacterInTheZone.ToArray();

        foreach (Character oVictim in oVictimList)
        {
            m_oBleed.EffectOnCharacter(gameObject, oVictim);
        }

        foreach (AnimTrapSpike oAnimTrapSpike in m_oAnimTrapSpikeList)
        {
            oAnimTrapSpike.AnimTrapStart();
        }
    }

    public override void OnStartCoolDown()
    {
        foreach (AnimTrapSpike oAnimTrapSpike in m_oAnimTrapSpikeList)
        {
            oAnimTrapSpike.AnimReload(m_oObjectOnMapFuncCoolDown.m_fDurationCoolDown);
        }
    }

    public override string GetExtraInfoDesc()
    {
        // Builds the effect if it has not been built yet.
        InitEffect();

        StringBuilder oSB = new StringBuilder();
        oSB.Append(base.GetExtraInfoDesc());
        oSB.Append(m_oBleed.GetDescription(0));

        return oSB.ToString();
    }
}
