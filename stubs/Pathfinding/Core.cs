// Stands in for the A* Pathfinding Project's basic types: Int3, GraphNode, NNConstraint, NNInfo,
// the path delegates. A small grid pathfinder written for the game's use of the library
// (see AstarPath.cs, GridGraph.cs, Path.cs, Seeker.cs).
using UnityEngine;

namespace Pathfinding
{
	/// <summary>Called when a path has been calculated (with error set when none was found).</summary>
	public delegate void OnPathDelegate(Path p);

	/// <summary>Called with the AstarPath object after a scan or a graph update.</summary>
	public delegate void OnScanDelegate(AstarPath script);

	/// <summary>
	/// Integer position in millimetres: world units times Precision (1000), so (2.5, 1, 0) is
	/// (2500, 1000, 0).
	/// </summary>
	public struct Int3
	{
		public const int Precision = 1000;

		public int x;
		public int y;
		public int z;

		public Int3(Vector3 position)
		{
			x = (int)System.Math.Round((double)position.x * Precision);
			y = (int)System.Math.Round((double)position.y * Precision);
			z = (int)System.Math.Round((double)position.z * Precision);
		}

		public static explicit operator Int3(Vector3 position)
		{
			return new Int3(position);
		}

		public static explicit operator Vector3(Int3 position)
		{
			return new Vector3((float)(position.x / 1000.0), (float)(position.y / 1000.0), (float)(position.z / 1000.0));
		}

		public override string ToString()
		{
			return "(" + x + ", " + y + ", " + z + ")";
		}
	}

	/// <summary>
	/// A node of a graph. Tag is an index 0..31 into the seeker's tagPenalties and a bit number of
	/// its traversableTags. Area is the id of the connected set of walkable nodes the node belongs
	/// to (numbered from 1; unwalkable nodes are in area 0).
	/// </summary>
	public class GraphNode
	{
		public Int3 position;

		private uint m_uTag;
		private bool m_bWalkable = true;
		private uint m_uArea;

		/// <summary>The node's index in its graph.</summary>
		internal int m_iIndex;

		public uint Tag
		{
			get { return m_uTag; }
			set { m_uTag = value; }
		}

		public bool Walkable
		{
			get { return m_bWalkable; }
			set { m_bWalkable = value; }
		}

		public uint Area
		{
			get { return m_uArea; }
			internal set { m_uArea = value; }
		}
	}

	/// <summary>Result of a nearest-node query: the node, null when no node is suitable.</summary>
	public struct NNInfo
	{
		public GraphNode node;

		public NNInfo(GraphNode oNode)
		{
			node = oNode;
		}
	}

	/// <summary>
	/// Which nodes a nearest-node query may return. Default gives a new constraint each time:
	/// walkable nodes within AstarPath.maxNearestNodeDistance.
	/// </summary>
	public class NNConstraint
	{
		/// <summary>Only nodes within AstarPath.active.maxNearestNodeDistance are suitable.</summary>
		public bool constrainDistance = true;
		/// <summary>When constrainWalkability is set, only nodes whose Walkable equals this are suitable.</summary>
		public bool walkable = true;
		public bool constrainWalkability = true;
		/// <summary>When constrainTags is set, only nodes whose Tag bit is set in tags are suitable.</summary>
		public bool constrainTags = true;
		public int tags = -1;

		public static NNConstraint Default
		{
			get { return new NNConstraint(); }
		}

		/// <summary>A constraint that accepts every node at any distance.</summary>
		public static NNConstraint None
		{
			get
			{
				NNConstraint oConstraint = new NNConstraint();
				oConstraint.constrainDistance = false;
				oConstraint.constrainWalkability = false;
				oConstraint.constrainTags = false;
				return oConstraint;
			}
		}

		public virtual bool Suitable(GraphNode node)
		{
			if (constrainWalkability && node.Walkable != walkable)
			{
				return false;
			}
			if (constrainTags && ((tags >> (int)(node.Tag & 31)) & 1) == 0)
			{
				return false;
			}
			return true;
		}
	}
}
