using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using UnityEngine;

/// <summary>
/// The equipment slots of one character, grouped by slot type. How many slots of each type a
/// character has comes from its configuration; an item goes into the first free slot of its type.
/// </summary>
public class CharacterEquipementSlotList
{
	// ----------------------------------------
	// Member
	// ----------------------------------------
	public Dictionary<EquipementSlotType, List<EquipementSlot>>	m_oEquipementSlotsList = new Dictionary<EquipementSlotType, List<EquipementSlot>>();

	private Character	m_oCharacter;

	public CharacterEquipementSlotList()
	{
	}

	public void SetCharacter(Character oCharacter)
	{
		m_oCharacter = oCharacter;

		foreach (KeyValuePair<EquipementSlotType, List<EquipementSlot>> oPair in m_oEquipementSlotsList)
		{
			foreach (EquipementSlot oSlot in oPair.Value)
			{
				oSlot.SetCharacter(oCharacter);
			}
		}
	}

	// ----------------------------------------
	// SLOTS
	// ----------------------------------------
	public void AddSlot(EquipementSlotType eEquipementSlotType, int iNbSlot)
	{
		if (!m_oEquipementSlotsList.ContainsKey(eEquipementSlotType))
		{
			m_oEquipementSlotsList.Add(eEquipementSlotType, new List<EquipementSlot>());
		}

		for (int i = 0; i < iNbSlot; ++i)
		{
			m_oEquipementSlotsList[eEquipementSlotType].Add(new EquipementSlot(m_oCharacter, eEquipementSlotType));
		}
	}

	/// <summary>
	/// Removes every slot; callers empty them first (DeleteAllEquipe) or refill them right after
	/// (AddSlot).
	/// </summary>
	public void ResetNbSlot()
	{
		m_oEquipementSlotsList.Clear();
	}

	private EquipementSlot GetFreeSlot(ObjectOnMapFuncEquipement oObjectOnMapFuncEquipement)
	{
		List<EquipementSlot> oSlotList;
		if (m_oEquipementSlotsList.TryGetValue(oObjectOnMapFuncEquipement.GetSlotType(), out oSlotList))
		{
			foreach (EquipementSlot oSlot in oSlotList)
			{
				if (oSlot.CanEquipe(oObjectOnMapFuncEquipement))
				{
					return oSlot;
				}
			}
		}
		return null;
	}

	// ----------------------------------------
	// EQUIPE
	// ----------------------------------------
	/// <summary>
	/// Puts the item in the first free slot of its type. With every slot of that type taken, the
	/// item in the first one is dropped to make room; with no slot of that type at all, the item
	/// stays where it is.
	/// </summary>
	public void Equipe(ObjectOnMapFuncEquipement oObjectOnMapFuncEquipement)
	{
		if (oObjectOnMapFuncEquipement == null)
		{
			return;
		}

		EquipementSlot oSlot = GetFreeSlot(oObjectOnMapFuncEquipement);

		if (oSlot == null)
		{
			List<EquipementSlot> oSlotList;
			if (!m_oEquipementSlotsList.TryGetValue(oObjectOnMapFuncEquipement.GetSlotType(), out oSlotList) || oSlotList.Count == 0)
			{
				Debug.LogWarning("No slot of type " + oObjectOnMapFuncEquipement.GetSlotType() + " to equipe " + oObjectOnMapFuncEquipement.name);
				return;
			}

			oSlot = oSlotList[0];
			oSlot.RemoveDropEquipe();
		}

		oSlot.Equipe(oObjectOnMapFuncEquipement);
	}

	/// <summary>
	/// Removes every item and takes it off the map, as when the character leaves for good.
	/// </summary>
	public void DeleteAllEquipe()
	{
		foreach (KeyValuePair<EquipementSlotType, List<EquipementSlot>> oPair in m_oEquipementSlotsList)
		{
			foreach (EquipementSlot oSlot in oPair.Value)
			{
				oSlot.RemoveAndDeleteEquip();
			}
		}
	}

	/// <summary>
	/// Drops every item beside the character, as on death.
	/// </summary>
	public void DropAll()
	{
		foreach (KeyValuePair<EquipementSlotType, List<EquipementSlot>> oPair in m_oEquipementSlotsList)
		{
			foreach (EquipementSlot oSlot in oPair.Value)
			{
				if (!oSlot.IsEmpty())
				{
					oSlot.RemoveDropEquipe();
				}
			}
		}
	}

	/// <summary>
	/// Drops the item of the first filled slot of that type and returns it, or null when the
	/// character holds none.
	/// </summary>
	public ObjectOnMapFuncEquipement DropEquipementOfSlotType(EquipementSlotType eEquipementSlotType)
	{
		List<EquipementSlot> oSlotList;
		if (m_oEquipementSlotsList.TryGetValue(eEquipementSlotType, out oSlotList))
		{
			foreach (EquipementSlot oSlot in oSlotList)
			{
				if (!oSlot.IsEmpty())
				{
					ObjectOnMapFuncEquipement oObjectOnMapFuncEquipement = oSlot.GetEquipement();
					oSlot.RemoveDropEquipe();
					return oObjectOnMapFuncEquipement;
				}
			}
		}
		return null;
	}

	// ----------------------------------------
	// QUERY
	// ----------------------------------------
	/// <summary>
	/// True when a slot of the item's type is free and no item already worn refuses it; otherwise
	/// sIncompatibleReason says why.
	/// </summary>
	public bool FreeSlotAndCompatibleWithOtherEquipement(ObjectOnMapFuncEquipement oObjectOnMapFuncEquipement, ref string sIncompatibleReason)
	{
		List<EquipementSlot> oSlotList;
		if (!m_oEquipementSlotsList.TryGetValue(oObjectOnMapFuncEquipement.GetSlotType(), out oSlotList) || oSlotList.Count == 0)
		{
			sIncompatibleReason = ScriptLocalization.CONTEXTUAL_ERROR_ACTION_CAN_EQUIP_THIS;
			return false;
		}

		foreach (KeyValuePair<EquipementSlotType, List<EquipementSlot>> oPair in m_oEquipementSlotsList)
		{
			foreach (EquipementSlot oSlot in oPair.Value)
			{
				if (!oSlot.IsCompatibleWithEquipementInstalledInThisSlot(oObjectOnMapFuncEquipement, ref sIncompatibleReason))
				{
					return false;
				}
			}
		}

		if (GetFreeSlot(oObjectOnMapFuncEquipement) == null)
		{
			sIncompatibleReason = ScriptLocalization.CONTEXTUAL_ERROR_ACTION_NO_FREE_SLOT;
			return false;
		}

		return true;
	}

	public ObjectOnMapFuncEquipement GetEquipementInSlotOfType(EquipementSlotType eEquipementSlotType)
	{
		List<EquipementSlot> oSlotList;
		if (m_oEquipementSlotsList.TryGetValue(eEquipementSlotType, out oSlotList))
		{
			foreach (EquipementSlot oSlot in oSlotList)
			{
				if (!oSlot.IsEmpty())
				{
					return oSlot.GetEquipement();
				}
			}
		}
		return null;
	}

	public bool HasEquipementOfType(ObjectOnMapType eObjectOnMapType)
	{
		foreach (KeyValuePair<EquipementSlotType, List<EquipementSlot>> oPair in m_oEquipementSlotsList)
		{
			foreach (EquipementSlot oSlot in oPair.Value)
			{
				if (!oSlot.IsEmpty() && oSlot.GetEquipement().GetObjectOnMapAttach().GetObjectOnMapType() == eObjectOnMapType)
				{
					return true;
				}
			}
		}
		return false;
	}

	// ----------------------------------------
	// SERIALIZABLE
	// ----------------------------------------
	/// <summary>
	/// Each slot is saved in its own object (its type and the unique ID of its item), in order.
	/// </summary>
	public void AddData(JObject oData)
	{
		JArray oSlotArray = new JArray();

		foreach (KeyValuePair<EquipementSlotType, List<EquipementSlot>> oPair in m_oEquipementSlotsList)
		{
			foreach (EquipementSlot oSlot in oPair.Value)
			{
				JObject oSlotData = new JObject();
				oSlot.AddData(oSlotData);
				oSlotArray.Add(oSlotData);
			}
		}

		oData["EquipementSlots"] = oSlotArray;
	}

	/// <summary>
	/// The saved slots replace the configured ones; their items are equipped in ResolveRef, once
	/// every object is loaded.
	/// </summary>
	public void GetData(JObject oData)
	{
		JToken oToken;
		if (oData.TryGetValue("EquipementSlots", out oToken))
		{
			m_oEquipementSlotsList.Clear();

			foreach (JToken oSlotToken in (oToken as JArray))
			{
				EquipementSlot oSlot = new EquipementSlot(m_oCharacter, EquipementSlotType.NO_TYPE);
				oSlot.GetData(oSlotToken as JObject);

				if (!m_oEquipementSlotsList.ContainsKey(oSlot.GetSlotType()))
				{
					m_oEquipementSlotsList.Add(oSlot.GetSlotType(), new List<EquipementSlot>());
				}
				m_oEquipementSlotsList[oSlot.GetSlotType()].Add(oSlot);
			}
		}
	}

	public void ResolveRef()
	{
		foreach (KeyValuePair<EquipementSlotType, List<EquipementSlot>> oPair in m_oEquipementSlotsList)
		{
			foreach (EquipementSlot oSlot in oPair.Value)
			{
				oSlot.ResolveRef();
			}
		}
	}

	/// <summary>
	/// Tells the slots' listeners once more, now that every character (and the items they hold) is
	/// in place.
	/// </summary>
	public void AfterAllCharacterLoad(Character oCharacter)
	{
		SetCharacter(oCharacter);

		foreach (KeyValuePair<EquipementSlotType, List<EquipementSlot>> oPair in m_oEquipementSlotsList)
		{
			foreach (EquipementSlot oSlot in oPair.Value)
			{
				if (oSlot.m_oSlotEquipementChange != null)
				{
					oSlot.m_oSlotEquipementChange();
				}
			}
		}
	}
}
