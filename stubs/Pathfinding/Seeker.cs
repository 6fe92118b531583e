// Stands in for the A* Pathfinding Project's Seeker component: it hands a unit's path requests to
// AstarPath, with the unit's tag settings, and calls back when the path is calculated.
using UnityEngine;

namespace Pathfinding
{
	public class Seeker : MonoBehaviour
	{
		/// <summary>Called for every path this seeker started, once it is calculated.</summary>
		public OnPathDelegate pathCallback;

		/// <summary>Cost added for entering a node with tag i (32 tags).</summary>
		public int[] tagPenalties = new int[32];

		/// <summary>Bit i set: the paths may walk through nodes with tag i. All tags by default.</summary>
		public int traversableTags = -1;

		/// <summary>A new path from start to end, not started yet.</summary>
		public Path GetNewPath(Vector3 start, Vector3 end)
		{
			return ABPath.Construct(start, end, null);
		}

		/// <summary>
		/// Queues p on AstarPath.active with this seeker's tags and penalties (as they are now). The
		/// path is calculated when AstarPath next updates; then callback (may be null) and
		/// pathCallback are called with it.
		/// </summary>
		public Path StartPath(Path p, OnPathDelegate callback)
		{
			p.enabledTags = traversableTags;
			p.tagPenalties = tagPenalties != null ? (int[])tagPenalties.Clone() : null;
			OnPathDelegate oOwnCallback = callback;
			p.callback = delegate (Path oDone)
			{
				if (oOwnCallback != null)
				{
					oOwnCallback(oDone);
				}
				if (pathCallback != null)
				{
					pathCallback(oDone);
				}
			};

			if (AstarPath.active == null)
			{
				p.Fail("There is no AstarPath object in the scene");
				p.callback(p);
				return p;
			}
			AstarPath.active.QueuePath(p);
			return p;
		}
	}
}
