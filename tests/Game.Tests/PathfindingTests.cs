// Pathfinding through the game's own code: GridMap fits the graph to its cells and marks wall
// cells unwalkable, PathFindManager tags the graph's nodes (construction tags), PathfindingMove
// (FollowPathMove) asks its Seeker for a path with its tag rules and follows it. Without a GridMap
// the grid graph is set up as GridMap.ConfigureGridGraph sets it: 1x1 cells from the origin.
using System;
using Pathfinding;
using UnityEngine;
using Xunit;

public class PathfindingTests : IDisposable
{
	public PathfindingTests() { EngineHost.Reset(); }
	public void Dispose()
	{
		EngineHost.Reset();
		GridMap.m_sGridMap = null;
	}

	const int W = 8, H = 5;

	static void BuildGraph()
	{
		var go = new GameObject("AstarPath");
		go.SetActive(false);
		var astar = go.AddComponent<AstarPath>();
		var graph = (GridGraph)astar.graphs[0];
		graph.width = W;
		graph.depth = H;
		graph.nodeSize = 1f;
		graph.aspectRatio = 1f;
		graph.center = new Vector3(W * 0.5f, H * 0.5f, 0f);
		go.SetActive(true);
		new GameObject("PathFindManager").AddComponent<PathFindManager>();
	}

	static FollowPathMove BuildMover(Vector3 position)
	{
		var go = new GameObject("Mover");
		go.SetActive(false);
		go.transform.position = position;
		var move = go.AddComponent<FollowPathMove>();
		move.m_oSeeker = go.AddComponent<Seeker>();
		move.m_oMoverGameObject = go;
		move.m_fSpeed = 5f;
		go.SetActive(true);
		move.SetDefaultPenaltie(5000);
		move.SetTagNotWalkable(PathFindTag.PATHFIND_TAG_LOCKED_DOOR);
		return move;
	}

	// With the column closed from bottom to top no path exists: the mover reports the end point
	// it cannot reach and does not move.
	[Fact]
	public void ClosedWallReportsTheUnreachableEndPoint()
	{
		BuildGraph();
		PathFindManager.m_sPathFind.AddConstructionTag(new Bounds(new Vector3(4.5f, 2.5f, 0f), new Vector3(0.5f, 5f, 0f)), PathFindTag.PATHFIND_TAG_LOCKED_DOOR);
		var move = BuildMover(new Vector3(0.5f, 0.5f, 0f));
		Vector3? unreachable = null;
		move.m_oOnPathCantReachEndPointCallBack += p => unreachable = p;

		move.GoTo(new Vector3(7.5f, 0.5f, 0f), 1);

		Assert.True(EngineHost.RunUntil(() => unreachable.HasValue, 10));
		Assert.Equal(new Vector3(7.5f, 0.5f, 0f), unreachable.Value);
		Assert.Null(move.m_oPath);
		Assert.Equal(new Vector3(0.5f, 0.5f, 0f), move.m_oMoverGameObject.transform.position);
	}

	// GridMap drives the graph: UpdatePathfind fits the grid graph to its cells (here 1 wide and
	// 0.5 high) and a solid wall makes the node of its cell unwalkable, so a mover goes round the
	// wall through the one open cell, and a wall cell is not accessible.
	[Fact]
	public void GridMapWallsBlockTheirCells()
	{
		BuildGraph();
		GridMap grid = BuildGridMap(1f, 0.5f);
		grid.UpdatePathfind();
		for (int y = 0; y < H - 1; y++)
		{
			grid.MakeSolidWall(4, y, WallType.STONE);
		}
		var move = BuildMover(grid.GetCenterCell(new IntVector2(0, 0)));
		int arrived = -1;
		move.m_oOnArrived += id => arrived = id;

		move.GoTo(grid.GetCenterCell(new IntVector2(7, 0)), 3);

		Assert.True(EngineHost.RunUntil(() => arrived == 3, 2000));
		Assert.Equal(new Vector3(7.5f, 0.25f, 0f), move.m_oMoverGameObject.transform.position);
		Assert.Contains(grid.GetCenterCell(new IntVector2(4, H - 1)), move.m_oPath.vectorPath);
		Assert.False(PathFindManager.m_sPathFind.IsAccessible(grid.GetCenterCell(new IntVector2(4, 1))));
		Assert.True(PathFindManager.m_sPathFind.IsAccessible(grid.GetCenterCell(new IntVector2(4, H - 1))));
		Assert.Empty(EngineHost.Errors);
	}

	/// <summary>
	/// A GridMap of W x H cells at the origin, with the border colliders and tile map layers its
	/// inspector links, each on a child.
	/// </summary>
	static GridMap BuildGridMap(float cellWidth, float cellHeight)
	{
		var go = new GameObject("GridMap");
		go.SetActive(false);
		var grid = go.AddComponent<GridMap>();
		grid.m_fCellWidth = cellWidth;
		grid.m_fCellHeight = cellHeight;
		grid.m_iNbWidthSubdiv = W;
		grid.m_iNBHeightSubdiv = H;
		foreach (var field in typeof(GridMap).GetFields())
		{
			if (field.FieldType == typeof(BoxCollider) || typeof(AutoTilemap).IsAssignableFrom(field.FieldType))
			{
				var child = new GameObject(field.Name);
				child.transform.SetParent(go.transform, false);
				var component = child.AddComponent(field.FieldType);
				if (component is AutoTilemap tilemap)
				{
					tilemap.m_oTileMapSprite = child.AddComponent<tk2dTileMap>();
					tilemap.m_oTileMapSprite.width = W;
					tilemap.m_oTileMapSprite.height = H;
				}
				field.SetValue(grid, component);
			}
		}
		go.SetActive(true);
		return grid;
	}
}
