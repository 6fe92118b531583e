/*
 * Scales the cooldown of weapons whose attack-power order type matches m_eAttackPowerOrderType,
 * for as long as the modifier lasts. AddModifier multiplies the cooldown of each weapon already in
 * a non-empty weapon slot. It then subscribes to the character's equip and unequip events, so
 * weapons swapped in later are scaled and weapons taken off are restored. RemoveModifier divides
 * the equipped weapons back and unsubscribes. The multiplier and the type are saved to JSON.
 */
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using UnityEngine;

public class CharacterModifierWeaponCooldown : CharacterModifierTemporary
{
	private AttackPowerOrderType m_eAttackPowerOrderType;

	/// <summary>
	/// Defaults to 1, which leaves cooldowns unchanged.
	/// </summary>
	private float m_fCooldownMultiplier = 1f;

	public CharacterModifierWeaponCooldown()
	{
	}

	public CharacterModifierWeaponCooldown(float fDuration, float fCooldownMultiplier, AttackPowerOrderType eAttackPowerORderType)
		: base(fDuration)
	{
		m_fCooldownMultiplier = fCooldownMultiplier;
		m_eAttackPowerOrderType = eAttackPowerORderType;
	}

	public override void AddModifier()
	{
		base.AddModifier();
		// The dictionary holds every slot type, so each slot is filtered to non-empty weapon
		// slots.
		foreach (KeyValuePair<EquipementSlotType, List<EquipementSlot>> oSlotsOfType in m_oCharacter.m_oCharacterEquipementSlots.m_oEquipementSlotsList)
		{
			foreach (EquipementSlot oSlot in oSlotsOfType.Value)
			{
				if (oSlot.GetSlotType() == EquipementSlotType.WEAPON_SLOT && !oSlot.IsEmpty())
				{
					OnWeaponEquip(oSlot.GetEquipement());
				}
			}
		}
		// Subscribing after the loop keeps the weapons equipped now from being scaled twice.
		m_oCharacter.m_oCallEquip += OnWeaponEquip;
		m_oCharacter.m_oCallRemoveEquip += OnWeaponRemoveEquip;
	}

	public override void RemoveModifier()
	{
		base.RemoveModifier();
		foreach (KeyValuePair<EquipementSlotType, List<EquipementSlot>> oSlotsOfType in m_oCharacter.m_oCharacterEquipementSlots.m_oEquipementSlotsList)
		{
			foreach (EquipementSlot oSlot in oSlotsOfType.Value)
			{
				if (oSlot.GetSlotType() == EquipementSlotType.WEAPON_SLOT && !oSlot.IsEmpty())
				{
					OnWeaponRemoveEquip(oSlot.GetEquipement());
				}
			}
		}
		// Unsubscribing after restoring stops later equip changes from touching cooldowns once the
		// modifier has ended.
		m_oCharacter.m_oCallEquip -= OnWeaponEquip;
		m_oCharacter.m_oCallRemoveEquip -= OnWeaponRemoveEquip;
	}

	public void OnWeaponEquip(ObjectOnMapFuncEquipement oEquipement)
	{
		// The weapon row is found by the equipment's object type. Only a weapon slot with a
		// matching order type is scaled: with a multiplier of 0.5, a cooldown of 4 becomes 2.
		weaponRow weaponRow = weaponBase.Instance.Rows[oEquipement.GetObjectOnMapAttach().GetObjectOnMapType()];
		if (oEquipement.GetSlotType() == EquipementSlotType.WEAPON_SLOT && weaponRow._AttackPowerOrderType == m_eAttackPowerOrderType)
		{
			(oEquipement as ObjectOnMapFuncEquipementWeapon).UpdatePower();
			(oEquipement as ObjectOnMapFuncEquipementWeapon).m_oWeaponTaskOrderPower.m_fCoolDown *= m_fCooldownMultiplier;
		}
	}

	public void OnWeaponRemoveEquip(ObjectOnMapFuncEquipement oEquipement)
	{
		// Mirrors OnWeaponEquip by dividing by the same multiplier, so 2 returns to 4.
		weaponRow weaponRow = weaponBase.Instance.Rows[oEquipement.GetObjectOnMapAttach().GetObjectOnMapType()];
		if (oEquipement.GetSlotType() == EquipementSlotType.WEAPON_SLOT && weaponRow._AttackPowerOrderType == m_eAttackPowerOrderType)
		{
			(oEquipement as ObjectOnMapFuncEquipementWeapon).UpdatePower();
			(oEquipement as ObjectOnMapFuncEquipementWeapon).m_oWeaponTaskOrderPower.m_fCoolDown /= m_fCooldownMultiplier;
		}
	}

	public override void AddData(JObject oData)
	{
		base.AddData(oData);
		oData["m_fCooldownMultiplier"] = m_fCooldownMultiplier;
		oData["m_eAttackPowerOrderType"] = JToken.FromObject(m_eAttackPowerOrderType);
	}

	public override void GetData(JObject oData)
	{
		base.GetData(oData);
		oData.GetDataVerif("m_fCooldownMultiplier", ref m_fCooldownMultiplier);
		oData.GetDataVerif("m_eAttackPowerOrderType", ref m_eAttackPowerOrderType);
	}
}
