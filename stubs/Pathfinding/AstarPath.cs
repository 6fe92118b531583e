// Stands in for the A* Pathfinding Project's AstarPath component (global namespace): it holds the
// graphs (one grid graph, which GridMap configures), scans them, applies graph updates and
// calculates the queued paths. Graph updates and paths are processed in its Update, as the
// library does them after the call that queued them: UpdateGraphs and Seeker.StartPath return at
// once and the result is there on the next frame (FlushWorkItems does it at once).
using System.Collections.Generic;
using Pathfinding;
using UnityEngine;

public class AstarPath : MonoBehaviour
{
	/// <summary>The AstarPath object of the scene (set when it awakes).</summary>
	public static AstarPath active;

	/// <summary>Called after each scan and each batch of graph updates.</summary>
	public static event OnScanDelegate OnGraphsUpdated;

	/// <summary>The graphs, as the scene holds them: one grid graph, configured by GridMap before its scan.</summary>
	public NavGraph[] graphs = new NavGraph[] { new GridGraph() };

	/// <summary>The farthest a start or end node may be from its point when the path's constraint limits distance.</summary>
	public float maxNearestNodeDistance = 100f;

	private readonly Queue<GraphUpdateObject> m_oGraphUpdates = new Queue<GraphUpdateObject>();
	private readonly Queue<Path> m_oPaths = new Queue<Path>();

	private void Awake()
	{
		active = this;
		Scan();
	}

	private void OnDestroy()
	{
		if (active == this)
		{
			active = null;
		}
	}

	private void Update()
	{
		FlushWorkItems();
	}

	/// <summary>Rebuilds the nodes of every graph from its settings and numbers the areas.</summary>
	public void Scan()
	{
		for (int i = 0; i < graphs.Length; i++)
		{
			if (graphs[i] != null)
			{
				graphs[i].Scan();
			}
		}
		FloodFill();
		if (OnGraphsUpdated != null)
		{
			OnGraphsUpdated(this);
		}
	}

	/// <summary>Queues ob; it is applied to the nodes inside its bounds on the next update.</summary>
	public void UpdateGraphs(GraphUpdateObject ob)
	{
		m_oGraphUpdates.Enqueue(ob);
	}

	/// <summary>The node nearest to position, walkable or not.</summary>
	public NNInfo GetNearest(Vector3 position)
	{
		return GetNearest(position, NNConstraint.None);
	}

	public NNInfo GetNearest(Vector3 position, NNConstraint constraint)
	{
		for (int i = 0; i < graphs.Length; i++)
		{
			if (graphs[i] != null)
			{
				GraphNode oNode = graphs[i].GetNearest(position, constraint, maxNearestNodeDistance);
				if (oNode != null)
				{
					return new NNInfo(oNode);
				}
			}
		}
		return new NNInfo(null);
	}

	internal void QueuePath(Path p)
	{
		m_oPaths.Enqueue(p);
	}

	/// <summary>Applies the queued graph updates, then calculates the queued paths and calls them back.</summary>
	public void FlushWorkItems()
	{
		if (m_oGraphUpdates.Count > 0)
		{
			while (m_oGraphUpdates.Count > 0)
			{
				ApplyGraphUpdate(m_oGraphUpdates.Dequeue());
			}
			FloodFill();
			if (OnGraphsUpdated != null)
			{
				OnGraphsUpdated(this);
			}
		}

		// Paths queued by the callbacks wait for the next update.
		int iCount = m_oPaths.Count;
		for (int i = 0; i < iCount; i++)
		{
			Path oPath = m_oPaths.Dequeue();
			oPath.Calculate(this);
			if (oPath.callback != null)
			{
				oPath.callback(oPath);
			}
		}
	}

	private void ApplyGraphUpdate(GraphUpdateObject ob)
	{
		for (int i = 0; i < graphs.Length; i++)
		{
			if (graphs[i] == null)
			{
				continue;
			}
			graphs[i].GetNodesInBounds(ob.bounds, delegate (GraphNode oNode)
			{
				if (ob.updatePhysics)
				{
					oNode.Walkable = true;
				}
				ob.Apply(oNode);
			});
		}
	}

	/// <summary>
	/// Numbers the connected sets of walkable nodes from 1, in node order (the first walkable node
	/// of the first graph is in area 1); unwalkable nodes get area 0.
	/// </summary>
	private void FloodFill()
	{
		uint uArea = 0;
		List<GraphNode> oNeighbours = new List<GraphNode>(8);
		Stack<GraphNode> oStack = new Stack<GraphNode>();
		for (int g = 0; g < graphs.Length; g++)
		{
			NavGraph oGraph = graphs[g];
			if (oGraph == null || oGraph.nodes == null)
			{
				continue;
			}
			for (int i = 0; i < oGraph.nodes.Length; i++)
			{
				oGraph.nodes[i].Area = 0;
			}
			for (int i = 0; i < oGraph.nodes.Length; i++)
			{
				GraphNode oSeed = oGraph.nodes[i];
				if (!oSeed.Walkable || oSeed.Area != 0)
				{
					continue;
				}
				uArea++;
				oSeed.Area = uArea;
				oStack.Push(oSeed);
				while (oStack.Count > 0)
				{
					GraphNode oNode = oStack.Pop();
					oGraph.GetNeighbours(oNode, oNeighbours);
					for (int n = 0; n < oNeighbours.Count; n++)
					{
						if (oNeighbours[n].Area == 0)
						{
							oNeighbours[n].Area = uArea;
							oStack.Push(oNeighbours[n]);
						}
					}
				}
			}
		}
	}
}
