/*
 * Covers a rectangle of grid cells offset from the linked object's grid position. It collects the
 * cells in that rectangle and builds the trigger cells from that cover, with IsVisible deciding
 * which cells count.
 */
using UnityEngine;

public class ObjectOnMapFuncSquareZoneTrigger : ObjectOnMapFuncZoneTrigger 
{
	protected IntVector2 m_oVectorDecal;
	protected IntVector2 m_oSize;

	protected IntVector2 m_oVectorUpLeft;
	protected IntVector2 m_oVectorDownRight;

	/// <summary>
	/// Zeroing the stored offset and size means a RefreshZone call before the next SetZone builds
	/// an empty rectangle.
	/// </summary>
	public override void OnDisable()
	{
		base.OnDisable();
		m_oVectorUpLeft = IntVector2.Zero;
		m_oVectorDownRight = IntVector2.Zero;
		m_oVectorDecal = IntVector2.Zero; 
		m_oSize = 	IntVector2.Zero;
	}

	/// <summary>
	/// Does nothing until a linked object exists. X grows to the right and y shrinks downward. For
	/// example, grid position (10,10), offset (1,2) and size (3,2) give an up-left corner of
	/// (11,12) and a down-right corner of (14,10). The loops then visit x 11..13 and y 12..11,
	/// which is six cells, with both far edges excluded.
	/// </summary>
	public void SetZone(IntVector2 oVectorDecal , IntVector2 oSize)
	{
		if(m_oObjectOnMapLinked != null)
		{
			BeforeSetingZone();
			m_oVectorDecal = oVectorDecal;
			m_oSize = oSize;
			m_oVectorUpLeft = m_oObjectOnMapLinked.m_oGridPosition + m_oVectorDecal;
			m_oVectorDownRight =  new IntVector2(m_oVectorUpLeft.x + m_oSize.x , m_oVectorUpLeft.y - m_oSize.y);

			m_oGridCellZoneCovered.Clear();
			for( int i = m_oVectorUpLeft.x ; i < m_oVectorDownRight.x ; i++ )
			{
				for( int j = m_oVectorUpLeft.y ; j > m_oVectorDownRight.y ; j-- )
				{
					// Cells that fall outside the grid are dropped, so a zone near the map edge
					// covers fewer cells.
					if(GridMap.m_sGridMap.IsValidGridCoordinate(i,j))
					{
						m_oGridCellZoneCovered.Add(new IntVector2(i,j));
					}
				}
			}
			// Trigger cells are computed from the cover, starting at the attached object's center
			// cell, with IsVisible as the per-cell filter.
			IntCellTriggerFromCellCover(GridMap.m_sGridMap.GetGridPositionFromWorldPos(GetObjectOnMapAttach().GetCenterWorldPos()),IsVisible);//Calculate from the cover								
			AfterSettingZone();
		}
	}

	public override void RefreshZone()
	{
		SetZone(m_oVectorDecal,m_oSize) ;
	}

	public virtual bool IsVisible(int iX , int iY)
	{
		return VisibilityCalculator.m_sVisibilityCalculator.DefaultIsVisible(iX,iY);
	}
}
