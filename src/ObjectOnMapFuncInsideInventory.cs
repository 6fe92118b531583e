using UnityEngine;

/// <summary>
/// Counts the object in the player's inventory while this function is enabled. Moving objects
/// switch it off while they cannot be reached and on again when they can.
/// </summary>
public class ObjectOnMapFuncInsideInventory : ObjectOnMapFunc
{
	/// <summary>
	/// Guards against adding or removing twice, since the owner switches this function on and off
	/// by hand besides the usual enable and disable.
	/// </summary>
	private bool	m_bInInventory	= false;

	public override void OnEnable()
	{
		base.OnEnable();

		AddInventory();
	}

	public override void OnDisable()
	{
		base.OnDisable();

		if (m_bInInventory)
		{
			if (Inventory.m_sInventory != null)
			{
				Inventory.m_sInventory.RemoveObjectOnMapInventory(GetObjectOnMapAttach());
			}
			m_bInInventory = false;
		}
	}

	/// <summary>
	/// A pooled object can be enabled before the pool gives it its type; it is counted as soon as
	/// the type is known.
	/// </summary>
	public override void AfterOnMapAttachedTypeSet()
	{
		base.AfterOnMapAttachedTypeSet();

		if (isActiveAndEnabled)
		{
			AddInventory();
		}
	}

	private void AddInventory()
	{
		if (!m_bInInventory && Inventory.m_sInventory != null && GetObjectOnMapAttach() != null && GetObjectOnMapAttach().GetObjectOnMapType() != ObjectOnMapType.NO_OBJECT)
		{
			Inventory.m_sInventory.addObjectOnMapInventory(GetObjectOnMapAttach());
			m_bInInventory = true;
		}
	}
}
