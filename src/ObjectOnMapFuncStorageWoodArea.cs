/*
 * Storage for a wood area whose cells mirror the linked grid object's width and height. Cell
 * positions follow the object's rotation. InitStoreCell sizes the store from ObjectOnMapGrid, and
 * GetPositionInStorage lays out cells from the transform plus the m_oDecalPosInStorage offset.
 */
using UnityEngine;

public class ObjectOnMapFuncStorageWoodArea : ObjectOnMapFuncStorage
{
	private ObjectOnMapFuncGridRotate m_oRotate;

	public Vector3 m_oDecalPosInStorage = Vector3.zero;

	public override void OnEnable()
	{
		base.OnEnable();
		m_oRotate = GetComponent<ObjectOnMapFuncGridRotate>();
	}

	public override Vector3 GetPositionInStorage(int i, int j)
	{
		if (GridMap.m_sGridMap != null)
		{
			// Without a rotate component, or when facing front or back, i runs right along x and j
			// runs down along y, with each cell centred by half a cell. For example, (1, 2) is 1.5
			// widths right and 2.5 heights down, plus the offset.
			if (m_oRotate == null || m_oRotate.m_eAngle == ObjectOnMapFuncGridRotate.Angle.FACE_FRONT || m_oRotate.m_eAngle == ObjectOnMapFuncGridRotate.Angle.FACE_BACK)
			{
				return base.transform.position + new Vector3(m_oDecalPosInStorage.x + i * GridMap.m_sGridMap.m_fCellWidth + GridMap.m_sGridMap.m_fCellWidth * 0.5f, m_oDecalPosInStorage.y + -j * GridMap.m_sGridMap.m_fCellHeight - GridMap.m_sGridMap.m_fCellHeight * 0.5f);
			}
			// At other angles the axes swap: j moves along x and i moves down, and the offset's x
			// and y swap with them.
			return base.transform.position + new Vector3(m_oDecalPosInStorage.y + j * GridMap.m_sGridMap.m_fCellWidth + GridMap.m_sGridMap.m_fCellWidth * 0.5f, m_oDecalPosInStorage.x + -i * GridMap.m_sGridMap.m_fCellHeight - GridMap.m_sGridMap.m_fCellHeight * 0.5f);
		}
		return Vector3.zero;
	}

	public override void InitStoreCell()
	{
		// The first dimension is grid width and the second is grid height. m_oObjectOnMapLinked is
		// cast to ObjectOnMapGrid.
		m_oObjectOnMapStore = new ObjectOnMap[((ObjectOnMapGrid)m_oObjectOnMapLinked).m_iGridWidth, ((ObjectOnMapGrid)m_oObjectOnMapLinked).m_iGridHeight];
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
}
