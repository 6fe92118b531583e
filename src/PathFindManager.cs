/*
 * Wraps updates to the A* graph for a single active instance. It adds or removes node tags inside
 * a box or within a radius, rebuilds node walkability from the grid map, and answers reachability
 * questions. Static delegates tell listeners when a tag changes, when a tag is removed (with a
 * centre and radius), and after any graph update finishes. Awake subscribes RecalculatePath to
 * AstarPath.OnGraphsUpdated and OnDestroy unsubscribes it.
 */
using Pathfinding;
using UnityEngine;

public class PathFindManager : MonoBehaviour
{
    public delegate void OnPathfindGraphChange(PathFindTag eTag);
    public delegate void OnPathfindTagRemove(PathFindTag eTag, Vector3 vCenter, float fRange);
    public delegate void OnPathfindTopologieChange();

    public static PathFindManager m_sPathFind;
    /// <summary>
    /// Area id that IsAccessible treats as reachable.
    /// </summary>
    private int m_iDefaultArea = 1;
    public static OnPathfindGraphChange m_oOnPathfindGraphChange;
    public static OnPathfindTagRemove m_oOnPathfindTagRemove;
    public static OnPathfindTopologieChange m_oOnPathfindTopologieChange;

    private void Awake()
    {
        m_sPathFind = this;
        AstarPath.OnGraphsUpdated += RecalculatePath;
    }

    private void OnDestroy()
    {
        m_sPathFind = null;
        AstarPath.OnGraphsUpdated -= RecalculatePath;
    }

    public void Update()   
    {
    }

    public void AddConstructionTag(Bounds oBounds, PathFindTag eTag)
    {
        // The tag value is combined into the node's uint tag bits, so it must stay below 32.
        Error.Assert((int)eTag < 32);
        TagPathFindBounds pPathFindMod = GetPathFindBoundModifier(oBounds, eTag);
        pPathFindMod.m_oApplyOnNodeFunction = pPathFindMod.AddTag;
        // The update is queued on the active graph, and listeners are told about the tag change
        // right after queuing.
        AstarPath.active.UpdateGraphs(pPathFindMod);
        if (m_oOnPathfindGraphChange != null)
        {
            m_oOnPathfindGraphChange(eTag);
        }
    }

    public void RemoveConstructionTag(Bounds oBounds, PathFindTag eTag)
    {
        if (AstarPath.active != null)
        {
            Error.Assert((int) eTag < 32);
            TagPathFindBounds pPathFindMod = GetPathFindBoundModifier(oBounds, eTag);
            pPathFindMod.m_oApplyOnNodeFunction = pPathFindMod.RemoveTag;
            AstarPath.active.UpdateGraphs(pPathFindMod);
            if (m_oOnPathfindGraphChange != null)
            {
                m_oOnPathfindGraphChange(eTag);
            }
            if (m_oOnPathfindTagRemove != null)
            {
                // Removal listeners get the larger of the x and y extents as a radius. For
                // example, a 4 by 2 box has extents 2 and 1, which gives a radius of 2.
                m_oOnPathfindTagRemove(eTag, oBounds.center, Mathf.Max(oBounds.extents.x, oBounds.extents.y));
            }
        }
    }

    private TagPathFindBounds GetPathFindBoundModifier(Bounds oBound, PathFindTag eTag)
    {
        return new TagPathFindBounds
        {
            m_iTag = (int)eTag,
            bounds = oBound,
            updatePhysics = false
        };
    }

    public void AddTagRange(Vector3 oCenter, float m_fRange, PathFindTag eTag)
    {
        if (AstarPath.active != null)
        {
            Error.Assert((int) eTag < 32);
            TagPathFindRange pPathFindMod = GetPathFindRangeModifier(oCenter, m_fRange, eTag);
            pPathFindMod.m_oApplyOnNodeFunction = pPathFindMod.AddTag;
            AstarPath.active.UpdateGraphs(pPathFindMod);
            if (m_oOnPathfindGraphChange != null)
            {
                m_oOnPathfindGraphChange(eTag);
            }
        }
    }

    public void RemoveTagRange(Vector3 oCenter, float m_fRange, PathFindTag eTag)
    {
        if (AstarPath.active != null)
        {
            Error.Assert((int) eTag < 32);
            TagPathFindRange pPathFindMod = GetPathFindRangeModifier(oCenter, m_fRange, eTag);
            pPathFindMod.m_oApplyOnNodeFunction = pPathFindMod.RemoveTag;
            AstarPath.active.UpdateGraphs(pPathFindMod);
            if (m_oOnPathfindGraphChange != null)
            {
                m_oOnPathfindGraphChange(eTag);
            }
            if (m_oOnPathfindTagRemove != null)
            {
                m_oOnPathfindTagRemove(eTag, oCenter, m_fRange);
            }
        }
    }

    private TagPathFindRange GetPathFindRangeModifier(Vector3 oCenter, float m_fRange, PathFindTag eTag)
    {
        TagPathFindRange pPathFindMod = new TagPathFindRange
        {
            m_fRangeSquare = m_fRange * m_fRange,
            m_oPositionCenter = oCenter,
            m_iTag = (int)eTag,
        };
        pPathFindMod.bounds.center = oCenter;
        // Expand grows the size from zero by 2r on x and y, so the box spans the radius on each
        // side. A range of 3 gives a 6 by 6 box, with zero depth on z.
        pPathFindMod.bounds.Expand(new Vector3(m_fRange * 2, m_fRange *2,0));
        pPathFindMod.updatePhysics = false;
        return pPathFindMod;
    }

    public void UpdateAllFromTopologie()
    {
        // Uses the larger grid dimension as the range around (0,0,1). A grid 100 wide and 80 high
        // gives a 200 by 200 box.
        UpdateFromTopologie(new Vector3(0, 0, 1), Mathf.Max(GridMap.m_sGridMap.m_fGridWidth, GridMap.m_sGridMap.m_fGridHeight));
    }

    public void UpdateFromTopologie(Vector3 oCenter, float m_fRange)   
    {
        UpdateGroudNode pPathFindMod = new UpdateGroudNode();
        pPathFindMod.bounds.center = oCenter;
        // Same sizing as the tag range box, but with depth 1 on z.
        pPathFindMod.bounds.Expand(new Vector3(m_fRange * 2, m_fRange * 2, 1));
        pPathFindMod.updatePhysics = false;

        if (AstarPath.active != null)
        {
            AstarPath.active.UpdateGraphs(pPathFindMod);
        }
    }

    public void RecalculatePath(AstarPath astar)
    {
        // Runs after every graph update, including those queued by this class.
        if (m_oOnPathfindTopologieChange != null)
        {
            m_oOnPathfindTopologieChange();
        }
    }

    public bool IsAccessible(Vector3 vPosition)
    {
        GraphNode oNode = AstarPath.active.GetNearest(vPosition).node;

        // Reachable only when the nearest node is walkable and lies in area 1.
        return oNode.Area == m_iDefaultArea && oNode.Walkable;
    }

    public bool IsAccessibleFrom(Vector3 vTargetPosition, Vector3 vFromPosition)
    {
        GraphNode oNodeTarget = AstarPath.active.GetNearest(vTargetPosition).node;
        GraphNode oNodeFromPosition = AstarPath.active.GetNearest(vFromPosition).node;

        // Requires the nearest nodes to share a connected area and the target node to be walkable.
        // The walkability of the starting node is not checked.
        return oNodeTarget.Area == oNodeFromPosition.Area && oNodeTarget.Walkable;
    }
}
