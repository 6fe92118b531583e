/*
 * Draws a rectangle outline from two corners as one polyline that starts and ends on the top-left
 * corner. Each side is split into m_iPrecision pieces, adding m_iPrecision - 1 points per side.
 * SetSqaureCorner stores the corners and rebuilds the line through Refresh.
 */
using UnityEngine;

public class DrawSquare : DrawLine {

	public int m_iPrecision = 5;
	private Vector3 m_vPosUpLeft;
	private Vector3 m_vPosDownRight;

	public void SetSqaureCorner(Vector3 vPosUpLeft, Vector3 vPosDownRight)
	{
		m_vPosUpLeft = vPosUpLeft;
		m_vPosDownRight = vPosDownRight;
		Refresh();
	}

	public override void UpdateLinePoint()
	{
		// Five corner points, with the first repeated at the end, plus m_iPrecision - 1 points per
		// side. Precision 5 gives 5 + 16 = 21 points.
		m_oLinePoint = new Vector3[5 + 4 * (m_iPrecision - 1)];

		int iIndex = 0;
		m_oLinePoint[iIndex++] = m_vPosUpLeft;
		DrawLine(m_iPrecision, ref iIndex, m_vPosUpLeft, new Vector3(m_vPosDownRight.x, m_vPosUpLeft.y));
		m_oLinePoint[iIndex++] = new Vector3(m_vPosDownRight.x, m_vPosUpLeft.y);
		DrawLine(m_iPrecision, ref iIndex, new Vector3(m_vPosDownRight.x, m_vPosUpLeft.y), m_vPosDownRight);
		m_oLinePoint[iIndex++] = m_vPosDownRight;
		DrawLine(m_iPrecision, ref iIndex, m_vPosDownRight, new Vector3(m_vPosUpLeft.x, m_vPosDownRight.y));
		m_oLinePoint[iIndex++] = new Vector3(m_vPosUpLeft.x, m_vPosDownRight.y);
		DrawLine(m_iPrecision, ref iIndex, new Vector3(m_vPosUpLeft.x, m_vPosDownRight.y), m_vPosUpLeft);
		m_oLinePoint[iIndex++] = m_vPosUpLeft;
	}

	private void DrawLine(int m_iPrecision, ref int inIdex, Vector3 vStart, Vector3 vEnd)
	{
		// Writes only the interior points j = 1 to precision - 1, because the caller writes the
		// corners; with precision 1 nothing is added.
		for (int j = 1; j < m_iPrecision; j++) {
			m_oLinePoint [inIdex++] = vStart + (vEnd - vStart) * j / m_iPrecision;
		}
	}
}
