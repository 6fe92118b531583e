using UnityEngine;
using Xunit;

public class AnimationTests
{
	// A move with a delay, on real time while the game is paused (timeScale 0): it waits its
	// delay, then moves by its decal from where the object was and stops there.
	[Fact]
	public void AnimateMoveWaitsItsDelayThenEndsAtItsDecalDuringAPause()
	{
		EngineHost.Reset();
		GameObject oText = new GameObject("Text");
		oText.transform.localPosition = new Vector3(5, 2, -1);
		AnimateMove oMove = oText.AddComponent<AnimateMove>();
		oMove.m_vDecal = new Vector3(10, -4, 0);
		oMove.m_fDuration = 0.5f;
		oMove.m_fDelay = 0.25f;
		oMove.m_bTimeScaleIndependent = true;
		Time.timeScale = 0;

		oMove.AppearAnim();
		EngineHost.Frames(12); // 0.2 s: still in the delay
		Assert.Equal(new Vector3(5, 2, -1), oText.transform.localPosition);

		EngineHost.Frames(60); // 1.2 s in all: delay and move are over
		Vector3 vEnd = oText.transform.localPosition;
		Assert.Equal(15f, vEnd.x, 3);
		Assert.Equal(-2f, vEnd.y, 3);
		Assert.Equal(-1f, vEnd.z, 3);
		Assert.Empty(EngineHost.Errors);
	}

	// While a map loads, the wall layer keeps the walls added but draws them only once the load
	// is over, each with the shape that joins its neighbours (sides: up 1, right 2, down 4, left 8).
	[Fact]
	public void WallLayerKeepsWallsDuringALoadAndDrawsThemJoinedAfter()
	{
		EngineHost.Reset();
		GameObject oMap = new GameObject("Walls");
		tk2dTileMap oTileMap = oMap.AddComponent<tk2dTileMap>();
		oTileMap.width = 4;
		oTileMap.height = 4;
		oTileMap.Layers = new tk2dRuntime.TileMap.Layer[] { new tk2dRuntime.TileMap.Layer(4, 4), new tk2dRuntime.TileMap.Layer(4, 4) };
		AutoTilemapConnect oWalls = oMap.AddComponent<AutoTilemapConnect>();
		oWalls.m_oTileMapSprite = oTileMap;
		oWalls.Init(4, 4);

		oWalls.DeactivateTileMapDuringLoad();
		oWalls.Add(1, 1, 1, 3);
		oWalls.Add(1, 2, 1, 3);
		oWalls.Add(1, 1, 2, 3);
		Assert.Equal(-1, oTileMap.Layers[1].GetTile(1, 1));

		oWalls.ReactivateTileMapRebuildAfterLoad();
		Assert.Equal(3 * 16 + 1 + 2, oTileMap.Layers[1].GetTile(1, 1));
		Assert.Equal(3 * 16 + 8, oTileMap.Layers[1].GetTile(2, 1));
		Assert.Equal(3 * 16 + 4, oTileMap.Layers[1].GetTile(1, 2));

		oWalls.Remove(1, 2, 1);
		Assert.Equal(-1, oTileMap.Layers[1].GetTile(2, 1));
		Assert.Equal(3 * 16 + 1, oTileMap.Layers[1].GetTile(1, 1));
	}
}
