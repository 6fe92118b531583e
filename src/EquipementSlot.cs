/*
 * Holds at most one equipment item for a character, in a slot of a fixed type, and attaches the
 * item through Equipe. The item leaves the slot either by being dropped on the map or by being
 * deactivated. While the item is equipped, the slot listens to the item's disable callback, so
 * disabling the item empties the slot through RemoveAndDeleteEquip. Each change fires the optional
 * change callback after the field is updated. To load, call GetData to store a pending reference,
 * then call ResolveRef once map objects exist to re-equip the item.
 */
using Newtonsoft.Json.Linq;
using UnityEngine;


public class EquipementSlot
{
	private const float F_DROP_POWER = 20.0f;


	public ObjectOnMapFuncEquipement	m_oObjectOnMapFuncEquipement;
	private EquipementSlotType			m_oEquipementSlotType;
	private Character					m_oCharacter;

	public ToolExt.SimpleCallBack m_oSlotEquipementChange;


	public EquipementSlot()
	{
	}

	public EquipementSlot(Character oCharacter, EquipementSlotType oEquipementSlotType)
	{
		m_oEquipementSlotType = oEquipementSlotType;
		m_oCharacter = oCharacter;
	}

	public void SetCharacter(Character oCharacter)
	{
		m_oCharacter = oCharacter;
	}

	public ObjectOnMapFuncEquipement GetEquipement()
	{
		return m_oObjectOnMapFuncEquipement;
	}

	public EquipementSlotType GetSlotType()
	{
		return m_oEquipementSlotType;
	}

	public bool IsEmpty()
	{
		return m_oObjectOnMapFuncEquipement == null;
	}

	public virtual bool CanEquipe(ObjectOnMapFuncEquipement oObjectOnMapFuncEquipement)
	{
		// Returns false whenever the slot is occupied, even when the types match; the argument
		// must not be null because its slot type is read.
		return IsEmpty() && oObjectOnMapFuncEquipement.GetSlotType() == m_oEquipementSlotType;
	}

	public bool IsCompatibleWithEquipementInstalledInThisSlot(ObjectOnMapFuncEquipement oObjectOnMapFuncEquipement, ref string IncompatibleReason)
	{
		if (IsEmpty())
			return true;

		return m_oObjectOnMapFuncEquipement.IsCompatibleWithEquipement(oObjectOnMapFuncEquipement, ref IncompatibleReason);
	}

	public virtual void Equipe(ObjectOnMapFuncEquipement oObjectOnMapFuncEquipement)
	{
		m_oObjectOnMapFuncEquipement = oObjectOnMapFuncEquipement;
		// Unsubscribing before subscribing keeps the handler registered only once if the same item
		// is equipped again.
		m_oObjectOnMapFuncEquipement.GetObjectOnMapAttach().m_oCallbackOnDisable -= RemoveOnDisable;
		m_oObjectOnMapFuncEquipement.GetObjectOnMapAttach().m_oCallbackOnDisable += RemoveOnDisable;
		oObjectOnMapFuncEquipement.Equipe(m_oCharacter);

		if (m_oSlotEquipementChange != null)
			m_oSlotEquipementChange();
	}

	public void UseEquipement()
	{
		if (m_oObjectOnMapFuncEquipement != null)
			m_oObjectOnMapFuncEquipement.UseEquipement(m_oCharacter);
	}

	/// <summary>
	/// The field is dereferenced without a check, so callers must make sure the slot is not empty
	/// first.
	/// </summary>
	public void RemoveDropEquipe()
	{
		m_oObjectOnMapFuncEquipement.RemoveEquipement(m_oCharacter);
		
		//Drop equipement near character
		m_oObjectOnMapFuncEquipement.GetObjectOnMapAttach().SetPosition(m_oCharacter.transform.position);

		// The physical scatter runs only when the map is loaded, the item component is active and
		// its attached object is a moving one; otherwise the item just stays at the character's
		// position.
		if (MapManager.m_bIsMapLoaded && m_oObjectOnMapFuncEquipement.isActiveAndEnabled && m_oObjectOnMapFuncEquipement.GetObjectOnMapAttach() is ObjectOnMapMoving)
		{
			ObjectOnMapMoving	oObjectOnMapMoving = m_oObjectOnMapFuncEquipement.GetObjectOnMapAttach() as ObjectOnMapMoving;
			oObjectOnMapMoving.StartCoroutine(oObjectOnMapMoving.DeactivatePhysic(2));
			oObjectOnMapMoving.SpriteMoving();
			// An impulse of F_DROP_POWER along a roughly random 2D direction pushes the dropped
			// item away from the character.
			oObjectOnMapMoving.GetComponent<Rigidbody2D>().AddForce(ToolExt.GetApproxim2DRandomDirection() * F_DROP_POWER, ForceMode2D.Impulse);
		}

		m_oObjectOnMapFuncEquipement.GetObjectOnMapAttach().m_oCallbackOnDisable -= RemoveOnDisable;
		m_oObjectOnMapFuncEquipement = null;

		if (m_oSlotEquipementChange != null)
			m_oSlotEquipementChange();

	}

	public void RemoveAndDeleteEquip()
	{
		if (m_oObjectOnMapFuncEquipement != null)
		{
			//Remove on character
			m_oObjectOnMapFuncEquipement.RemoveEquipement(m_oCharacter);

			// Unsubscribing before SetActive(false) matters, because deactivating fires the
			// disable callback, which would otherwise call this method again.
			m_oObjectOnMapFuncEquipement.GetObjectOnMapAttach().m_oCallbackOnDisable -= RemoveOnDisable;

			// The field is cleared before deactivation, so a re-entrant call finds the slot empty
			// and does nothing.
			ObjectOnMapFuncEquipement oObjectOnMapFuncEquipement = m_oObjectOnMapFuncEquipement;
			m_oObjectOnMapFuncEquipement = null;

			//desactivate gameobject
			oObjectOnMapFuncEquipement.GetObjectOnMapAttach().gameObject.SetActive(false);

			if (m_oSlotEquipementChange != null)
				m_oSlotEquipementChange();
		}
	}

	/// <summary>
	/// Handler for the item's disable callback; the object passed in is ignored and the current
	/// item is removed.
	/// </summary>
	public void RemoveOnDisable(ObjectOnMap oObjectOnMap)
	{
		RemoveAndDeleteEquip();
	}

	public static string GetSlotTypeName(EquipementSlotType oEquipementSlotType)
	{
		switch (oEquipementSlotType)
		{
			// NO_TYPE and any unlisted value both give an empty name.
			case EquipementSlotType.NO_TYPE:
				return string.Empty;

			case EquipementSlotType.WEAPON_SLOT:
				return ScriptLocalization.EQUIPEMENT_SLOT_WEAPON;

			case EquipementSlotType.WEAR_SLOT:
				return ScriptLocalization.EQUIPEMENT_SLOT_WEAR;

			case EquipementSlotType.CONSUMABLE_SLOT:
				return ScriptLocalization.EQUIPEMENT_SLOT_COSUMABLE;

			default:
				return string.Empty;
		}
	}

	/// <summary>
	/// Saves the item as its unique ID, or as the "_null_" marker when the slot is empty.
	/// </summary>
	public void AddData(JObject oData)
	{
		//slot type
		oData["m_oEquipementSlotType"] = JToken.FromObject(m_oEquipementSlotType);

		//if equipe
		if (m_oObjectOnMapFuncEquipement != null)
			oData["m_oObjectOnMapFuncEquipement"] = m_oObjectOnMapFuncEquipement.GetObjectOnMapAttach().m_sUniqueID;
		else
			oData["m_oObjectOnMapFuncEquipement"] = "_null_";
	}

	/// <summary>
	/// Only records the reference for later resolution; the slot keeps its item until ResolveRef
	/// runs.
	/// </summary>
	public void GetData(JObject oData)
	{
		//slot type
		JObjectExt.GetDataVerif(oData, "m_oEquipementSlotType", ref m_oEquipementSlotType);

		//if equipe
		ObjectOnMap.m_sObjectOnMapResolve.ReadRefTokenTemp(this, oData, "m_oObjectOnMapFuncEquipement");
	}

	public virtual void ResolveRef()
	{
		// Clearing the field first leaves the slot empty when the saved reference resolves to
		// nothing.
		m_oObjectOnMapFuncEquipement = null;

		ObjectOnMap		oObjectOnMap = null;
		ObjectOnMap.m_sObjectOnMapResolve.ResolveOnObject(this, "m_oObjectOnMapFuncEquipement", ref oObjectOnMap);
		if (oObjectOnMap != null)
			//we equipe the item (non in inventory mode )
			Equipe(oObjectOnMap.GetComponent<ObjectOnMapFuncEquipement>());
	}
}
