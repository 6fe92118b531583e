/*
 * Saw wall trap that applies its table-row effect to each character on its plate cell and starts
 * the saw animation. On cooldown the saw plays its reload over the cooldown duration.
 */
using UnityEngine;
using System.Text;

public class ObjectOnMapTrapSawWall : ObjectOnMapTrapWall
{
    private EffectOn oMutliTest;

    public override void Awake()
    {
        base.Awake();
        InitEffect();

    }

    private void InitEffect()
    {
        if (oMutliTest == null)
        {
            oMutliTest = GetTrapEffetOn(GetObjectOnMapType());
        }
    }

    public override void OnStartTrap()
    {
        // Uses an array copy, as in the other wall traps.
        Character[] oVictimList = m_oObjectOnMapFuncSquareZoneTriggerTrap.m_oCharacterInTheZone.ToArray();

        foreach (Character oVictim in oVictimList)
        {
            oMutliTest.EffectOnCharacter(gameObject, oVictim);
        }

        GetComponentInChildren<AnimTrapSaw>().AnimTrapStart();
    }

    public override void OnStartCoolDown()
    {
        // A zero cooldown still gets a 0.1 second reload animation.
        if(m_oObjectOnMapFuncCoolDown.m_fDurationCoolDown != 0)
        {
            GetComponentInChildren<AnimTrapSaw>().AnimReload(m_oObjectOnMapFuncCoolDown.m_fDurationCoolDown);
        }
        else
        {
            GetComponentInChildren<AnimTrapSaw>().AnimReload(0.1f);
        }
    }

    public override string GetExtraInfoDesc()
    {
        InitEffect();

        StringBuilder oSB = new StringBuilder();
        oSB.Append(base.GetExtraInfoDesc());
        oSB.Append(oMutliTest.GetDescription(0));

        return oSB.ToString();
    }
}
