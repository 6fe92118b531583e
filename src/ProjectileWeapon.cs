/*
 * Throws a map object as a weapon projectile. The equipment manager supplies its effect type, its
 * map sprite is copied onto this projectile's sprite, and then the base throw runs.
 */
using UnityEngine;

public class ProjectileWeapon : Projectile 
{
    public tk2dSprite m_oRessourceSprite;

    public virtual void Throw(GameObject oSender, Vector3 vStartPosition, Vector3 vDirection, ObjectOnMapType oObjectThrown, float fMaxDistance, float fSpeed, bool bFriendlyFire)
    {
        EffectOn oEffectOn = EquipementManager.m_sInstance.GetWeaponEffectType(oObjectThrown);
        SetSprite(oObjectThrown);

        base.Throw(oSender, vStartPosition, vDirection, fMaxDistance, fSpeed, oEffectOn, bFriendlyFire);
    }

    private void SetSprite(ObjectOnMapType oObjectThrown)
    {
        // A game object of the thrown type is fetched from ObjectOnMapManager only to read its
        // sprite ID.
        GameObject oTmp = ObjectOnMapManager.m_sObjectOnMapManager.AccessNextFreeGameObject((int)oObjectThrown);
        ObjectOnMapFuncMultiSprite oFunctionMultiSprite = oTmp.GetComponent<ObjectOnMapFuncMultiSprite>();
        if (oFunctionMultiSprite != null)
        {
            // Multi-sprite objects show their first listed sprite; any other object is read
            // through its moving-sprite component.
            m_oRessourceSprite.SetSprite(oFunctionMultiSprite.m_oSpriteList[0].m_iSpriteID);
        }
        else
        {
            m_oRessourceSprite.SetSprite(oTmp.GetComponent<ObjectOnMapFuncMovingSprite>().m_oSprite.spriteId);
        }
    }
}
