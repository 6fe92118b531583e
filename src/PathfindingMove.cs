/*
 * Base for components that move a GameObject along paths from an A* Seeker. GoTo starts an
 * asynchronous request and records it as the expected path. OnPathComplete, subscribed to the
 * seeker in Awake, accepts only that path, claims it, replaces the points already behind the mover
 * with its current position, adjusts the end point to the grid, and then calls the subclass's
 * OnPathFound. Any other result is dropped. FixedUpdate hands movement to the subclass's
 * UpdateMove while m_bMoving is set. Tag penalties and the non-walkable mask sit on the seeker and
 * apply to later GoTo calls.
 */
using UnityEngine;
using System.Collections.Generic;
using Pathfinding;


public abstract class PathfindingMove : MonoBehaviour
{
	public UnityEngine.GameObject m_oMoverGameObject;
	public Seeker                 m_oSeeker;
	[HideInInspector]
	public Pathfinding.Path       m_oPath;

	public  List<string> debugData    = new List<string>();

	private float        fPreviousTime;

	private bool         m_bCalculatingPathFind       = false;

	private float        m_fTimeLastPathFindCalculate = 0f;

	private const  float F_MAX_PATHFIND_DURATION_CALCULATION = 1f;

	/// <summary>
	/// Shared by all instances: incremented per GoTo request that reaches the seeker and
	/// decremented per completed result.
	/// </summary>
	private static  int  m_sNBPathFindingCalculating = 0;


	private bool      m_bNewTargedtInQueue     = false;
	private Vector3   m_newTargetInQueue;
	private int       m_iNextPathGotoIdInQueue;

	private Vector3   m_vLastTarget;
	private bool      m_bHasTarget             = false;

	/// <summary>
	/// ID of the request whose path is now held; m_iNextPathGotoId holds the ID of the pending
	/// request.
	/// </summary>
	protected int     m_iCurrentPathGoToId     = -1;
	private   int     m_iNextPathGotoId        = -1;


	public  bool      m_bMoving                = true;

	public  float     m_fDeltaTimeUpdateMove   = 0.02f;

	/// <summary>
	/// -1 has every bit set, so every tag is traversable until SetTagNotWalkable narrows the mask.
	/// </summary>
	private int       m_iNonWalkableTag        = -1;

	public  delegate void CantReachEndPointCallBack( Vector3 oEndPoint );


	public ToolExt.SimpleCallBack       m_oOnPathNotFOundCallBack;

	public PathfindingMove.CantReachEndPointCallBack m_oOnPathCantReachEndPointCallBack;


	protected PathfindingMove()
	{
	}

	public virtual void Awake()
	{
		// Results from StartPath calls made with no per-call callback arrive here; OnDestroy
		// removes this handler.
		m_oSeeker.pathCallback += new Pathfinding.OnPathDelegate( OnPathComplete );
	}

	public virtual void OnEnable()
	{
		// Clears any held or expected path so a re-enabled mover does not follow a stale route.
		ResetPath();

		m_bHasTarget              = false;
		m_bNewTargedtInQueue      = false;
		m_ResetNewResult          = false;
		m_oPathExpectedToBeComplete = null;
	}

	public virtual void OnDisable()
	{
		m_bNewTargedtInQueue        = false;

		m_bCalculatingPathFind       = false;
		m_fTimeLastPathFindCalculate = 0f;
	}

	public void OnDestroy()
	{
		m_oSeeker.pathCallback -= new Pathfinding.OnPathDelegate(OnPathComplete);
		ResetPath();
	}

	public abstract void OnPathFound();

	public void SetDefaultPenaltie( int iPenaltie )
	{
		// Replaces the seeker's penalty array with 32 entries, all set to the same value, so
		// AddTagPenaltie needs this to run first.
		m_oSeeker.tagPenalties = new int[32];

		for ( int i = 0 ; i < m_oSeeker.tagPenalties.Length ; i++ )
		{
			m_oSeeker.tagPenalties[i] = iPenaltie;
		}
	}

	/// <summary>
	/// Sets the penalty at every index whose bits share a bit with the tag value; for example, a
	/// tag value of 2 matches indices 2, 3, 6, 7 and so on.
	/// </summary>
	public void AddTagPenaltie( PathFindTag iPathfindTag, int iPenaltie )
	{
		for ( int i = 0 ; i < m_oSeeker.tagPenalties.Length ; i++ )
		{
			if ( (i&(int)iPathfindTag) != 0 )
			{
				m_oSeeker.tagPenalties[i] = iPenaltie;
			}
		}
	}

	/// <summary>
	/// Builds a bit for each index matched the same way as in AddTagPenaltie, then inverts the mask
	/// so those tags are excluded when GoTo assigns it to traversableTags.
	/// </summary>
	public void SetTagNotWalkable(PathFindTag iPathfindTag)
	{
		m_iNonWalkableTag = 0;
		for ( int i = 0 ; i < m_oSeeker.tagPenalties.Length ; i++ )
		{
			if ( (i&(int)iPathfindTag) != 0 )
			{
				m_iNonWalkableTag |= (1 << i);
			}
		}
		m_iNonWalkableTag = ~m_iNonWalkableTag;
	}

	public void GoTo( Vector3 vTargetPosition, int iID )
	{
		UpdateDebugInfo();
		// Targets are flattened to z = 0 and clamped inside the map before the request is made.
		vTargetPosition.z = F_DEFAULT_TARGET_POSITION_Z;

		if ( GridMap.m_sGridMap!=null )
		{
			GridMap.m_sGridMap.ClampPositionMapLimit( ref vTargetPosition );
		}

		if ( AstarPath.active == null )
		{
			// Without an active A* instance the request is skipped, and the pending ID and target
			// are left unchanged.
			return;
		}

		m_ResetNewResult = false;
		m_iNextPathGotoId = iID;

		Vector3 vFrom = GetStartPoint();

		NNConstraint nnConstraint = NNConstraint.Default;
		// Nearest-node lookup is not limited by distance and only accepts walkable nodes, so a
		// target on a blocked cell still gets a path toward it.
		nnConstraint.constrainDistance = false;

		nnConstraint.walkable = true;

		debugPathResolved = debugData;
		Path oNewPath = m_oSeeker.GetNewPath( vFrom, vTargetPosition );
		oNewPath.nnConstraint = nnConstraint;
		m_oSeeker.traversableTags = m_iNonWalkableTag;
		m_oSeeker.StartPath(oNewPath, null);
		
		m_bCalculatingPathFind       = true;
		m_fTimeLastPathFindCalculate = Time.time;

		m_vLastTarget                = vTargetPosition;
		m_bHasTarget                 = true;

		// Only this newest request is accepted in OnPathComplete; results of earlier requests
		// still in flight are ignored.
		m_oPathExpectedToBeComplete = oNewPath;

		++m_sNBPathFindingCalculating;
	}

	public void GoTo( Vector3 vTargetPosition )
	{
		GoTo(vTargetPosition, -1);
	}


	/// <summary>
	/// Releases the claimed path and nulls the expected path so any result still in flight is
	/// ignored; m_ResetNewResult marks that a reset happened.
	/// </summary>
	public void ResetPath()
	{
		if ( m_oPath!=null )
		{
			m_oPath.Release(this);
		}
		m_oPath                    = null;

		m_oPathExpectedToBeComplete = null;

		m_ResetNewResult           = true;
	}

	//after calcul is donne this function will be called
	public void OnPathComplete( Path oPath )
	{
		// Decremented for every result, including errors and ignored ones, to balance the
		// increment in GoTo.
		--m_sNBPathFindingCalculating;

		if ( oPath.error==false )
		{
			if ( m_oPathExpectedToBeComplete==oPath)
			{
				if ( m_oPath != null )
				{
					m_oPath.Release(this);
				}

				oPath.Claim( this ); //Claim the path (lock it)
				
				m_oPath = oPath; //Save the path to be used in the update function

				if ( m_oPath.vectorPath.Count>0 )
				{
					int closestpoint = this.GetClosestPointIndexFromPosition();
					// Every point up to and including the one nearest the mover is overwritten
					// with the mover's position, so following starts from where it stands; for
					// example, if index 2 is closest, indices 0 to 2 become the current position.
					for ( int i = 0; i<closestpoint+1; i++ )
					{
						m_oPath.vectorPath[i] = GetStartPoint();
					}
					
					Pathfinding.ABPath oAbPath = m_oPath as Pathfinding.ABPath; //Reference BEFORE destroying the path
					if ( GridMap.m_sGridMap != null )
					{
						// Despite its name, this is the grid cell of the path's last point,
						// compared against the cell of the requested end point.
						IntVector2 oStartPosGridPos = GridMap.m_sGridMap.GetGridPositionFromWorldPos( m_oPath.vectorPath[m_oPath.vectorPath.Count - 1] );
						IntVector2 oEndPosGridPos   = GridMap.m_sGridMap.GetGridPositionFromWorldPos( (m_oPath as Pathfinding.ABPath).originalEndPoint );

						if ( oStartPosGridPos.Equals( oEndPosGridPos ) )
						{
							// The path ends in the target's cell, so the exact requested point
							// becomes the last waypoint.
							m_oPath.vectorPath[m_oPath.vectorPath.Count-1] = (m_oPath as Pathfinding.ABPath).originalEndPoint;
						}
						else
						{

							Vector3             vStartPosGrid   = GridMap.m_sGridMap.GetCenterCell( oStartPosGridPos );
							Vector3             vEndPosGrid     = GridMap.m_sGridMap.GetCenterCell( oEndPosGridPos );

							float               fPathEndX       = (m_oPath as Pathfinding.ABPath).originalEndPoint.x;
							float               fPathEndY       = (m_oPath as Pathfinding.ABPath).originalEndPoint.y;


							// If the last point's cell is at most one cell away on each axis, the
							// end moves to that cell's centre shifted 0.3 of a cell toward the
							// target on each differing axis. For example, cells (4,5) and (5,5)
							// with width 1 give centre.x + 0.3 and keep the target's y. If the
							// cells are farther apart, the cant-reach callback is raised instead.
							if ( ToolExt.AbsInt(oStartPosGridPos.x - oEndPosGridPos.x) <= 1 && ToolExt.AbsInt(oStartPosGridPos.y - oEndPosGridPos.y)<=1)
							{
								//x
								if ( oStartPosGridPos.x != oEndPosGridPos.x )
								{
									fPathEndX = vStartPosGrid.x;
									if ( oEndPosGridPos.x > oStartPosGridPos.x )
									{
										fPathEndX += GridMap.m_sGridMap.m_fCellWidth*0.3f;
									} else
									{
										fPathEndX -= GridMap.m_sGridMap.m_fCellWidth*0.3f;
									}
								}
								//Y
								if ( oStartPosGridPos.y != oEndPosGridPos.y )
								{
									fPathEndY = vStartPosGrid.y;
									if ( oEndPosGridPos.y > oStartPosGridPos.y )
									{
										fPathEndY += GridMap.m_sGridMap.m_fCellHeight*0.3f;
									} else
									{
										fPathEndY -= GridMap.m_sGridMap.m_fCellHeight*0.3f;
									}
								}
								m_oPath.vectorPath[m_oPath.vectorPath.Count-1] = new Vector3( fPathEndX , fPathEndY, m_oPath.vectorPath[m_oPath.vectorPath.Count-1].z );
							} else if ( m_oOnPathCantReachEndPointCallBack!= null )
							{
								m_oOnPathCantReachEndPointCallBack( oAbPath.originalEndPoint );
							}
						}
					}
				}

				// The pending ID becomes current only once its path is accepted.
				m_iCurrentPathGoToId         = m_iNextPathGotoId;

				m_oPathExpectedToBeComplete = null;

				OnPathFound();
			} else
			{
				//It's not our path, so we can consider at it as abandonned and release the memory (so we do nothing)
			}
		} else if ( m_oOnPathCantReachEndPointCallBack!=null)
		{
			// Failed searches report the requested end point through the same callback used for an
			// unreachable end.
			m_oOnPathCantReachEndPointCallBack( (oPath as Pathfinding.ABPath).originalEndPoint );
		}

		// Runs for every result, so the calculating flag drops even when the result was ignored.
		m_bCalculatingPathFind       = false;
		m_fTimeLastPathFindCalculate = 0f;
	}

	public virtual void FixedUpdate()
	{
		if (m_bMoving)
		{
			UpdateMove(Time.fixedDeltaTime);
		}
	}

	public abstract void UpdateMove( float fDeltaMove);

	public void StopFollowPath()
	{
		m_bMoving = false;
	}

	public void StartFollowPath()
	{
		m_bMoving = true;
	}

	private const float F_VECTOR_PRECISION_ERROR = 0.1f;
	private GraphNode m_oTargetNode;
	private bool      m_ResetNewResult;

	public virtual Vector3 GetStartPoint()
	{
		return m_oMoverGameObject.transform.position;
	}

	private const float F_DEFAULT_TARGET_POSITION_Z = 0f;

	private const float F_MARGIN_FACTOR             = 0.2f;

	/// <summary>
	/// Linear scan by squared distance; it needs a held path with at least one point, and ties keep
	/// the earlier index.
	/// </summary>
	public int GetClosestPointIndexFromPosition()
	{
		int iClosestPointID = 0;
		float fSquareDistToClosestPoint = Vector3.SqrMagnitude( m_oMoverGameObject.transform.position-m_oPath.vectorPath[0] );

		for ( int i = 1 ; i<m_oPath.vectorPath.Count ; ++i )
		{
			float fSquareDist = Vector3.SqrMagnitude( m_oMoverGameObject.transform.position-m_oPath.vectorPath[i] );
			if ( fSquareDist<fSquareDistToClosestPoint )
			{
				fSquareDistToClosestPoint = fSquareDist;
				iClosestPointID = i;               
			}
		}

		return iClosestPointID;
	}

	/// <summary>
	/// Re-requests the last target with the pending ID, but only while a path is held.
	/// </summary>
	public virtual void RefreshPathFindingLastTarget()
	{
		if (m_oPath!=null)
		{
			GoTo( m_vLastTarget, m_iNextPathGotoId );
		}
	}

	public void Teleport(Vector3 vPos)
	{
		m_oMoverGameObject.transform.position = vPos;
		// Drops the old route so the mover does not walk back along it from the new position.
		ResetPath();
	}



	//********** DEBUG MODE ****//
	private Path m_oPathExpectedToBeComplete;

	public  string     debugStopData;

	public  List<string> debugPathResolved;

	private void UpdateDebugInfo()
	{
		UpdateDebugInfo(string.Empty);
	}

	private void UpdateDebugInfo(string extra)
	{

	}
}
