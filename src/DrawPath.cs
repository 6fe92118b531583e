/*
 * Draws the current path of a FollowPathMove as a line and marks its last waypoint with a
 * DrawCircle. Update polls the mover each frame and rebuilds, shows or hides only when the path
 * object changes. Until SetPathFinding attaches a mover, the line stays a hidden two-point
 * placeholder.
 */
using UnityEngine;

public class DrawPath : DrawLine {

	private FollowPathMove m_oFollowPathMove;
	private Pathfinding.Path m_oPath;
	public DrawCircle m_oDestinationCircle;
	public float m_fRange = 100;

	public override void OnEnable()
	{
		base.OnEnable();
		// Stays hidden until Update sees a path.
		Hide();
		m_oDestinationCircle.gameObject.SetActive(false);
	}

	public void OnDisable()
	{
	}

	public void SetPathFinding(FollowPathMove oFollowPathMove, Color oCircleColor)
	{
		m_oFollowPathMove = oFollowPathMove;
		// Keeps the circle's own transparency and takes only the colour channels from the caller.
		oCircleColor.a = m_oDestinationCircle.m_oColor.a;
		m_oDestinationCircle.m_oColor = oCircleColor;
	}

	public override void UpdateLinePoint()
	{
		if(m_oFollowPathMove != null )
		{
			if (m_oPath != null && m_oPath.vectorPath != null)
			{
				m_oLinePoint = new Vector3[m_oPath.vectorPath.Count];
				for(int i = 0; i < m_oPath.vectorPath.Count; i++)
				{
					m_oLinePoint[i].x = m_oPath.vectorPath[i].x;
					m_oLinePoint[i].y = m_oPath.vectorPath[i].y;
					m_oLinePoint[i].z = 0;
				}
			}
			else
			{
				// Two zero points keep the line above the one-point minimum while there is no
				// path.
				m_oLinePoint = new Vector3[2];
				for (int i = 0; i < m_oLinePoint.Length; i++)
				{
					m_oLinePoint[i].x = 0;
					m_oLinePoint[i].y = 0;
					m_oLinePoint[i].z = 0;
				}
			}
		}
		else
			m_oLinePoint = new Vector3[2];
	}

	private void Update()
	{
		// Sets the local position to the negated parent position. With an unrotated, unscaled
		// parent, this makes points given in world space draw where they are.
		transform.localPosition = - transform.parent.position;
		// Paths are compared by reference, so a new path object triggers a rebuild even if its
		// points match the old ones.
		if (m_oFollowPathMove != null && m_oFollowPathMove.m_oPath != m_oPath)
		{
			m_oPath = m_oFollowPathMove.m_oPath;
			if (m_oPath == null)
			{
				Hide();
				m_oDestinationCircle.gameObject.SetActive(false);
			}
			else
			{
				Show();
				Refresh();
				m_oDestinationCircle.gameObject.SetActive(true);
				m_oDestinationCircle.transform.position = m_oPath.vectorPath[m_oPath.vectorPath.Count - 1];
			}
		}
	}
}
