/*
 * Chest storage that keeps quantity objects in a single column of m_iGoldSlot cells and changes
 * the chest sprite to show how full they are. InitStoreCell sizes the grid. AddObject and
 * RemoveObject let the base class update the store, then recompute the fill ratio. UpdateGold maps
 * that ratio to a sprite through the thresholds in m_oChestSpriteID. OnEnable resets the picture
 * to the empty state, and AfterAllObjectOnMapLoad restores it once loaded objects are in place.
 */
using UnityEngine;

public class ObjectOnMapFuncStorageChest : ObjectOnMapFuncStorage
{
	public ChestSprite[] m_oChestSpriteID;

	public tk2dSprite m_oChestSprite;

	public int m_iTotalGoldStorage;

	public int m_iGoldSlot = 6;

	public override void OnEnable()
	{
		base.OnEnable();
		// Shows the sprite for a ratio of zero until the contents are known.
		UpdateGold(0f);
	}

	public override Vector3 GetPositionInStorage(int i, int j)
	{
		if (GridMap.m_sGridMap != null)
		{
			// Every cell gets the same spot, half a cell right of and half a cell below the
			// transform, so i and j are ignored and stored objects overlap.
			return base.transform.position + new Vector3(GridMap.m_sGridMap.m_fCellWidth * 0.5f, (0f - GridMap.m_sGridMap.m_fCellHeight) * 0.5f);
		}
		return Vector3.zero;
	}

	public override void InitStoreCell()
	{
		// The grid has m_iGoldSlot rows and one column, which is six cells with the default value.
		m_oObjectOnMapStore = new ObjectOnMap[m_iGoldSlot, 1];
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
		UpdateGold(PercentageFilled());
	}

	public override void RemoveObject(ObjectOnMapMoving oObjectToStore)
	{
		base.RemoveObject(oObjectToStore);
		UpdateGold(PercentageFilled());
	}

	public bool IsChestFull()
	{
		int length = m_oObjectOnMapStore.GetLength(0);
		for (int i = 0; i < length; i++)
		{
			int length2 = m_oObjectOnMapStore.GetLength(1);
			for (int j = 0; j < length2; j++)
			{
				// An empty cell, or a quantity object that is not full, means there is still room.
				// An occupant of any other type counts as full.
				if (m_oObjectOnMapStore[i, j] == null || (m_oObjectOnMapStore[i, j] is ObjectOnMapQuantityType && !((ObjectOnMapQuantityType)m_oObjectOnMapStore[i, j]).IsFull()))
				{
					return false;
				}
			}
		}
		return true;
	}

	private float PercentageFilled()
	{
		float fFill = 0f;
		int length = m_oObjectOnMapStore.GetLength(0);
		for (int i = 0; i < length; i++)
		{
			int length2 = m_oObjectOnMapStore.GetLength(1);
			for (int j = 0; j < length2; j++)
			{
				if (m_oObjectOnMapStore[i, j] != null)
				{
					// Each occupied cell adds its own fill ratio and is cast to
					// ObjectOnMapQuantityType without a check. For example, 3 of 10 adds 0.3.
					fFill += ((ObjectOnMapQuantityType)m_oObjectOnMapStore[i, j]).m_iQuantity / (float)((ObjectOnMapQuantityType)m_oObjectOnMapStore[i, j]).m_iMaxQuantity;
				}
			}
		}
		// The sum is averaged over all m_iGoldSlot cells. With 6 slots, one full stack and the
		// rest empty gives 1/6, about 0.17.
		return fFill / m_iGoldSlot;
	}

	public void UpdateGold(float fGoldPercentage)
	{
		int iSpriteID = 0;
		// Starts from the last entry's sprite, which is kept when the ratio is below every
		// threshold.
		iSpriteID = m_oChestSpriteID[m_oChestSpriteID.Length - 1].m_iChestSpriteID;
		// Later entries overwrite earlier ones, so the last entry whose threshold is met wins. For
		// example, with thresholds 0, 0.5 and 1, a ratio of 0.6 picks the entry at index 1.
		for (int i = 0; i < m_oChestSpriteID.Length; i++)
		{
			if (fGoldPercentage >= m_oChestSpriteID[i].m_fChestQuantityPercentage)
			{
				iSpriteID = m_oChestSpriteID[i].m_iChestSpriteID;
			}
		}
		m_oChestSprite.SetSprite(iSpriteID);
	}

	public override void AfterAllObjectOnMapLoad()
	{
		base.AfterAllObjectOnMapLoad();
		// Only the first cell is checked. If it is empty, the sprite set in OnEnable stays.
		if (m_oObjectOnMapStore[0, 0] != null)
		{
			UpdateGold(PercentageFilled());
		}
	}
}
