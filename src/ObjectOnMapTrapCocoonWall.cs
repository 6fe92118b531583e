/*
 * Wall trap that, when triggered, throws a pooled spider-web projectile from its center toward
 * each character in its zone. Each projectile carries the effect built from the trap's table row.
 */
using UnityEngine;
using System.Text;

public class ObjectOnMapTrapCocoonWall : ObjectOnMapTrapWall
{
    private float m_fMaxDistance = 0;
    private float m_fSpeed = 500;
    private EffectOn oMutliTest;

    public override void Awake()
    {
        base.Awake();
        InitEffect();

        // Projectiles travel at most two cell widths.
        m_fMaxDistance = (GridMap.m_sGridMap.m_fCellWidth * 2);
    }

    private void InitEffect()
    {
        // Built only once; GetExtraInfoDesc also calls this so the description can build the
        // effect on first use.
        if(oMutliTest == null)
        {
            oMutliTest = GetTrapEffetOn(GetObjectOnMapType());
        }
    }

    public override void OnStartTrap()
    {
        foreach (Character oCharacter in m_oObjectOnMapFuncSquareZoneTriggerTrap.m_oCharacterInTheZone)
        {
            Projectile oProjectile = ObjectOnMapManager.m_sObjectOnMapManager.GetFreeGameObject((int)ObjectOnMapType.PROJECTILE_SPIDER_WEB).GetComponent<Projectile>();
            Vector3 vDir = oCharacter.transform.position - GetCenterWorldPos();
            oProjectile.Throw(gameObject, GetCenterWorldPos(), vDir, m_fMaxDistance, m_fSpeed, oMutliTest, true);
        }
    }

    /// <summary>
    /// This trap has no cooldown behavior.
    /// </summary>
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
