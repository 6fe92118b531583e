// Pathfinding through the game's own code, in a new game of the start program: walls built
// through the build menu make their cells unwalkable (GridMap, PathFindManager), and a monster
// ordered to a place (its FollowPathMove asks its Seeker for a path) goes round them through the
// opening left, or, walled out, is told it cannot go there.
using System.Linq;
using UnityEngine;
using Xunit;

public class PathfindingTests : ChainTests
{
	public PathfindingTests() : base("pathfinding") { }

	// A ring of wooden walls round the 3 x 3 cells inside the 5 x 5 area right and down from o,
	// dragged through the build menu and built at once (the cheat "build"); bOpen leaves the
	// middle of its left side, Cell(o, 0, 2), open.
	internal static void WallRing(IntVector2 o, bool bOpen)
	{
		DebugManager.m_sDebugManager.m_sDebugInstantBuild = true;
		Scenes.BuildButton(ObjectOnMapType.WALL_WOOD).OnClick();
		BuildingTests.Drag(o, BuildingTests.Cell(o, 4, 0));
		BuildingTests.Drag(BuildingTests.Cell(o, 0, 4), BuildingTests.Cell(o, 4, 4));
		BuildingTests.Drag(BuildingTests.Cell(o, 4, 1), BuildingTests.Cell(o, 4, 3));
		BuildingTests.Drag(BuildingTests.Cell(o, 0, 1), BuildingTests.Cell(o, 0, bOpen ? 1 : 3));
		if (bOpen) BuildingTests.Drag(BuildingTests.Cell(o, 0, 3), BuildingTests.Cell(o, 0, 3));
		RightClick();
	}

	// The first monster of the team ordered to vWorld (selected, a right click there).
	Monster Order(Vector3 vWorld)
	{
		Monster oMonster = Monster.m_sMonsterActiveList.First();
		MapBuilderInteraction.m_sMapEditorInteraction.AddSelectMonster(oMonster);
		RightClick(vWorld);
		if (ActionsMenu.m_sActionMenu.isActiveAndEnabled)
		{
			string sPosition = ScriptLocalization.CONTEXTUAL_ACTION_TARGET_POSITION;
			m_oChain.Click(ActionsMenu.m_sActionMenu.m_oActionMenuItemList.First(o => o.isActiveAndEnabled && o.m_oActionText == sPosition), "OnClick", sPosition);
		}
		return oMonster;
	}

	// Inside a closed ring of walls is not accessible: a monster ordered there finds no path, the
	// order is dropped with the "can't go there" feedback, and the monster stays outside.
	[Fact]
	public void ClosedWallReportsTheUnreachableEndPoint()
	{
		NewGame();
		IntVector2 o = BuildingTests.FreeArea(5, 5, ObjectOnMapType.WALL_WOOD);
		WallRing(o, false);
		Vector3 vInside = GridMap.m_sGridMap.GetCenterCell(BuildingTests.Cell(o, 2, 2));
		Assert.False(PathFindManager.m_sPathFind.IsAccessible(vInside));

		Monster oMonster = Order(vInside);

		Assert.True(m_oChain.RunUntil(() => oMonster.m_oCharaterAI.m_oTaskPool.m_oCurrentOrder == null || m_oChain.m_iFrame > 2000));
		Assert.Null(oMonster.m_oCharaterAI.m_oTaskPool.m_oCurrentOrder);
		Assert.Contains(Object.FindObjectsOfType<TMPro.TextMeshProUGUI>(), t => t.text == ScriptLocalization.GUI_FEED_BACK_CAN_GO_THERE);
		Assert.True(Vector3.Distance(vInside, oMonster.transform.position) > 2f * Scenes.F_CELL_SIZE);
		Assert.Empty(EngineHost.Errors);
	}

	// A ring of walls with one cell left open: the wall cells are not accessible, the opening
	// is, and a monster ordered inside goes round the walls through the opening and arrives.
	[Fact]
	public void GridMapWallsBlockTheirCells()
	{
		NewGame();
		IntVector2 o = BuildingTests.FreeArea(5, 5, ObjectOnMapType.WALL_WOOD);
		IntVector2 oGap = BuildingTests.Cell(o, 0, 2);
		WallRing(o, true);
		Vector3 vInside = GridMap.m_sGridMap.GetCenterCell(BuildingTests.Cell(o, 2, 2));
		Assert.False(PathFindManager.m_sPathFind.IsAccessible(GridMap.m_sGridMap.GetCenterCell(BuildingTests.Cell(o, 0, 1))));
		Assert.True(PathFindManager.m_sPathFind.IsAccessible(GridMap.m_sGridMap.GetCenterCell(oGap)));

		Monster oMonster = Order(vInside);

		Assert.True(m_oChain.RunUntil(() => Vector3.Distance(vInside, oMonster.transform.position) < 0.5f * Scenes.F_CELL_SIZE || m_oChain.m_iFrame > 3000));
		Assert.True(Vector3.Distance(vInside, oMonster.transform.position) < 0.5f * Scenes.F_CELL_SIZE);
		Assert.Contains(oMonster.m_oCharacterMove.m_oPath.vectorPath, v => GridMap.m_sGridMap.GetGridPositionFromWorldPos(v).Equals(oGap));
		Assert.Empty(EngineHost.Errors);
	}
}
