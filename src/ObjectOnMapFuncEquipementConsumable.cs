/*
 * Consumable equipment. On equip it is parented to the wearer's body and its map sprite is hidden.
 * On use it applies the effect looked up for its map type to the wearer and then deactivates
 * itself. Deactivation runs OnDisable, which unequips through the base class. The
 * m_bInsideUsEquipement flag set around that call tells the unequip and sound overrides that the
 * item was consumed rather than dropped.
 */
using System.Text;
using UnityEngine;

public class ObjectOnMapFuncEquipementConsumable : ObjectOnMapFuncEquipement
{
    private EffectOn m_oEffectOn;
    private bool m_bInsideUsEquipement;

    public override void AfterOnMapAttachedTypeSet()
    {
        base.AfterOnMapAttachedTypeSet();
        m_oEffectOn = EquipementManager.m_sInstance.GetConsumableEffetcOn(GetObjectOnMapAttach().GetObjectOnMapType());
    }

    public override void Equipe(Character oCharacter)
    {
        base.Equipe(oCharacter);
        transform.SetParent(oCharacter.m_oCharacterDisplay.m_oBody.transform);
        GetComponent<ObjectOnMapFuncMovingSprite>().Show(false);
    }

    public override void RemoveEquipement(Character oCharacter)
    {
        base.RemoveEquipement(oCharacter);
        // When the item is consumed, no hierarchy update is queued, because UseEquipement detaches
        // the object itself right after deactivating it.
        if (!m_bInsideUsEquipement && ChangeHierarchi.m_sInstance != null)
            ChangeHierarchi.m_sInstance.AddHierarchieUpdate(gameObject, null);
        GetComponent<ObjectOnMapFuncMovingSprite>().Show(true);
    }

    public override void SoundOnRemoveEquipement(Character oCharacter)
    {
        if (SoundManager.m_sSoundManager != null)
        {
            // A consumed item plays the heal sound and a dropped one plays the drop sound, both at
            // the wearer's position.
            if (m_bInsideUsEquipement)
                SoundManager.m_sSoundManager.PlayGameSound(SoundName.HEAL, oCharacter.transform.position);
            else
                SoundManager.m_sSoundManager.PlayGameSound(SoundName.DROP, oCharacter.transform.position);
        }
    }

    public override void UseEquipement(Character oCharacter)
    {
        base.UseEquipement(oCharacter);
        m_oEffectOn.EffectOnCharacter(null, oCharacter);
        // The flag must be set before SetActive(false), since that call runs OnDisable and the
        // unequip synchronously; it is cleared right after so later drops behave normally.
        m_bInsideUsEquipement = true;
        gameObject.SetActive(false);
        m_bInsideUsEquipement = false;
        transform.SetParent(null);
    }

    public override EquipementSlotType GetSlotType()
    { return EquipementSlotType.CONSUMABLE_SLOT; }

    public override string GetExtraInfo()
    {
        StringBuilder oStringBuilder = new StringBuilder();
        oStringBuilder.Append(base.GetExtraInfo());
        oStringBuilder.Append(m_oEffectOn.GetDescription());
        return oStringBuilder.ToString();
    }
}
