/*
 * Wall trap that applies its table-row effect to each character on its plate cell when triggered;
 * it has no animation and no cooldown behavior.
 */
using UnityEngine;
using System.Text;

public class ObjectOnMapTrapPoisonWall : ObjectOnMapTrapWall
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
        // Copied so the effects cannot change the set being iterated.
        Character[] oVictimList = m_oObjectOnMapFuncSquareZoneTriggerTrap.m_oCharacterInTheZone.ToArray();

        foreach(Character oVictim in oVictimList)
        {
            oMutliTest.EffectOnCharacter(gameObject, oVictim);
        }
    }

    public override void OnStartCoolDown()
    {
        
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
