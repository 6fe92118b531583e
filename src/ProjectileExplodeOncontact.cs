/*
 * Makes a projectile play a bounce animation sized to its flight and explode as soon as the flight
 * ends.
 */
using UnityEngine;

public class ProjectileExplodeOncontact : ProjectileExplode
{
    public AnimateMove m_oAnimateBounce;
    public float m_fHeighPerDistance = 0.2f;

    public override void Throw(GameObject oSender, Vector3 vStartPosition, Vector3 vDirection, float fMaxDistance, float fSpeed, EffectOn oEffectOn, bool bFriendlyFire)
    {
        base.Throw(oSender, vStartPosition, vDirection, fMaxDistance, fSpeed, oEffectOn, bFriendlyFire);
        // Flight time is distance divided by speed, split into two loops, with height growing with
        // distance: 10 units at speed 5 gives two 1-second loops, 2 high.
        float fDuration = m_fDistanceLeft / fSpeed;
        m_oAnimateBounce.iNbLoop = 2;
        m_oAnimateBounce.m_fDuration = fDuration / 2f;
        m_oAnimateBounce.m_vDecal.y = m_fHeighPerDistance * m_fDistanceLeft;
        m_oAnimateBounce.AppearAnim();
    }

    public override void EndFly()
    {
       Explode();
    }
}
