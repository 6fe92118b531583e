// Stands in for the A* Pathfinding Project's Path and ABPath: a request from one point to
// another, searched with A* on the graph when AstarPath runs its queue, with the found nodes and
// their centres (vectorPath) as the result.
using System.Collections.Generic;
using UnityEngine;

namespace Pathfinding
{
	public abstract class Path
	{
		/// <summary>The world positions of the path's nodes, first to last (node centres).</summary>
		public List<Vector3> vectorPath = new List<Vector3>();
		/// <summary>The nodes of the path, first to last.</summary>
		public List<GraphNode> path = new List<GraphNode>();

		/// <summary>True when no path was found (sLog of Fail says why).</summary>
		public bool error;

		/// <summary>Decides which nodes may be the start and end nodes (the nearest suitable ones).</summary>
		public NNConstraint nnConstraint = NNConstraint.Default;

		/// <summary>Called once the path is calculated (before the seeker's pathCallback).</summary>
		public OnPathDelegate callback;

		/// <summary>Bit i set: nodes with tag i may be walked through. Set from the seeker.</summary>
		public int enabledTags = -1;
		/// <summary>Cost added for entering a node with tag i (null: none). Set from the seeker.</summary>
		public int[] tagPenalties;

		private readonly List<object> m_oClaimers = new List<object>();

		/// <summary>Marks the path as used by o, so that the pool does not reuse it until o releases it.</summary>
		public void Claim(object o)
		{
			if (o == null)
			{
				throw new System.ArgumentNullException("o");
			}
			m_oClaimers.Add(o);
		}

		/// <summary>Ends a Claim by o. Releasing a path o does not hold changes nothing.</summary>
		public void Release(object o)
		{
			int iIndex = m_oClaimers.IndexOf(o);
			if (iIndex >= 0)
			{
				m_oClaimers.RemoveAt(iIndex);
			}
		}

		internal abstract void Calculate(AstarPath oAstar);

		internal void Fail(string sLog)
		{
			error = true;
			path.Clear();
			vectorPath.Clear();
		}

		internal bool CanTraverse(GraphNode oNode)
		{
			return oNode.Walkable && ((enabledTags >> (int)(oNode.Tag & 31)) & 1) != 0;
		}

		internal int TagPenalty(GraphNode oNode)
		{
			int iTag = (int)(oNode.Tag & 31);
			if (tagPenalties == null || iTag >= tagPenalties.Length)
			{
				return 0;
			}
			return Mathf.Max(0, tagPenalties[iTag]);
		}
	}

	/// <summary>A path from startPoint to endPoint.</summary>
	public class ABPath : Path
	{
		public Vector3 originalStartPoint;
		public Vector3 originalEndPoint;
		public GraphNode startNode;
		public GraphNode endNode;

		public static ABPath Construct(Vector3 start, Vector3 end, OnPathDelegate callback)
		{
			ABPath oPath = new ABPath();
			oPath.originalStartPoint = start;
			oPath.originalEndPoint = end;
			oPath.callback = callback;
			return oPath;
		}

		/// <summary>
		/// A* from the node nearest the start to the node nearest the end. A step costs the distance
		/// between the node centres in millimetres (1000 per world unit) plus the tag penalty of the
		/// node entered; nodes that cannot be traversed are never entered.
		/// </summary>
		internal override void Calculate(AstarPath oAstar)
		{
			NavGraph oGraph = oAstar.graphs != null && oAstar.graphs.Length > 0 ? oAstar.graphs[0] : null;
			if (oGraph == null || oGraph.nodes == null || oGraph.nodes.Length == 0)
			{
				Fail("There are no graphs or they have not been scanned");
				return;
			}

			NNConstraint oConstraint = nnConstraint ?? NNConstraint.Default;
			oConstraint.tags = enabledTags;
			startNode = oGraph.GetNearest(originalStartPoint, oConstraint, oAstar.maxNearestNodeDistance);
			if (startNode == null)
			{
				Fail("Couldn't find a node close to the start point");
				return;
			}
			endNode = oGraph.GetNearest(originalEndPoint, oConstraint, oAstar.maxNearestNodeDistance);
			if (endNode == null)
			{
				Fail("Couldn't find a node close to the end point");
				return;
			}
			if (startNode.Area != endNode.Area)
			{
				Fail("The start and end nodes are not in the same connected area");
				return;
			}

			int iCount = oGraph.nodes.Length;
			long[] lCost = new long[iCount];
			int[] iParent = new int[iCount];
			bool[] bClosed = new bool[iCount];
			for (int i = 0; i < iCount; i++)
			{
				lCost[i] = long.MaxValue;
				iParent[i] = -1;
			}

			PriorityQueue<GraphNode, long> oOpen = new PriorityQueue<GraphNode, long>();
			List<GraphNode> oNeighbours = new List<GraphNode>(8);
			lCost[startNode.m_iIndex] = 0;
			oOpen.Enqueue(startNode, Heuristic(startNode, endNode));

			GraphNode oNode;
			long lPriority;
			while (oOpen.TryDequeue(out oNode, out lPriority))
			{
				if (bClosed[oNode.m_iIndex])
				{
					continue;
				}
				bClosed[oNode.m_iIndex] = true;
				if (oNode == endNode)
				{
					break;
				}
				oGraph.GetNeighbours(oNode, oNeighbours);
				for (int i = 0; i < oNeighbours.Count; i++)
				{
					GraphNode oOther = oNeighbours[i];
					if (bClosed[oOther.m_iIndex] || !CanTraverse(oOther))
					{
						continue;
					}
					long lNew = lCost[oNode.m_iIndex] + Distance(oNode, oOther) + TagPenalty(oOther);
					if (lNew < lCost[oOther.m_iIndex])
					{
						lCost[oOther.m_iIndex] = lNew;
						iParent[oOther.m_iIndex] = oNode.m_iIndex;
						oOpen.Enqueue(oOther, lNew + Heuristic(oOther, endNode));
					}
				}
			}

			if (!bClosed[endNode.m_iIndex])
			{
				Fail("Searched all reachable nodes, but could not find the target");
				return;
			}

			path.Clear();
			vectorPath.Clear();
			for (int i = endNode.m_iIndex; i != -1; i = iParent[i])
			{
				path.Add(oGraph.nodes[i]);
			}
			path.Reverse();
			for (int i = 0; i < path.Count; i++)
			{
				vectorPath.Add((Vector3)path[i].position);
			}
			// A path inside one node still has a start point and an end point (both in that node),
			// so that a unit following it has a last step to arrive by.
			if (vectorPath.Count == 1)
			{
				vectorPath.Add(vectorPath[0]);
			}
			error = false;
		}

		private static long Distance(GraphNode a, GraphNode b)
		{
			double dx = a.position.x - b.position.x;
			double dy = a.position.y - b.position.y;
			double dz = a.position.z - b.position.z;
			return (long)System.Math.Ceiling(System.Math.Sqrt(dx * dx + dy * dy + dz * dz));
		}

		private static long Heuristic(GraphNode a, GraphNode b)
		{
			double dx = a.position.x - b.position.x;
			double dy = a.position.y - b.position.y;
			double dz = a.position.z - b.position.z;
			return (long)System.Math.Floor(System.Math.Sqrt(dx * dx + dy * dy + dz * dz));
		}
	}
}
