/*
 * Two-cell fridge storage that marks stored food as chilled and switches chilling on and off with
 * the fridge's active condition. OnEnable subscribes OnActiveRefresh to the sibling
 * ObjectOnMapFuncActiveCondition, and OnDisable unsubscribes it. OnActiveRefresh then calls ON or
 * OFF depending on the attached grid object's m_bIsFunctionActive. AddObject and RemoveObject call
 * SetInFridge and TakeOutFromFridge on the food after the base class updates the store.
 */
using UnityEngine;

public class ObjectOnMapFuncStorageFridge : ObjectOnMapFuncStorage
{
	public override void OnEnable()
	{
		base.OnEnable();
		ObjectOnMapFuncActiveCondition oActiveCondition = GetComponent<ObjectOnMapFuncActiveCondition>();
		// OnDisable removes the same method, so a disabled fridge stops reacting to changes in the
		// active state.
		oActiveCondition.m_oOnActiveRefreshWhenChanged += new ToolExt.SimpleCallBack(OnActiveRefresh);
	}

	public override void OnDisable()
	{
		base.OnDisable();
		ObjectOnMapFuncActiveCondition oActiveCondition = GetComponent<ObjectOnMapFuncActiveCondition>();
		oActiveCondition.m_oOnActiveRefreshWhenChanged -= new ToolExt.SimpleCallBack(OnActiveRefresh);
	}

	public override void AfterAllObjectOnMapLoad()
	{
		base.AfterAllObjectOnMapLoad();
	}

	public override Vector3 GetPositionInStorage(int i, int j)
	{
		if (GridMap.m_sGridMap != null)
		{
			// Cell (i, j) sits i cell widths plus half a cell right of the transform. Vertically,
			// each step of j moves half a cell height, starting half a cell below, so j = 1 lands
			// at the transform's height.
			return base.transform.position + new Vector3(i * GridMap.m_sGridMap.m_fCellWidth + GridMap.m_sGridMap.m_fCellWidth * 0.5f, j * GridMap.m_sGridMap.m_fCellHeight * 0.5f - GridMap.m_sGridMap.m_fCellHeight * 0.5f);
		}
		return Vector3.zero;
	}

	public override void InitStoreCell()
	{
		// One column of two cells.
		m_oObjectOnMapStore = new ObjectOnMap[1,2];
		int length = m_oObjectOnMapStore.GetLength(0);
		for (int i = 0; i < length; i++)
		{
			int length2 = m_oObjectOnMapStore.GetLength(1);
			for (int j = 0; j < length2; j++)
			{
				m_oObjectOnMapStore[i, j] = null;
			}
		}
	}

	public override void AddObject(ObjectOnMapMoving oObjectToStore)
	{
		base.AddObject(oObjectToStore);
		// Every stored object is cast to ObjectOnMapFood.
		ObjectOnMapFood objectOnMapFood = (ObjectOnMapFood)oObjectToStore;
		// Only food with a quantity above zero is marked as being in the fridge.
		if (objectOnMapFood.m_iQuantity > 0)
		{
			objectOnMapFood.SetInFridge();
		}
	}

	public override void RemoveObject(ObjectOnMapMoving oObjectToStore)
	{
		base.RemoveObject(oObjectToStore);
		ObjectOnMapFood objectOnMapFood = (ObjectOnMapFood)oObjectToStore;
		// Unlike AddObject, removal calls TakeOutFromFridge whatever the quantity.
		objectOnMapFood.TakeOutFromFridge();
	}

	public void OnActiveRefresh()
	{
		// The attached object is cast to ObjectOnMapGrid to read its active flag.
		if (((ObjectOnMapGrid)GetObjectOnMapAttach()).m_bIsFunctionActive)
		{
			ON();
		}
		else
		{
			OFF();
		}
	}

	public void ON()
	{
		int length = m_oObjectOnMapStore.GetLength(0);
		for (int i = 0; i < length; i++)
		{
			int length2 = m_oObjectOnMapStore.GetLength(1);
			for (int j = 0; j < length2; j++)
			{
				// Empty cells are skipped.
				if (m_oObjectOnMapStore[i, j] != null)
				{
					((ObjectOnMapFood)m_oObjectOnMapStore[i, j]).FridgeStartWorking();
				}
			}
		}
	}

	public void OFF()
	{
		int length = m_oObjectOnMapStore.GetLength(0);
		for (int i = 0; i < length; i++)
		{
			int length2 = m_oObjectOnMapStore.GetLength(1);
			for (int j = 0; j < length2; j++)
			{
				// Empty cells are skipped.
				if (m_oObjectOnMapStore[i, j] != null)
				{
					((ObjectOnMapFood)m_oObjectOnMapStore[i, j]).FridgeStopWorking();
				}
			}
		}
	}
}
