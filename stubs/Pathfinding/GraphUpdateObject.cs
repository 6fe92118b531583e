// Stands in for the A* Pathfinding Project's GraphUpdateObject: a change applied to the nodes of
// the graphs that lie inside its bounds (AstarPath.UpdateGraphs). The game's subclasses
// (TagPathFindBounds, TagPathFindRange, UpdateGroudNode) do their work in Apply.
using UnityEngine;

namespace Pathfinding
{
	public class GraphUpdateObject
	{
		/// <summary>
		/// The area to update. A grid graph lying in the XY plane applies the object to every node
		/// whose centre is inside the bounds' x and y range (z is not compared).
		/// </summary>
		public Bounds bounds;

		/// <summary>
		/// When true the nodes inside the bounds first get back the walkability of a fresh scan
		/// (walkable: this grid has no collision test) before Apply runs on them.
		/// </summary>
		public bool updatePhysics = true;

		public GraphUpdateObject()
		{
		}

		/// <summary>Applies this object to one node inside the bounds; the base object changes nothing.</summary>
		public virtual void Apply(GraphNode node)
		{
		}
	}
}
