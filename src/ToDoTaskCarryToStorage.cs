/*
 * A carry-to-storage task can be done only when the base check passes and at least one object
 * waiting to be stored finds a free storage spot. The task saves nothing beyond the base data.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

public class ToDoTaskCarryToStorage : ToDoTask
{
	public ToDoTaskCarryToStorage()
	{
	}

	public override bool CanBeDone(Character oCharacter)
	{
		if (base.CanBeDone(oCharacter))
		{
			Vector3 vNewEmptyPosition = default(Vector3);
			ObjectOnMapFuncStorage oStorage = null;
			// Stops at the first object that finds storage; the position and storage found are not
			// used here.
			foreach (ObjectOnMapMoving oObjectToCarry in ObjectOnMapMoving.m_sObjectOnMapNeedToBeStore)
			{
				if (IsEmptyStorageAndUpdateIfExist(oObjectToCarry, ref vNewEmptyPosition, ref oStorage))
				{
					return true;
				}
			}
		}
		return false;
	}

	public bool IsEmptyStorageAndUpdateIfExist(ObjectOnMapMoving oObjectToCarry, ref Vector3 vNewEmptyPosition, ref ObjectOnMapFuncStorage oStorage)
	{
		// The storage manager fills vNewEmptyPosition through the ref parameter when it finds a
		// spot.
		ObjectOnMapFuncStorage objectOnMapFuncStorage = StorageManager.m_sStorageManager.FindClosestEmptyStorage(oObjectToCarry, ref vNewEmptyPosition);
		if (objectOnMapFuncStorage != null)
		{
			oStorage = objectOnMapFuncStorage;
			return true;
		}
		// On failure both outputs are reset to null and a zero vector, so the caller never keeps
		// values from an earlier object.
		oStorage = null;
		vNewEmptyPosition = new Vector3();
		return false;
	}

	public override void AddData(JObject oData)
	{
		base.AddData(oData);
	}

	public override void GetData(JObject oData)
	{
		base.GetData(oData);
	}

	public override void AfterLoad()
	{
		base.AfterLoad();
	}
}
