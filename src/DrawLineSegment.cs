/*
 * Draws a two-point line from m_oStartOffset to the end-minus-start vector. RefreshLine reruns
 * OnEnable so that inspector edits rebuild the mesh.
 */
using UnityEngine;

public class DrawLineSegment : DrawLine {

	public Vector2 m_oStartOffset;
	public Vector3 m_oSegmentStart;
	public Vector3 m_oSegmentEnd;

	[AdvancedInspector.Inspect]
	private void RefreshLine()
	{
		OnEnable();
		Refresh();
	}

	public override void UpdateLinePoint()
	{
		m_oLinePoint = new Vector3[2];
		m_oLinePoint[0] = m_oStartOffset;
		m_oLinePoint[1] = m_oSegmentEnd - m_oSegmentStart;
	}
}
