/*
 * Moves an object along a found path at a speed scaled by a modifier. Each frame it advances a
 * target point along the path and snaps the mover onto that point. When the last waypoint is
 * reached, it fires the arrival callback once with the current go-to ID.
 */
using Newtonsoft.Json.Linq;
using UnityEngine;

public class FollowPathMove : PathfindingMove
{
	public delegate void CallbackArrived(int iGoToId);


	[HideInInspector]
	public int		m_iCurrentWayPoint;
	public float	m_fSpeed = 2f;
	public float	m_fModifSpeed = 1.0f;

	protected Vector3	m_vTarget;

	protected bool		m_bArrived;

	public CallbackArrived	m_oOnArrived;


	public FollowPathMove()
	{
	}

	public override void OnEnable()
	{
		base.OnEnable();
		m_vTarget = GetStartPoint();
		m_fModifSpeed = 1.0f;
	}

	public override void OnPathFound()
	{
		m_iCurrentWayPoint = 0;
		m_vTarget = GetStartPoint();
		m_bArrived = false;
	}

	public override void UpdateMove(float	fDeltaTime)
	{
		if (m_oPath != null && m_iCurrentWayPoint < m_oPath.vectorPath.Count - 1 && !m_bArrived)
		{
			float	fSpeed = fDeltaTime * GetSpeed();
			Vector3	vDir = m_oPath.vectorPath[m_iCurrentWayPoint + 1] - m_vTarget;

			// Consumes whole segments while this frame's distance exceeds the remaining segment
			// and carries the leftover distance on; for example, a distance of 2 over segments of
			// 0.5 and 3 skips the first segment and then moves 1.5 along the second.
			while ((fSpeed * fSpeed) > Vector3.SqrMagnitude(vDir) && m_iCurrentWayPoint < m_oPath.vectorPath.Count - 1)
			{
				fSpeed -= Vector3.Magnitude(vDir);

				m_iCurrentWayPoint++;
				m_vTarget = m_oPath.vectorPath[m_iCurrentWayPoint];

				if (m_iCurrentWayPoint < m_oPath.vectorPath.Count - 1)
					vDir = m_oPath.vectorPath[m_iCurrentWayPoint + 1] - m_vTarget;
			}


			if (m_iCurrentWayPoint >= m_oPath.vectorPath.Count - 1)
			{
				m_vTarget = m_oPath.vectorPath[m_oPath.vectorPath.Count - 1];

				if (m_oOnArrived != null)
					m_oOnArrived(m_iCurrentPathGoToId);

				m_bArrived = true;
			}
			else
			{
				m_vTarget += fSpeed * Vector3.Normalize(vDir);
			}
        }

		if (m_oPath != null)
			UpdatePosition(fDeltaTime);
	}

	public virtual float GetSpeed()
	{
		return m_fSpeed * m_fModifSpeed;
	}

	public virtual void UpdatePosition(float fDeltaTime)
	{
		m_oMoverGameObject.transform.position = m_vTarget;
	}

	/// <summary>
	/// Only acts while waypoints remain after the current one.
	/// </summary>
	public void StickOnClosestPoint()
	{
		//sticj rapidly on the current way point (avoid to go to close wpt
		if (m_oPath != null && m_iCurrentWayPoint < m_oPath.vectorPath.Count - 1)
			m_iCurrentWayPoint = GetClosestPointIndexFromPosition();
	}
}
