/*
 * Builds a random map on the shared GridMap singleton. GenerateMap seeds Unity's random generator,
 * then lays down rock blobs first. It then places trees, mushrooms, grass, a cemetery, one
 * horizontal road, minerals inside the rock, monster spawns, a mailbox, the player's start cell
 * and the starting items. Most object placement reuses one float grid: ResetHightValue fills it
 * with 1, AddPerlin multiplies in noise, HeightValueRemoveRock pushes rock cells to
 * float.MaxValue, and HeightValueToObject puts pooled objects on the lowest cells. Later steps
 * read the rock and road state written by earlier ones, so the order inside GenerateMap matters.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using AdvancedInspector;
using UnityEngine.UI;

/// <summary>
/// Counts named with _80_80 are per 6400 cells and are scaled to the real cell count with integer
/// math, multiplying before dividing, so fractions are dropped.
/// </summary>
public class MapGeneratorRandom : MapGenerator
{
    /// <summary>
    /// World-unit margin: jittered positions are clamped this far inside the grid edges. It is also
    /// passed to Inventory.Drop for the starting items and added to the noise offset of one
    /// mushroom kind.
    /// </summary>
    const float F_MARGIN_POSITION = 10.0f;

    // Structure Settings
    public ObjectOnMapType m_iTreeObjectOnMapIndex;
    public ObjectOnMapType m_iMushroomObjectOnMapIndex;
    public ObjectOnMapType m_iGrassObjectOnMapIndex;
    public ObjectOnMapType m_iStoneObjectOnMapIndex;

    /// <summary>
    /// Pool types for the cemetery body, its one-cell entrance and the road pieces; each is cast to
    /// int as the pool index given to GetFreeGameObject.
    /// </summary>
    public ObjectOnMapType m_iCemetaryOnMapIndex;
    public ObjectOnMapType m_iCemetaryEntranceOnMapIndex;
    public ObjectOnMapType m_iRoadOnMapIndex;

    /// <summary>
    /// Jitter widths: an object lands within plus or minus half this value of its cell centre on
    /// each axis, so trees can move up to 100 units.
    /// </summary>
    private const float F_RAND_TREE_POSITION = 200.0f;
    private const int I_NB_TREE_FOREST_80_80 = 750; // number of trees on a map of 80 by 80 cell
    private const int I_NB_TREE_BUSH_80_80 = 50; // number of trees on a map of 80 by 80 cell
    /// <summary>
    /// Unlike the forest and bush counts, the evil count is not scaled by the tree multiplier.
    /// </summary>
    private const int I_NB_TREE_EVIL_80_80 = 100; // number of evil trees on a map of 80 by 80 cell

    private const int I_NB_MUSHROOM_80_80 = 70; // number of mushrooms on a map of 80 by 80 cell
    private const float F_RAND_MUSH_POSITION = 50.0f;

    private const int I_NB_GRASS_80_80 = 1000; // number of grass on a map of 80 by 80 cell
    private const float F_RAND_GRASS_POSITION = 30.0f;

    private const int I_NB_STONE_80_80 = 30; // number of stones on a map of 80 by 80 cell
    private const float F_RAND_STONE_POSITION = 30.0f;

    /// <summary>
    /// The cemetery body is 4 by 7 cells plus one row below it for the entrance, which is why the
    /// free-space search asks for 4 by 8.
    /// </summary>
    private const int I_CIMETARY_WIDTH = 4;
    private const int I_CIMETARY_HEIGHT = 7;
    private const float F_RAND_CEMETARY_POSITION = 5.0f;
    /// <summary>
    /// Counts of spider nests and tree-monster spawns placed away from the road; 0 places none.
    /// </summary>
    public int m_iSpider = 2;
    public int m_iMonsterTree = 2;
    /// <summary>
    /// When true, one border spawn is also placed away from the road.
    /// </summary>
    public bool m_bMapCreatureBorder = true;

    /// <summary>
    /// When true, Random is seeded with m_iDefaultSeed instead of a time-based value.
    /// </summary>
    public bool m_bUseDefaultSeed = false;
    public int m_iDefaultSeed = 8;

    /// <summary>
    /// Blobs per rock pass after area scaling, e.g. 3 on a 90 by 90 map gives 3*8100/6400 = 3, for
    /// each of the four passes.
    /// </summary>
    public int iNbRock80_80 = 3; // number of rocks on a map of 80 by 80 cell

    private const int I_RANDOM_NEST_SIZE = 5;
    /// <summary>
    /// Used by AddMineralToRock as the number of seed attempts per requested mineral cell: 90 gold
    /// cells allow up to 900 random walks.
    /// </summary>
    private const int I_RANDOM_NEST_SPIDE_SPREAD_SIZE = 10;

    /// <summary>
    /// Its tile rebuild is paused for the whole generation and resumed at the end.
    /// </summary>
    public AutoTileMapHills m_oAutoTileMapHills;

    /// <summary>
    /// Types spawned around a start cell by AddCharacter.
    /// </summary>
    public CharacterType[] m_oCharacterSpawnList;

    // start crafting
    public CraftList m_oCraftListStart = new CraftList();

    /// <summary>
    /// Multiplies each cell by Unity Perlin noise sampled at (x/width*fScale + fDecalX,
    /// y/height*fScale + fDecalY), so fScale is roughly how many noise units span the map. A scale
    /// of 3 gives a few broad patches and 20 gives many small ones. Because it multiplies, calling
    /// it right after ResetHightValue leaves plain noise of roughly 0 to 1 in each cell.
    /// </summary>
    private void AddPerlin(
        float[,] HeightValue, 
        float fScale, 
        float fDecalX, 
        float fDecalY)
    {
        int iMapSizeX = HeightValue.GetLength(0);
        int iMapSizeY = HeightValue.GetLength(1);
        for(int x = 0; x < iMapSizeX; ++x)
        {
            for(int y = 0; y < iMapSizeY; ++y)
            {
                HeightValue[x,y] *= Mathf.PerlinNoise(x / (float)iMapSizeX * fScale + fDecalX,
                                                      y / (float)iMapSizeY * fScale + fDecalY);
            }
        }
    }


    public override void GenerateMap()
    {
        if(m_bUseDefaultSeed)
        {
            UnityEngine.Random.InitState(m_iDefaultSeed);
        }
        else
        {
            // Seed is the number of whole milliseconds since startup, cast to int.
            UnityEngine.Random.InitState((int)(Time.realtimeSinceStartup * 1000));
        }

        // One value per grid cell; every noise pass below resets and reuses this same array.
        float [,] HeightValue = new float[GridMap.m_sGridMap.m_iNbWidthSubdiv, GridMap.m_sGridMap.m_iNBHeightSubdiv];
        ResetHightValue(HeightValue);

        // keep the same perlin seed for all the map generation
        float fStartX = UnityEngine.Random.value * 1000.0f;
        float fStartY = UnityEngine.Random.value * 1000.0f;

        // Hill tile rebuilding and topology updates stay off while rocks and objects change, and
        // are switched back on just before the final pathfinding rebuild.
        m_oAutoTileMapHills.DeactivateTileMapDuringLoad();
        GridMap.m_sGridMap.m_bUpdateTopologieOnHillChanges = false;

        ToolExt.Profile("Start");
        // add rock
        int iNbRock = iNbRock80_80 * (GridMap.m_sGridMap.m_iNbWidthSubdiv * GridMap.m_sGridMap.m_iNBHeightSubdiv) / (80 * 80);
        // Four passes of iNbRock blobs each: large (5 discs, radius 2 to 6), medium (2 discs,
        // radius 1 to 4), and two small passes. Integer Random.Range excludes its max, so
        // AddRock(2,1,2) always uses radius 1.
        for(int i = (iNbRock); i > 0; --i)
        {
             AddRock(5, 2, 7, RockManager.RockType.ROCK_STONE);
        }
        for(int i = iNbRock; i > 0; --i)
        {
             AddRock(2, 1, 5, RockManager.RockType.ROCK_STONE);
        }
        for(int i = iNbRock; i > 0; --i)
        {
             AddRock(2, 1, 2, RockManager.RockType.ROCK_STONE);
        }
        for(int i = iNbRock; i > 0; --i)
        {
             AddRock(2, 1, 3, RockManager.RockType.ROCK_STONE);
        }

        ToolExt.Profile("Rock");

        // add ground resources
        int iNbTreeForest = I_NB_TREE_FOREST_80_80 * (GridMap.m_sGridMap.m_iNbWidthSubdiv * GridMap.m_sGridMap.m_iNBHeightSubdiv) / (80 * 80); 
        // Example on a 90 by 90 map before the multiplier: forest 750*8100/6400 = 949, bush
        // 50*8100/6400 = 63.
        int iNbTreeBush = I_NB_TREE_BUSH_80_80 * (GridMap.m_sGridMap.m_iNbWidthSubdiv * GridMap.m_sGridMap.m_iNBHeightSubdiv) / (80 * 80); 

        iNbTreeForest = Mathf.RoundToInt(iNbTreeForest*MapManager.m_sMapManager.m_fTreeMultiplier);
        iNbTreeBush = Mathf.RoundToInt(iNbTreeBush*MapManager.m_sMapManager.m_fTreeMultiplier);

        // With a multiplier of 1 this is (949+63)/2 = 506, half the forest and bush count.
        TreeManager.m_sTreeManager.m_sNbMinGrowingThings = (iNbTreeForest + iNbTreeBush) / 2;

        // Tree change animation is off while trees are placed and set up, and switched back on
        // once they all are.
        ObjectOnMapTree.m_sbAnimTreeOnChange = false;

        // Five forest layers, each with its own random noise offset and a fifth of the forest
        // count. Layer i gets tree species i, so species values 0 to 4 are used. The delegate
        // reads the loop variable while HeightValueToObject runs inside the same iteration, so it
        // sees the current i.
        for(int i = 0; i < 5; ++i)
        {
            ResetHightValue(HeightValue);
            AddPerlin(HeightValue, 6.0f, fStartX + 1000.0f*UnityEngine.Random.value, fStartY + 1000.0f * UnityEngine.Random.value);
            HeightValueRemoveRock(HeightValue);
            HeightValueToObject(
                HeightValue, 
                iNbTreeForest / 5, 
                m_iTreeObjectOnMapIndex,
                F_RAND_TREE_POSITION,
                true, // avoid rocks
                delegate(ObjectOnMap oObjectOnMap) {
                    (oObjectOnMap as ObjectOnMapTree).m_eTreeTypeSpecies = (ObjectOnMapTree.TreeTypeSpecies)i;
                } );
        }

        // Bush pass uses finer noise (scale 20) at the base offsets without extra randomness.
        ResetHightValue(HeightValue);
        AddPerlin(HeightValue, 20.0f, fStartX, fStartY);
        HeightValueRemoveRock(HeightValue);
        HeightValueToObject(HeightValue, iNbTreeBush, m_iTreeObjectOnMapIndex, F_RAND_TREE_POSITION, true, null);
        
        // Evil trees use coarse noise (scale 3), so they gather in a few broad patches.
        ResetHightValue(HeightValue);
        AddPerlin(HeightValue, 3.0f, fStartX, fStartY);
        HeightValueRemoveRock(HeightValue);
        int iNbTreeEvil = I_NB_TREE_EVIL_80_80 * (GridMap.m_sGridMap.m_iNbWidthSubdiv * GridMap.m_sGridMap.m_iNBHeightSubdiv) / (80 * 80); 
        HeightValueToObject(HeightValue, iNbTreeEvil, m_iTreeObjectOnMapIndex, F_RAND_TREE_POSITION, true, null);

        // Treats the last iNbTreeEvil entries of the growing list as the evil pass and everything
        // before them as normal trees; GenerateRandom's first argument is true only for that tail.
        for(int i = 0; i < ThingsGrowingManager<ObjectOnMapTree>.m_oGrowingThingsList.Count - iNbTreeEvil; ++i)
        {
            ThingsGrowingManager<ObjectOnMapTree>.m_oGrowingThingsList[i].GenerateRandom(false, 0.3f, 1.0f);
        }

        for(int i = ThingsGrowingManager<ObjectOnMapTree>.m_oGrowingThingsList.Count - iNbTreeEvil; i < ThingsGrowingManager<ObjectOnMapTree>.m_oGrowingThingsList.Count; ++i)
        {
            ThingsGrowingManager<ObjectOnMapTree>.m_oGrowingThingsList[i].GenerateRandom(true, 0.3f, 1.0f);

            // Any normal tree closer than 100 units to an evil tree (squared distance under 10000)
            // gets full evilness.
            for(int j = 0; j < ThingsGrowingManager<ObjectOnMapTree>.m_oGrowingThingsList.Count - iNbTreeEvil; ++j)
            {
                if(Vector3.SqrMagnitude(
                    ThingsGrowingManager<ObjectOnMapTree>.m_oGrowingThingsList[i].transform.position - ThingsGrowingManager<ObjectOnMapTree>.m_oGrowingThingsList[j].transform.position) < 10000.0f)
                {
                    ThingsGrowingManager<ObjectOnMapTree>.m_oGrowingThingsList[j].m_fEvilness = 1.0f;
                }
            }
        }

        ObjectOnMapTree.m_sbAnimTreeOnChange = true;
        // Records the tree count as it stands right after generation.
        ObjectOnMapTree.m_iNbTreeMinForSeed = ThingsGrowingManager<ObjectOnMapTree>.m_oGrowingThingsList.Count;

        ToolExt.Profile("Tree");

        // add Mushroom
        int iNbMushroom = I_NB_MUSHROOM_80_80 * (GridMap.m_sGridMap.m_iNbWidthSubdiv * GridMap.m_sGridMap.m_iNBHeightSubdiv) / (80 * 80); 
        // A 90 by 90 map gives 70*8100/6400 = 88 per kind, and the growing minimum is 88*3/2 =
        // 132, half the total of the three kinds.
        MushRoomManager.m_sMushRoomManager.m_sNbMinGrowingThings = iNbMushroom * 3 / 2;
        {
            ResetHightValue(HeightValue);
            AddPerlin(HeightValue, 20.0f, fStartX, fStartY);
            HeightValueRemoveRock(HeightValue);
            HeightValueToObject(HeightValue, iNbMushroom, ObjectOnMapType.MUSH_ROOM_VIOLET, F_RAND_MUSH_POSITION, true, null);
        }
        {
            ResetHightValue(HeightValue);
            AddPerlin(HeightValue, 15.0f, fStartX, fStartY);
            HeightValueRemoveRock(HeightValue);
            HeightValueToObject(HeightValue, iNbMushroom, ObjectOnMapType.MUSH_ROOM_DOTTIE, F_RAND_MUSH_POSITION, true, null);
        }
        {
            ResetHightValue(HeightValue);
            // Same scale as the dotted kind but offset by F_MARGIN_POSITION, so its patches fall
            // elsewhere.
            AddPerlin(HeightValue, 15.0f, fStartX + F_MARGIN_POSITION, fStartY + F_MARGIN_POSITION);
            HeightValueRemoveRock(HeightValue);
            HeightValueToObject(HeightValue, iNbMushroom, ObjectOnMapType.MUSH_ROOM_TESTIBOULE, F_RAND_MUSH_POSITION, true, null);
        }
        
        // Grass
        ResetHightValue(HeightValue);
        // Grass samples noise at twice the base X offset, separate from the mushroom fields. A 90
        // by 90 map gives 1000*8100/6400 = 1265 grass objects.
        AddPerlin(HeightValue, 17.0f, fStartX * 2, fStartY);
        HeightValueRemoveRock(HeightValue);
        int iNbGrass = I_NB_GRASS_80_80 * (GridMap.m_sGridMap.m_iNbWidthSubdiv * GridMap.m_sGridMap.m_iNBHeightSubdiv) / (80 * 80); 
        HeightValueToObject(HeightValue, iNbGrass, m_iGrassObjectOnMapIndex, F_RAND_GRASS_POSITION, true, null);

        ToolExt.Profile("Grass & Mushroom");
        
        // Cemetary
        IntVector2 vInitialCemetaryPos = GetFreePositionOnGround(I_CIMETARY_WIDTH, I_CIMETARY_HEIGHT + 1);
        // The body fills 4 by 7 cells starting one row above the found cell. The entrance is a
        // single cell at x+2 on the found row. Both clear rock under each placed object.
        AddSquare(
            vInitialCemetaryPos.x,
            vInitialCemetaryPos.y+1,
            I_CIMETARY_WIDTH,
            I_CIMETARY_HEIGHT,
            m_iCemetaryOnMapIndex,
            F_RAND_CEMETARY_POSITION,
            true);

        AddSquare(
            vInitialCemetaryPos.x+2,
            vInitialCemetaryPos.y,
            1,
            1,
            m_iCemetaryEntranceOnMapIndex,
            F_RAND_CEMETARY_POSITION,
            true);

        ToolExt.Profile("cemetary");

        // Road
        int iRandomHorizontalRoadY = UnityEngine.Random.Range(GridMap.m_sGridMap.m_iNBHeightSubdiv / 5, GridMap.m_sGridMap.m_iNBHeightSubdiv * 2 / 5); 
        // Random.Range excludes its max, so on a 90-row map the road row is 18 to 35. The road
        // starts at column 0 and runs the full width, and rock near it is cleared right after.
        AddLine(0, iRandomHorizontalRoadY, m_iRoadOnMapIndex, true);
        RemoveRockOnRoad();
        ToolExt.Profile("Road");

        // Add Gold And Metal
        AddMineralToRock(RockManager.RockType.ROCK_GOLD, Mathf.RoundToInt(90 * MapManager.m_sMapManager.m_fGoldMultiplier), 5);
        // Runs after road clearing, so minerals go only into remaining rock. Gold asks for 90
        // cells in 5-step walks and metal for 300 cells in 20-step walks, each scaled by its
        // multiplier.
        AddMineralToRock(RockManager.RockType.ROCK_METAL, Mathf.RoundToInt(300* MapManager.m_sMapManager.m_fMetalMultiplier), 20);
        ToolExt.Profile("Gold & Metal");

        // Build monster nest
        for(int i = 0; i < m_iSpider; ++i)
        {
            // Keeps each spawn at least a third of the map height, in rows, away from the road
            // row.
            AddFarFromRoadFreePos(iRandomHorizontalRoadY, GridMap.m_sGridMap.m_iNBHeightSubdiv/3, ObjectOnMapType.SPIDER_NEST);
        }
        // Build monster nest
        for(int i = 0; i < m_iMonsterTree; ++i)
        {
            AddFarFromRoadFreePos(iRandomHorizontalRoadY, GridMap.m_sGridMap.m_iNBHeightSubdiv/3, ObjectOnMapType.SPAWN_TREE_MONSTER);
        }
        // Add monster random on boder
        if(m_bMapCreatureBorder)
        {
            AddFarFromRoadFreePos(iRandomHorizontalRoadY, GridMap.m_sGridMap.m_iNBHeightSubdiv/3, ObjectOnMapType.SPAWN_BORDER);
        }

        ToolExt.Profile("Spider");

        AddMailbox();
        
        ToolExt.Profile("Mailbox");

        // The start cell is a road piece, skipping width/3 entries at each end of the road list.
        GridMap.m_sGridMap.m_oCharacterStartPosition = RandomRoadPosition(GridMap.m_sGridMap.m_iNbWidthSubdiv / 3);

        ToolExt.Profile("character");
        
        AddPlayerResources(GridMap.m_sGridMap.m_oCharacterStartPosition);
        // Camera moves to the start cell, then panning state is resynced from the new camera
        // position.
        MapBuilderInteraction.m_sMapEditorInteraction.m_oPlayerCamera.transform.position = GridMap.m_sGridMap.GetCenterCell(GridMap.m_sGridMap.m_oCharacterStartPosition);
        MapBuilderInteraction.m_sMapEditorInteraction.m_oPlayerCamera.GetComponent<CameraPanning>().RefreshPannFromCamera();

        m_oAutoTileMapHills.ReactivateTileMapRebuildAfterLoad();
        GridMap.m_sGridMap.m_bUpdateTopologieOnHillChanges = true;

        // Pathfinding is rebuilt once, after all rocks and objects are final.
        GridMap.m_sGridMap.UpdatePathfind();
        
        ToolExt.Profile("Rebuild stone");
    }

    /// <summary>
    /// Spawns one character per entry of m_oCharacterSpawnList, 30 units from the start cell centre
    /// in a random 2D direction, keeping the centre's z.
    /// </summary>
    private void AddCharacter(IntVector2 vStart)
    {
        Vector3 vStartPos = GridMap.m_sGridMap.GetCenterCell(vStart);
        float fSpawnRadius = 30.0f;

        foreach (CharacterType iType in m_oCharacterSpawnList)
        {
            Vector2 vDirection = ToolExt.GetApproxim2DRandomDirection();
            CharacterSpawn.m_sCharacterSpawn.SpawnCharacter(
                iType,
                new Vector3(vStartPos.x + vDirection.x * fSpawnRadius, vStartPos.y + vDirection.y * fSpawnRadius, vStartPos.z),
                true);
        }
    }
    
    private void AddPlayerResources(IntVector2 vStart)
    {
        // Zero-quantity entries are removed from the list first, then the rest is dropped on the
        // map at vStart.
        m_oCraftListStart.ClearOfZeroQuantity();
        Inventory.m_sInventory.Drop(m_oCraftListStart, vStart, F_MARGIN_POSITION);
    }
    
    /// <summary>
    /// Scatters iNbObject pooled objects in clusters. Each round picks a random cell, a cluster
    /// size below iMaxNbCircle capped by what is left, and a radius below iMaxCircle, then places
    /// objects at random points within that radius. Points off the grid are skipped and not
    /// counted, so new clusters keep being drawn until every object is placed.
    /// </summary>
    private void AddCircleObject(
        int iNbObject, 
        int iMinNbCircle, 
        int iMaxNbCircle, 
        int iMinCircle, 
        int iMaxCircle, 
        ObjectOnMapType iObjectOnMapIndex)
    {
        while(iNbObject > 0)
        {
            int iNbCircle = ToolExt.MinInt(UnityEngine.Random.Range(iMinNbCircle,iMaxNbCircle),iNbObject);
            float fCircleWidth = UnityEngine.Random.Range(iMinCircle,iMaxCircle);
            int iGridPosX = UnityEngine.Random.Range(0,GridMap.m_sGridMap.m_iNbWidthSubdiv);
            int iGridPosY = UnityEngine.Random.Range(0,GridMap.m_sGridMap.m_iNBHeightSubdiv);
            Vector3 vCenter = GridMap.m_sGridMap.GetCenterCell(new IntVector2(iGridPosX, iGridPosY));
            for(int i = 0; i < iNbCircle; ++i)
            {
                Vector3 vPos = vCenter + (Vector3)(ToolExt.GetApproxim2DRandomDirection()) * UnityEngine.Random.value * fCircleWidth;
                if(GridMap.m_sGridMap.IsValidCoordinate(vPos))
                {
                    ObjectOnMap oObjectOnMap = ObjectOnMapManager.m_sObjectOnMapManager.GetFreeGameObject((int)iObjectOnMapIndex).GetComponent<ObjectOnMap>();
                    oObjectOnMap.SetOnMap(vPos);
                    iNbObject--;
                }
            }
        }
    }
    
    /// <summary>
    /// Paints one rock blob around a random centre cell as iNbCircle filled discs. Each disc has a
    /// radius in [iMinCircle, iMaxCircle) and a centre shifted by -iMaxCircle to iMaxCircle-1 cells
    /// on each axis. Cells off the grid or already holding any object are left unchanged.
    /// </summary>
    private void AddRock(int iNbCircle, int iMinCircle, int iMaxCircle, RockManager.RockType eValue)
    {
        int iGridPosX = UnityEngine.Random.Range(0,GridMap.m_sGridMap.m_iNbWidthSubdiv);
        int iGridPosY = UnityEngine.Random.Range(0,GridMap.m_sGridMap.m_iNBHeightSubdiv);
        for(int i = 0; i < iNbCircle; ++i)
        {
            int iRadius = UnityEngine.Random.Range(iMinCircle, iMaxCircle);
            int iRadiusSqr = iRadius * iRadius;
            int iPosX = iGridPosX + UnityEngine.Random.Range(-iMaxCircle,iMaxCircle);
            int iPosY = iGridPosY + UnityEngine.Random.Range(-iMaxCircle,iMaxCircle);
            for(int x = -iRadius; x < iRadius + 1; ++x)
            {
                for(int y = -iRadius; y < iRadius + 1; ++y)
                {
                    if(GridMap.m_sGridMap.IsValidGridCoordinate(iPosX + x, iPosY + y))
                    {
                        // x*x+y*y <= r*r keeps the disc: radius 1 covers the centre and its 4
                        // neighbours, and radius 2 covers 13 cells.
                        if(Mathf.Abs(y*y+x*x) <= iRadiusSqr && GridMap.m_sGridMap.m_oObjectOnMapGrid[iPosX + x,iPosY + y].Count == 0)
                        {
                            RockManager.m_sRockManager.SetRockType(iPosX + x, iPosY + y, eValue);
                            RockManager.m_sRockManager.SetDefaultNbRock(iPosX + x, iPosY + y);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Turns plain rock into a mineral by random walks. Seeds are cells whose rock type has the 2
    /// bit set. Each walk takes iSpreadFromSeeds steps: it converts its cell if that cell is on the
    /// grid and its type is exactly 2, then moves -1, 0 or +1 on each axis. With no rock cells,
    /// nothing happens.
    /// </summary>
    private void AddMineralToRock(RockManager.RockType eRockType, int iNbMineralCell, int iSpreadFromSeeds)
    {
        List<IntVector2> vRockPositionList = new List<IntVector2>();
        for(int x = 0; x < GridMap.m_sGridMap.m_iNbWidthSubdiv; ++x)
        {
            for(int y = 0; y < GridMap.m_sGridMap.m_iNBHeightSubdiv; ++y)
            {
                if((GridMap.m_sGridMap.m_iRockType[x,y] & 2) !=0)
                {
                    vRockPositionList.Add(new IntVector2(x,y));
                }
            }
        }
        if(vRockPositionList.Count > 0)
        {
            // At most iNbMineralCell*10 walks are tried. The remaining count is only checked
            // between walks, so the last walk may convert a few cells beyond the request.
            for(int i = iNbMineralCell * I_RANDOM_NEST_SPIDE_SPREAD_SIZE; (iNbMineralCell>0)&&(i > 0); --i)
            {
                IntVector2 vPosition = vRockPositionList[UnityEngine.Random.Range(0, vRockPositionList.Count)];
                for(int j = iSpreadFromSeeds; j > 0; --j)
                {
                    if(GridMap.m_sGridMap.IsValidGridCoordinate(vPosition.x, vPosition.y) && GridMap.m_sGridMap.m_iRockType[vPosition.x, vPosition.y] == 2)
                    {
                        RockManager.m_sRockManager.SetRockType(vPosition.x, vPosition.y, eRockType);
                        iNbMineralCell--;
                    }
                    vPosition.x += UnityEngine.Random.Range(0,3) - 1;
                    vPosition.y += UnityEngine.Random.Range(0,3) - 1;
                }
            }
        }
    }
    
    private delegate void ModifyObjectOnMap(ObjectOnMap oObjectOnMap);

    /// <summary>
    /// Places up to iNbObjectOnMap objects on the cells with the lowest values. The
    /// (iNbObjectOnMap+1)-th smallest value is the cut-off, and only cells strictly below it get an
    /// object, so ties at the cut-off lower the count. iNbObjectOnMap must be smaller than the
    /// number of cells for the index to exist.
    /// </summary>
    private void HeightValueToObject(
        float[,] HeightValue, 
        int iNbObjectOnMap, 
        ObjectOnMapType iObjectOnMapIndex,
        float fRandomPositionRange,
        bool bAvoidRock,
        ModifyObjectOnMap oModifyObjectOnMap
        )
    {
        List<float> ListHeightValue = new List<float>();
        for(int x = 0; x < GridMap.m_sGridMap.m_iNbWidthSubdiv; ++x)
        {
            for(int y = 0; y < GridMap.m_sGridMap.m_iNBHeightSubdiv; ++y)
            {
                ListHeightValue.Add(HeightValue[x,y]);
            }
        }
        ListHeightValue.Sort();
        // Example: values 0.1, 0.2, 0.2, 0.5 with a count of 2 give a cut-off of 0.2, so only the
        // 0.1 cell is used.
        float fBestValue = ListHeightValue[iNbObjectOnMap];
        for(int x = 0; x < GridMap.m_sGridMap.m_iNbWidthSubdiv; ++x)
        {
            for(int y = 0; y < GridMap.m_sGridMap.m_iNBHeightSubdiv; ++y)
            {
                if(HeightValue[x,y] < fBestValue)
                {
                    ObjectOnMap oObjectOnMap = ObjectOnMapManager.m_sObjectOnMapManager.GetFreeGameObject((int)iObjectOnMapIndex).GetComponent<ObjectOnMap>();
                    // Jitter is uniform in [-range/2, range/2) on x and y, then the position is
                    // clamped to stay F_MARGIN_POSITION inside the grid.
                    Vector3 vPos = GridMap.m_sGridMap.GetCenterCell(new IntVector2(x,y)) +
                        new Vector3(
                            UnityEngine.Random.value * fRandomPositionRange - fRandomPositionRange*0.5f,
                            UnityEngine.Random.value * fRandomPositionRange - fRandomPositionRange*0.5f);
                    vPos.x = Mathf.Clamp(vPos.x, F_MARGIN_POSITION,GridMap.m_sGridMap.m_fGridWidth-F_MARGIN_POSITION);
                    vPos.y = Mathf.Clamp(vPos.y, F_MARGIN_POSITION,GridMap.m_sGridMap.m_fGridHeight-F_MARGIN_POSITION);

                    if(bAvoidRock)
                    {
                        IntVector2 vCurrentGridPos = GridMap.m_sGridMap.GetGridPositionFromWorldPos(vPos);
                        // Besides the cell under the object, points 0.3 cell widths to its left
                        // and right are tested, so objects hanging over a rock edge are dropped
                        // too.
                        float fRayon = GridMap.m_sGridMap.m_fCellWidth * 0.3f;
                        IntVector2 vLeftGridPosition = GridMap.m_sGridMap.GetGridPositionFromWorldPos(new Vector3(vPos.x - fRayon, vPos.y));
                        IntVector2 vRightGridPosition = GridMap.m_sGridMap.GetGridPositionFromWorldPos(new Vector3(vPos.x + fRayon, vPos.y));
                        if(GridMap.m_sGridMap.m_iRockType[vCurrentGridPos.x, vCurrentGridPos.y] > 0 ||
                           GridMap.m_sGridMap.m_iRockType[vLeftGridPosition.x, vLeftGridPosition.y] > 0 ||
                           GridMap.m_sGridMap.m_iRockType[vRightGridPosition.x, vRightGridPosition.y] > 0)
                        {
                            // The pooled object is already taken, so it is switched off here;
                            // continue skips only this cell and the scan goes on with the next y.
                            oObjectOnMap.gameObject.SetActive(false);
                            continue;
                        }
                    }

                    // The modifier runs before SetOnMap, so values such as tree species are set
                    // when the object is put on the map.
                    if(oModifyObjectOnMap != null)
                    {
                        oModifyObjectOnMap(oObjectOnMap);
                    }

                    oObjectOnMap.SetOnMap(vPos);
                }
            }
        }
    }

    /// <summary>
    /// Rock cells get float.MaxValue so they sort last and stay above the cut-off in
    /// HeightValueToObject while enough other cells exist.
    /// </summary>
    private void HeightValueRemoveRock(float[,] HeightValue)
    {
        for(int x = 0; x < GridMap.m_sGridMap.m_iNbWidthSubdiv; ++x)
        {
            for(int y = 0; y < GridMap.m_sGridMap.m_iNBHeightSubdiv; ++y)
            {
                if(GridMap.m_sGridMap.m_iRockType[x,y] != 0)
                {
                    HeightValue[x,y] = float.MaxValue;
                }
            }
        }
    }

    /// <summary>
    /// Clears rock around each road piece: the piece's columns plus one on each side, and in each
    /// column a random 1 to 3 rows beyond the piece above and below, giving a ragged edge. Example:
    /// a piece at row 20 with height 1 and a draw of 2 clears rows 22 down to 18.
    /// </summary>
    private void RemoveRockOnRoad()
    {
        List<ObjectOnMap> oObjectOnMap = ObjectOnMap.m_oObjectOnMapListByType[ObjectOnMapType.ROAD];
        foreach (ObjectOnMap oObject in oObjectOnMap)
        {
            ObjectOnMapBuild oRoad = oObject as ObjectOnMapBuild;
            for(int x = oRoad.m_oGridPosition.x - 1; x < oRoad.m_oGridPosition.x + oRoad.m_iGridWidth + 1; ++x)
            {
                int iNbCaseOutRoad = UnityEngine.Random.Range(1, 4);
                for(int y = oRoad.m_oGridPosition.y + iNbCaseOutRoad; y > oRoad.m_oGridPosition.y - oRoad.m_iGridHeight - iNbCaseOutRoad; --y)
                {
                    if(GridMap.m_sGridMap.IsValidGridCoordinate(x, y))
                    {
                        GridMap.m_sGridMap.SetRock(x, y, 0);
                    }
                }
            }
        }
    }
    
    /// <summary>
    /// Sets every cell to 1 so that the next AddPerlin, which multiplies, yields plain noise.
    /// </summary>
    private void ResetHightValue(float[,] HeightValue)
    {
        int iSizeX = HeightValue.GetLength(0);
        int iSizeY = HeightValue.GetLength(1);

        for(int x = 0; x < iSizeX; ++x)
        {
            for(int y = 0; y < iSizeY; ++y)
            {
                HeightValue[x,y] = 1.0f;
            }
        }
    }
    
    /// <summary>
    /// Fills an iWidth by iHeight block starting at the given cell and growing toward +x and +y,
    /// with one pooled object per cell, jittered and clamped as in HeightValueToObject. With
    /// bRemoveRocks, rock is cleared in the cell under each final position after the object is
    /// placed.
    /// </summary>
    public void AddSquare(
        int iGridPosX, 
        int iGridPosY, 
        int iWidth, 
        int iHeight, 
        ObjectOnMapType iObjectOnMapIndex, 
        float fRandomPositionRage,
        bool bRemoveRocks)
    {
        for(int i = 0; i < iWidth; ++i)
        {
            for(int j = 0; j < iHeight; ++j)
            {
                ObjectOnMap oObjectOnMap = ObjectOnMapManager.m_sObjectOnMapManager.GetFreeGameObject((int)iObjectOnMapIndex).GetComponent<ObjectOnMap>();
                
                Vector3 vPos = GridMap.m_sGridMap.GetCenterCell(new IntVector2(iGridPosX+i, iGridPosY+j)) +
                    new Vector3(
                        UnityEngine.Random.value * fRandomPositionRage - fRandomPositionRage*0.5f,
                        UnityEngine.Random.value * fRandomPositionRage - fRandomPositionRage*0.5f);
                vPos.x = Mathf.Clamp(vPos.x, F_MARGIN_POSITION,GridMap.m_sGridMap.m_fGridWidth-F_MARGIN_POSITION);
                vPos.y = Mathf.Clamp(vPos.y, F_MARGIN_POSITION,GridMap.m_sGridMap.m_fGridHeight-F_MARGIN_POSITION);
                oObjectOnMap.SetOnMap(vPos);
                if(bRemoveRocks)
                {
                    IntVector2 vGridPosition = GridMap.m_sGridMap.GetGridPositionFromWorldPos(vPos);
                    if(GridMap.m_sGridMap.m_iRockType[vGridPosition.x, vGridPosition.y] > 0)
                    {
                        GridMap.m_sGridMap.SetRock(vGridPosition.x, vGridPosition.y, 0);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Lays pooled build pieces from the start cell to the grid edge, advancing by each piece's own
    /// grid width, or height when vertical, so the piece count depends on piece size. A piece of
    /// zero size in the direction of travel would not advance the loop.
    /// </summary>
    public void AddLine(int iStartGridPosX, int iStartGridPosY, ObjectOnMapType iObjectMapIndex, bool bHorizontal)
    {
        int i = iStartGridPosX;
        int j = iStartGridPosY;
        while(i < m_oGridMap.m_iNbWidthSubdiv && j < m_oGridMap.m_iNBHeightSubdiv)
        {
            ObjectOnMapBuild oObjectOrMapBuild = ObjectOnMapManager.m_sObjectOnMapManager.GetFreeGameObject((int)iObjectMapIndex).GetComponent<ObjectOnMapBuild>();
            Vector3 vPos = GridMap.m_sGridMap.GetCenterCell(new IntVector2(i, j));
            oObjectOrMapBuild.SetOnMap(vPos);
            if(bHorizontal)
            {
                i += oObjectOrMapBuild.m_iGridWidth;
            }
            else
            {
                j += oObjectOrMapBuild.m_iGridHeight;
            }
        }
    }
    
    /// <summary>
    /// Picks a target row at least iFarFromRoadDistance rows from the road on both sides, wrapping
    /// past the top. With 90 rows, road at 20 and distance 30, Range(0, 30) gives 0 to 29, so rows
    /// 50 to 79. A 3 by 3 free spot is sought in a 30 by 30 frame around a random column on that
    /// row, then on the whole map, then as any 1 by 1 cell; IntVector2.Zero means none was found.
    /// </summary>
    private void AddFarFromRoadFreePos(int iRoadPositionY, int iFarFromRoadDistance, ObjectOnMapType eGameObjectType)
    {
        // find X Y position
        int iTryY = UnityEngine.Random.Range(0,m_oGridMap.m_iNBHeightSubdiv - 2 * iFarFromRoadDistance);
        iTryY = (iRoadPositionY + iFarFromRoadDistance + iTryY) % m_oGridMap.m_iNBHeightSubdiv;
        int iTryX = UnityEngine.Random.Range(0,m_oGridMap.m_iNbWidthSubdiv);
        const int I_FRAME_SIZE_MONSTER_NEST = 15;
        
        IntVector2 vTry = GetFreePositionOnGround(3, 3, iTryX - I_FRAME_SIZE_MONSTER_NEST, iTryY - I_FRAME_SIZE_MONSTER_NEST, I_FRAME_SIZE_MONSTER_NEST * 2, I_FRAME_SIZE_MONSTER_NEST * 2);
        if(vTry.Equals(IntVector2.Zero))
        {
            vTry = GetFreePositionOnGround(3, 3, 0, 0, m_oGridMap.m_iNbWidthSubdiv, m_oGridMap.m_iNBHeightSubdiv);
        }
        if(vTry.Equals(IntVector2.Zero))
        {
            vTry = GetFreePositionOnGround(1, 1);
        }

        GameObject oStructure  = ObjectOnMapManager.m_sObjectOnMapManager.GetFreeGameObject((int)eGameObjectType);
        oStructure.GetComponent<ObjectOnMap>().SetPosition(GridMap.m_sGridMap.GetCenterCell(new IntVector2(vTry.x, vTry.y)));
    }

    private IntVector2 GetFreePositionOnGround(int iGridSpacewidth, int iGridSpaceHeight)
    {
        return GetFreePositionOnGround(iGridSpacewidth, iGridSpaceHeight, 0, 0, GridMap.m_sGridMap.m_iNbWidthSubdiv, GridMap.m_sGridMap.m_iNBHeightSubdiv);
    }

    /// <summary>
    /// Visits every frame cell once, starting at a random cell and wrapping within the frame. It
    /// returns the first cell whose surrounding area is on the grid, rock-free and without a road
    /// object. The area spans -size/2 to size/2-1 per axis: 4 wide checks 4 columns, 3 wide checks
    /// 2, and size 1 checks none, so the first cell visited is returned. It logs a warning and
    /// returns IntVector2.Zero when nothing fits.
    /// </summary>
    private IntVector2 GetFreePositionOnGround(int iGridSpacewidth, int iGridSpaceHeight, int iX, int iY, int iWidth, int iHeight)
    {
        int iRandomX = UnityEngine.Random.Range(0,iWidth);
        int iRandomY = UnityEngine.Random.Range(0,iHeight);
        for(int x = 0; x < iWidth; ++x)
        {
            for(int y = 0; y < iHeight; ++y)
            {
                int iGridX = iX + ((x+iRandomX)%iWidth);
                int iGridY = iY + ((y+iRandomY)%iHeight);
                bool bValidSpace = true;
                int iLeftRightBorder = iGridSpacewidth/2;
                int iFrontBackBorder = iGridSpaceHeight/2;
                for(int i = -iLeftRightBorder; i < iLeftRightBorder && bValidSpace; ++i)
                {
                    for(int j = -iFrontBackBorder; j < iFrontBackBorder && bValidSpace; ++j)
                    {
                        int iCoordX = iGridX + i;
                        int iCoordY = iGridY + j;
                        if(!GridMap.m_sGridMap.IsValidGridCoordinate(iCoordX, iCoordY))
                        {
                            bValidSpace = false;
                        }
                        else if(GridMap.m_sGridMap.m_iRockType[iCoordX, iCoordY] > 0)
                        {
                            bValidSpace = false;
                        }
                        else if(GridMap.m_sGridMap.GetObjectOnMap<ObjectOnMapRoad>(new IntVector2(iCoordX, iCoordY)) != null)
                        {
                            bValidSpace = false;
                        }
                    }
                }
                if(bValidSpace)
                {
                    return new IntVector2(iGridX, iGridY);
                }
            }
        }

        Debug.LogWarning("didn't found free space during random generation");
        return IntVector2.Zero;
    }


    /// <summary>
    /// Places a letter box only when the type table has no LETTER_BOX key at all. It goes on a
    /// random road piece's cell moved one row up, and its build is marked finished at once.
    /// </summary>
    [Inspect]
    private void AddMailbox()
    {
        if(!ObjectOnMap.m_oObjectOnMapListByType.ContainsKey(ObjectOnMapType.LETTER_BOX))
        {
            GameObject oMailBox  = ObjectOnMapManager.m_sObjectOnMapManager.GetFreeGameObject((int)ObjectOnMapType.LETTER_BOX);
            IntVector2 vMailBoxPosition = RandomRoadPosition(0);
            vMailBoxPosition.y++;
            oMailBox.GetComponent<ObjectOnMap>().SetOnMap(GridMap.m_sGridMap.GetCenterCell(vMailBoxPosition));
            oMailBox.GetComponent<ObjectOnMapBuild>().ForceBuildFinished();
        }
    }

    /// <summary>
    /// Returns the grid position of a random road piece, skipping iMargin entries at each end of
    /// the ROAD list. Capping the margin at half the count keeps the range from inverting: 90
    /// pieces with a margin of 30 pick from indices 30 to 59.
    /// </summary>
    private IntVector2 RandomRoadPosition(int iAroundCenterMarginGridCell)
    {
        List<ObjectOnMap> oRoadList = ObjectOnMap.m_oObjectOnMapListByType[ObjectOnMapType.ROAD];
        int iMargin = ToolExt.MinInt(oRoadList.Count/2, iAroundCenterMarginGridCell);
        ObjectOnMapRoad oRoad = oRoadList[UnityEngine.Random.Range(iMargin, oRoadList.Count - iMargin)] as ObjectOnMapRoad;
        return oRoad.m_oGridPosition;
    }
}
