/// <summary>
/// Scales the cooldown of a weapon by m_fCooldownMultiplier while the trait is active. Equipping
/// multiplies the cooldown and unequipping divides it back. Both handlers are hooked in AddModifier
/// and unhooked in RemoveModifier.
/// </summary>
public class TraitsWeaponCooldown : CharacterTraits
{
    float m_fCooldownMultiplier;

    public TraitsWeaponCooldown(TraitsType eTraitsType, LocalizeEnum oName, LocalizeEnum oDescription, float fCooldownMultiplier)
        : base(eTraitsType, oName, oDescription)
    {
        m_fCooldownMultiplier = fCooldownMultiplier;
    }

    public override string GetDescription()
    {
        // A multiplier of 0.5 is shown as "50".
        return base.GetDescription().Replace("[VALUE1]", (m_fCooldownMultiplier * 100).ToString("##.##"));
    }

    public override void AddModifier()
    {
        base.AddModifier();
        m_oCharacter.m_oCallEquip += OnWeaponEquip;
        m_oCharacter.m_oCallRemoveEquip += OnWeaponRemoveEquip;
    }

    public void OnWeaponEquip(ObjectOnMapFuncEquipement oEquipement)
    {
        // The weapon's power is refreshed before scaling; a WEAPON_SLOT item is cast as a weapon.
        // With 0.5, a cooldown of 4 becomes 2.
        if (oEquipement.GetSlotType() == EquipementSlotType.WEAPON_SLOT)
        {
            (oEquipement as ObjectOnMapFuncEquipementWeapon).UpdatePower();
            (oEquipement as ObjectOnMapFuncEquipementWeapon).m_oWeaponTaskOrderPower.m_fCoolDown *= m_fCooldownMultiplier;
        }
    }

    public void OnWeaponRemoveEquip(ObjectOnMapFuncEquipement oEquipement)
    {
        // Undoes the scaling by dividing, so 2 / 0.5 brings it back to 4; a multiplier of zero
        // would break this.
        if (oEquipement.GetSlotType() == EquipementSlotType.WEAPON_SLOT)
        {
            (oEquipement as ObjectOnMapFuncEquipementWeapon).UpdatePower();
            (oEquipement as ObjectOnMapFuncEquipementWeapon).m_oWeaponTaskOrderPower.m_fCoolDown /= m_fCooldownMultiplier;
        }
    }

    public override void RemoveModifier()
    {
        base.RemoveModifier();
        m_oCharacter.m_oCallEquip -= OnWeaponEquip;
        m_oCharacter.m_oCallRemoveEquip -= OnWeaponRemoveEquip;
    }
}
