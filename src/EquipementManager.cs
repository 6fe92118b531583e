/*
 * Builds gameplay objects for equipment from the weapon, consumable and wearable tables: power
 * orders, on-hit effects and character modifiers, plus single looked-up values such as uses,
 * stamina, shield, FX and sound. Every lookup indexes a table's Rows by the item type, so an item
 * missing from its table throws instead of giving a default. Effects and modifiers are created
 * from a System.Type stored in the row and then filled from a parameter list, and two effects from
 * one row are wrapped in an EffectOn_Multi. The scratch fields m_oNewEffectOnTemp and
 * m_oEffectOnTempList are shared by all calls, so each call overwrites what the previous one left
 * there.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using static ToolExt;

public class EquipementManager : Singleton<EquipementManager>
{

	/// <summary>
	/// Order under construction; reset to null at the start of GetTaskOrderPowerOfWeapon so an
	/// unmatched order type returns null.
	/// </summary>
	TaskOrderPower m_oNewTaskOrderPowerTemp;

	EffectOn m_oNewEffectOnTemp;

	/// <summary>
	/// Default-constructed mask (value 0), passed unchanged to every order built here.
	/// </summary>
	LayerMask oDefaultLayerMask = new LayerMask();
	/// <summary>
	/// Scratch list reused by the weapon and consumable effect builders and cleared at the start of
	/// each.
	/// </summary>
	List<EffectOn> m_oEffectOnTempList = new List<EffectOn>();

	// Get a power action order from weapon
	public TaskOrderPower GetTaskOrderPowerOfWeapon(ObjectOnMapType oWeaponType, ref ActionTargetType oActionTargetType)
	{

		// On an unknown order type the default branch leaves this null and leaves
		// oActionTargetType as the caller passed it.
		m_oNewTaskOrderPowerTemp = null;
		weaponRow oWeaponRow = weaponBase.Instance.Rows[oWeaponType];

		// generate effecton corresponding to weapon type
		InitWeaponEffectTypeTemp(oWeaponType);

		// _AttackParam is read by position, and each index means whatever the chosen constructor
		// takes: close combat reads indexes 0-1, projectiles 0-4, explosive projectiles add 5, and
		// the countdown variant adds 6.
		switch (oWeaponRow._AttackPowerOrderType)
		{
			case AttackPowerOrderType.CLOSE_COMBAT:
				m_oNewTaskOrderPowerTemp = new TaskOrderPowerAttackCloseCombat(null, oDefaultLayerMask, m_oNewEffectOnTemp, oWeaponRow._AttackParam[0], oWeaponRow._AttackParam[1], InfoManager.m_sInfoManager.GetTitle(oWeaponType));
				// Close combat and plain projectiles target characters; both explosive variants
				// below target squares.
				oActionTargetType = ActionTargetType.CHARACTER_AND_OFF_SETS;
				break;

			case AttackPowerOrderType.PROJECTILE:


				// Index 0 is cast to int for the first numeric argument; indexes 1-4 pass through
				// as floats.
				m_oNewTaskOrderPowerTemp = new TaskOrderPowerAttackThrowProjectile(null, (int)oWeaponRow._AttackParam[0], oDefaultLayerMask, oWeaponRow._AttackParam[1], oWeaponRow._AttackParam[2], oWeaponRow._AttackParam[3], oWeaponRow._AttackParam[4], true, InfoManager.m_sInfoManager.GetTitle(oWeaponType), m_oNewEffectOnTemp, false);
				oActionTargetType = ActionTargetType.CHARACTER_AND_OFF_SETS;

				break;


			case AttackPowerOrderType.PROJECTILE_EXPLOD:


				// Built exactly like PROJECTILE, then given the explosion range from index 5.
				m_oNewTaskOrderPowerTemp = new TaskOrderPowerAttackThrowProjectile(null, (int)oWeaponRow._AttackParam[0], oDefaultLayerMask, oWeaponRow._AttackParam[1], oWeaponRow._AttackParam[2], oWeaponRow._AttackParam[3], oWeaponRow._AttackParam[4], true, InfoManager.m_sInfoManager.GetTitle(oWeaponType), m_oNewEffectOnTemp, false);

				((m_oNewTaskOrderPowerTemp) as TaskOrderPowerAttackThrowProjectile).SetExplosionRange(oWeaponRow._AttackParam[5]);
				oActionTargetType = ActionTargetType.SQUARE_AND_OFF_SETS;

				break;


			case AttackPowerOrderType.PROJECTILE_EXPLOD_COUNT_DOWN:



				// Same explosive setup as above, plus a countdown taken from index 6.
				m_oNewTaskOrderPowerTemp = new TaskOrderPowerAttackThrowProjectile(null, (int)oWeaponRow._AttackParam[0], oDefaultLayerMask, oWeaponRow._AttackParam[1], oWeaponRow._AttackParam[2], oWeaponRow._AttackParam[3], oWeaponRow._AttackParam[4], true, InfoManager.m_sInfoManager.GetTitle(oWeaponType), m_oNewEffectOnTemp, false);

				(m_oNewTaskOrderPowerTemp as TaskOrderPowerAttackThrowProjectile).SetExplosionRange(oWeaponRow._AttackParam[5]);
				(m_oNewTaskOrderPowerTemp as TaskOrderPowerAttackThrowProjectile).SetExplosionCountDown(oWeaponRow._AttackParam[6]);

				oActionTargetType = ActionTargetType.SQUARE_AND_OFF_SETS;

				break;

			case AttackPowerOrderType.POWER_RANGE:

				// Distance power
				m_oNewTaskOrderPowerTemp = new TaskOrderPowerDistance(null, oDefaultLayerMask, oWeaponRow._AttackParam[0], oWeaponRow._AttackParam[1], oWeaponRow._AttackParam[2], InfoManager.m_sInfoManager.GetTitle(oWeaponType), m_oNewEffectOnTemp);

				oActionTargetType = ActionTargetType.CHARACTER_AND_OFF_SETS;
				break;
			default:
				break;
		}
		return m_oNewTaskOrderPowerTemp;
	}



	/// <summary>
	/// Builds the effect into the shared field and returns it; a later call replaces the field but
	/// not the object already returned.
	/// </summary>
	public EffectOn GetWeaponEffectType(ObjectOnMapType oWeaponType)
	{
		InitWeaponEffectTypeTemp(oWeaponType);
		return m_oNewEffectOnTemp;
	}


	/// <summary>
	/// Each weapon row has two optional effect slots, handled in slot order.
	/// </summary>
	void InitWeaponEffectTypeTemp(ObjectOnMapType oWeaponType)
	{

		weaponRow oWeaponRow = weaponBase.Instance.Rows[oWeaponType];



		// Cleared first so effects from an earlier weapon or consumable are not mixed in.
		m_oEffectOnTempList.Clear();
		if (oWeaponRow._EffetcOn1 != null)
		{
			// Only the first slot's effect also receives the on-hit FX and sound parameters.
			EffectOn oEffectOnTemp = GetEffectOn(oWeaponRow._EffetcOn1, oWeaponRow._EffectOn1Param);
			m_oEffectOnTempList.Add(oEffectOnTemp);
			Param.SetParam(ref oEffectOnTemp, oWeaponRow._OnHitEffectFXParam);
			Param.SetParam(ref oEffectOnTemp, oWeaponRow._OnHitSoundParam);
		}

		if (oWeaponRow._EffetcOn2 != null)
		{
			m_oEffectOnTempList.Add(GetEffectOn(oWeaponRow._EffetcOn2, oWeaponRow._EffectOn2Param));
		}
		// Two effects are wrapped in one EffectOn_Multi in slot order; a single effect is used
		// directly.
		if (m_oEffectOnTempList.Count > 1)
		{

			m_oNewEffectOnTemp = new EffectOn_Multi();

			foreach (EffectOn oEffectOn in m_oEffectOnTempList)
			{
				(m_oNewEffectOnTemp as EffectOn_Multi).m_oEffectOn_List.Add(oEffectOn);
			}

		}
		else
		{
			// With neither slot set the list is empty and this index throws.
			m_oNewEffectOnTemp = m_oEffectOnTempList[0];

		}

	}

	public int GetNbUseOfWeapon(ObjectOnMapType oWeaponType)
	{
		return weaponBase.Instance.Rows[oWeaponType]._NbUse;
	}


	public int GetStaminaOfWeapon(ObjectOnMapType oWeaponType)
	{
		return weaponBase.Instance.Rows[oWeaponType]._Stamina;
	}



	/// <summary>
	/// A weapon has at most one modifier, so the returned new list holds zero or one entry.
	/// </summary>
	public List<CharacterModifier> GetWeaponCharacterModifier(ObjectOnMapType ObjectOnMapType)
	{
		weaponRow oWeaponRow = weaponBase.Instance.Rows[ObjectOnMapType];



		List<CharacterModifier> oCharacterModifierList = new List<CharacterModifier>();


		if (oWeaponRow._Modifier != null)
		{
			oCharacterModifierList.Add(GetCharacterModifier(oWeaponRow._Modifier, oWeaponRow._ModifierParam));
		}


		return oCharacterModifierList;
	}

	/// <summary>
	/// Same two-slot effect rule as weapons, but without on-hit FX or sound parameters.
	/// </summary>
	public EffectOn GetConsumableEffetcOn(ObjectOnMapType oConsumableType)
	{
		m_oNewTaskOrderPowerTemp = null;
		ConsumableRow oConsumableRow = ConsumableBase.Instance.Rows[oConsumableType];






		m_oEffectOnTempList.Clear();
		if (oConsumableRow._EffetcOn1 != null)
		{
			m_oEffectOnTempList.Add(GetEffectOn(oConsumableRow._EffetcOn1, oConsumableRow._EffectOn1Param));
		}

		if (oConsumableRow._EffetcOn2 != null)
		{
			m_oEffectOnTempList.Add(GetEffectOn(oConsumableRow._EffetcOn2, oConsumableRow._EffectOn2Param));
		}


		// Two effects are combined into an EffectOn_Multi; with none, the [0] below throws.
		if (m_oEffectOnTempList.Count > 1)
		{

			m_oNewEffectOnTemp = new EffectOn_Multi();

			foreach (EffectOn oEffectOn in m_oEffectOnTempList)
			{
				(m_oNewEffectOnTemp as EffectOn_Multi).m_oEffectOn_List.Add(oEffectOn);
			}

		}
		else
		{
			m_oNewEffectOnTemp = m_oEffectOnTempList[0];

		}





		return m_oNewEffectOnTemp;
	}


	/// <summary>
	/// Wearables have up to two modifiers, returned in slot order in a new list.
	/// </summary>
	public List<CharacterModifier> GetWearableCharacterModifier(ObjectOnMapType ObjectOnMapType)
	{
		WearableRow oWearableRow = WearableBase.Instance.Rows[ObjectOnMapType];



		List<CharacterModifier> oCharacterModifierList = new List<CharacterModifier>();


		if (oWearableRow._Modifier != null)
		{
			oCharacterModifierList.Add(GetCharacterModifier(oWearableRow._Modifier, oWearableRow._ModifierParam));
		}

		if (oWearableRow._Modifier2 != null)
		{
			oCharacterModifierList.Add(GetCharacterModifier(oWearableRow._Modifier2, oWearableRow._ModifierParam2));
		}


		return oCharacterModifierList;
	}

	public int GetWearableShieldPhysical(ObjectOnMapType ObjectOnMapType)
	{
		WearableRow oWearableRow = WearableBase.Instance.Rows[ObjectOnMapType];
		return oWearableRow._ShieldPhysical;
	}

	public WearableType GetWearableType(ObjectOnMapType ObjectOnMapType)
	{
		WearableRow oWearableRow = WearableBase.Instance.Rows[ObjectOnMapType];
		return oWearableRow._WearableType;
	}

	/// <summary>
	/// Appends to the caller's lists without clearing them; rarities other than RARE and COMMON are
	/// skipped.
	/// </summary>
	public void GetWearableRareCommon(ref List<ObjectOnMapType> oRareItem, ref List<ObjectOnMapType> oCommonItem)
	{
		foreach (KeyValuePair<ObjectOnMapType, WearableRow> oKVP in WearableBase.Instance.Rows)
		{
			if (oKVP.Value._Rare == EquipementRarity.RARE)
			{
				oRareItem.Add(oKVP.Key);
			}
			else if (oKVP.Value._Rare == EquipementRarity.COMMON)
			{
				oCommonItem.Add(oKVP.Key);
			}
		}
	}



	public void GiveEquipement(Character oCharacter, ObjectOnMapType oEquipementType)
	{
		// NO_OBJECT means there is nothing to give.
		if (oEquipementType != ObjectOnMapType.NO_OBJECT)
		{
			// The enum value is used as the index into ObjectOnMapManager's object types.
			GameObject oGameObjectEquipement = ObjectOnMapManager.m_sObjectOnMapManager.GetFreeGameObject((int)oEquipementType);
			ObjectOnMapFuncEquipement oFuncEquipement = oGameObjectEquipement.GetComponent<ObjectOnMapFuncEquipement>();
			if (oFuncEquipement != null)
			{
				// Quantity is set to 1 before equipping; the object must also carry an
				// ObjectOnMapQuantityType.
				oGameObjectEquipement.GetComponent<ObjectOnMapQuantityType>().m_iQuantity = 1;
				oCharacter.m_oCharacterEquipementSlots.Equipe(oFuncEquipement);
			}
			else
			{
				// The fetched object is not equipped in this case.
				Debug.LogError("Wrong equipement type " + oEquipementType);
			}
		}
	}





	EffectOn GetEffectOn(System.Type EffectOnType, List<Param> oParameterList)
	{
		// Instantiates the effect type stored in the table row, then fills its fields from the
		// parameter list.
		EffectOn oEffectOn = MonoExt.GetInstanceFromType<EffectOn>(EffectOnType);
		Error.Assert(oEffectOn != null);
		Param.SetParam(ref oEffectOn, oParameterList);
		return oEffectOn;
	}


	CharacterModifier GetCharacterModifier(System.Type CharacterModifierType, List<Param> oParameterList)
	{
		CharacterModifier oCharacterModifier = MonoExt.GetInstanceFromType<CharacterModifier>(CharacterModifierType);
		Error.Assert(oCharacterModifier != null);
		Param.SetParam(ref oCharacterModifier, oParameterList);
		return oCharacterModifier;
	}

	public int GetFxOnUse(ObjectOnMapType eWeaponType)
	{

		weaponRow oWeaponRow = weaponBase.Instance.Rows[eWeaponType];
		// Only the first parameter is read and parsed as an integer, e.g. "12" gives 12; text that
		// is not a number throws.
		return int.Parse(oWeaponRow._WeaponFXOnUseParam[0].m_sParamValue);
	}


	public SoundName GetSoundOnUse(ObjectOnMapType eWeaponType)
	{

		weaponRow oWeaponRow = weaponBase.Instance.Rows[eWeaponType];
		// Enum.Parse is case-sensitive and throws when the text names no SoundName member.
		return (SoundName)Enum.Parse(typeof(SoundName), oWeaponRow._WeaponSoundOnUseParam[0].m_sParamValue);
	}
}
