/*
 * Abstract base for map objects a character can equip. It pairs the equip and unequip steps on the
 * linked moving object with sounds and the character's equip callbacks. Equipe records the wearer,
 * and OnDisable uses that record to unequip automatically when the component turns off. Subclasses
 * extend Equipe, RemoveEquipement and the removal sound hook.
 */
using UnityEngine;

public abstract class ObjectOnMapFuncEquipement : ObjectOnMapFunc
{
    private Character m_oCharacter;
    public GameObject m_oEquipementDisplay;

    public abstract EquipementSlotType GetSlotType();

    public override void OnDisable()
    {
        base.OnDisable();
        if (m_oCharacter != null)
        {
            RemoveEquipement(m_oCharacter);
        }
    }

    public virtual void Equipe(Character oCharacter)
    {
        // The equip sound plays only once the map is loaded, so equipping while a map loads stays
        // silent.
        if (MapManager.m_bIsMapLoaded)
            SoundManager.m_sSoundManager.PlayGameSound(SoundName.EQUIPE, oCharacter.transform.position);
        (GetObjectOnMapAttach() as ObjectOnMapMoving).SetEquiped(oCharacter);
        m_oCharacter = oCharacter;
        if (m_oCharacter.m_oCallEquip != null)
            m_oCharacter.m_oCallEquip(this);
    }

    public virtual void RemoveEquipement(Character oCharacter)
    {
        SoundOnRemoveEquipement(oCharacter);
        (GetObjectOnMapAttach() as ObjectOnMapMoving).CharacterReleaseEquipe();
        if (m_oCharacter.m_oCallRemoveEquip != null)
            m_oCharacter.m_oCallRemoveEquip(this);
        // The wearer is cleared last, so the remove callback still reaches it, and a later
        // OnDisable finds no wearer and does not unequip again.
        m_oCharacter = null;
    }

    public virtual void SoundOnRemoveEquipement(Character oCharacter)
    {
        if (SoundManager.m_sSoundManager != null)
            SoundManager.m_sSoundManager.PlayGameSound(SoundName.DROP, oCharacter.transform.position);
    }

    public virtual bool IsCompatibleWithEquipement(ObjectOnMapFuncEquipement oObjectOnMapFuncEquipement, ref string Incompatiblereason)
    { return true; }

    public virtual void UseEquipement(Character oCharacter)
    { }
}
