/*
 * Keeps the per-cell state of a rectangular tile map in parallel two-dimensional arrays indexed
 * [x, y], covering walls, floors, doors, furniture, blood, evil, rock, heat, light, fog, zones,
 * placed objects, character lists and per-cell callbacks. SetGridSize, run from Awake, allocates
 * every array to the current width and height and initializes the tilemap renderers, and the other
 * methods assume it has run. Most setters write the array and then pass the change on to a
 * tilemap, the pathfinding manager or another manager. The static m_sGridMap points at the live
 * instance. AddData and GetData save the arrays sparsely to JSON and load them back through the
 * same setters, so a load has the same side effects as play.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

/// <summary>
/// Class containing information about the Grid.
/// </summary>
public class GridMap : MonoBehaviour
{
    /// <summary>
    /// Width of a cell.
    /// </summary>
    public float m_fCellWidth;
    /// <summary>
    /// Height of a cell.
    /// </summary>
    public float m_fCellHeight;

    /// <summary>
    /// Number width subdivision of the grid.
    /// </summary>
    public int m_iNbWidthSubdiv = 100;
    /// <summary>
    /// Height subdivision of the grid.
    /// </summary>
    public int m_iNBHeightSubdiv = 100;

    /// <summary>
    /// Recomputed as cell size times cell count by SetGridSize and OnDrawGizmos. For example, a
    /// cell width of 12 and 100 subdivisions give 1200.
    /// </summary>
    [HideInInspector]
    public float m_fGridWidth = 1200;
    [HideInInspector]
    public float m_fGridHeight = 1200;

    /// <summary>
    /// The four boundary colliders are placed by SetGridSize just outside the grid rectangle, each
    /// F_VALL_SIZE thick.
    /// </summary>
    public BoxCollider m_oTopCollider;
    public BoxCollider m_oBottomCollider;
    public BoxCollider m_oLeftCollider;
    public BoxCollider m_oRightCollider;
    /// <summary>
    /// Thickness and depth given to each boundary collider.
    /// </summary>
    const float F_VALL_SIZE = 5f;

    /// <summary>
    /// Written by AddData and read back by GetData together with the saved grids.
    /// </summary>
    public string m_sMapUniqueID;

    //WALL//
    public AutoTilemapConnect m_oTileMapWall;
    /// <summary>
    /// A cell counts as open for walking when its wall value casts to -1 or lower (IsWalkable,
    /// IsFreePositionToWalkTo). Any value above -1 blocks the cell.
    /// </summary>
    [HideInInspector]
    public WallType[,] m_oWallTypeGrid;
    /// <summary>
    /// When true, MakeSolidWall asks the pathfinder to update around the changed cell. SetGridSize
    /// resets it to true, and RemoveSolidWall does not read it.
    /// </summary>
    public bool m_bUpdateTopologieOnWallChanges;
    public AutoTilemapConnect m_oTileMapWire;
    public AutoTilemapConnect m_oTileMapWireHighlight;
    public bool[,] m_oPreviewConnect;

    //FLOOR//
    public AutoTilemapFloor m_oTileMapFloor;
    /// <summary>
    /// UpdateGroundPathFindTag treats a floor value that casts above -1 as a floor being present.
    /// </summary>
    [HideInInspector]
    public FloorType[,] m_oFloorTypeGrid;

    //DOOR//
    [HideInInspector]
    public DoorType[,] m_oDoorTypeGrid;

    //GROUND//
    public AutoTillemapGround m_oTileMapGround;

    //FOG_OF_WAR//
    public AutoTileMapFogOfWar m_oTileMapFogOfWar;
    /// <summary>
    /// When fog of war is on, SetGridSize sets every cell to -1. AddWatcherFogOfWar turns -1 into 1
    /// and otherwise adds one, and RemoveWatcherFogOfWar subtracts one, so values above -1 act as a
    /// watcher count. Every change is passed to the fog tilemap cast to FogOfWarCellState.
    /// </summary>
    [HideInInspector]
    public int[,] m_iFogOfWar;

    //BLOOD//
    [HideInInspector]
    public float[,] m_oBloodQuantity;
    /// <summary>
    /// Renders the blood grid. SetBlood writes to layer 0 of it.
    /// </summary>
    public AutoTileMapBlood m_oAutoTileMapBlood;
    /// <summary>
    /// Upper bound SetBlood applies to each cell. A request of 25 is stored and drawn as 20.
    /// </summary>
    public const float F_MAX_BLOOD_ON_FLOOR = 20;

    [HideInInspector]
    public float[,] m_oSpiriteEnergy;

    //EVIL//
    [HideInInspector]
    public float[,] m_oEvilness;
    /// <summary>
    /// Receives every value written through SetEvilness.
    /// </summary>
    public AutoTileMapColor m_oAutoTileMapColorEvil;

    //PRESTIGE//
    public AutoTileMapColor m_oAutoTileMapColorPrestige;

    //HIlLS//
    [HideInInspector]
    public int[,] m_iRockType;
    /// <summary>
    /// m_iRockType holds the rock kind per cell, with 0 meaning no rock, and m_iNbRockToDig holds
    /// the count left to dig. SetNbRock reaching 0 clears the rock, and SetRock with 0 zeroes the
    /// count.
    /// </summary>
    [HideInInspector]
    public int[,] m_iNbRockToDig;
    /// <summary>
    /// Redrawn cell by cell by SetRock whenever a rock type changes.
    /// </summary>
    public AutoTileMapHills m_oAutoTilemapHills;
    /// <summary>
    /// When true, SetRock asks the pathfinder to update around the changed cell. SetGridSize resets
    /// it to true.
    /// </summary>
    public bool m_bUpdateTopologieOnHillChanges;

    //HEAT//
    [HideInInspector]
    public float[,] m_fHeat;
    /// <summary>
    /// Plain storage read and written through GetLight and SetLight with no side effects. Heat,
    /// above, is kept within -1 to 5 by SetHeat.
    /// </summary>
    [HideInInspector]
    public float[,] m_fLight;

    //OBJECT_ON_GROUND//
    [HideInInspector]
    public ObjectOnFloorOrGroundType[,] m_oObjectOnFloorOrGroundGrid;

    /// <summary>
    /// Written only through SetWorkingPos in this class. Starts all false on each resize.
    /// </summary>
    [HideInInspector]
    public bool[,] m_oWorkingPosGrid;

    //OBJECT_ON_MAP//
    [HideInInspector]
    public HashSet<ObjectOnMapGrid>[,] m_oObjectOnMapGrid;
    /// <summary>
    /// m_oObjectOnMapGrid records a grid object in every cell of its width by height footprint.
    /// m_oObjectOnMap records an object only in the single cell at its m_oGridPosition. Both hold
    /// one non-null set per cell after SetGridSize.
    /// </summary>
    [HideInInspector]
    public HashSet<ObjectOnMap>[,] m_oObjectOnMap;
    public const int I_OBJECT_QUADTREE_SUB_DIV = 4; //Quadtree sub division must be equal or greater of biggest object grid size
    /// <summary>
    /// One bucket per 4 by 4 block of cells, each mapping an object type to the moving objects in
    /// that block. With 100 by 100 cells this gives 25 by 25 buckets, and the cell (9, 14) falls in
    /// bucket (2, 3).
    /// </summary>
    [HideInInspector]
    public Dictionary<ObjectOnMapType,HashSet<ObjectOnMapMoving>>[,] m_oObjectOnMapMovingQuadtre;

    /// <summary>
    /// Starts at the NO_FLOOR speed and is recomputed per cell by UpdateGroundSpeed from floor,
    /// roads and webs.
    /// </summary>
    [HideInInspector]
    public float[,] m_oGroundSpeed;

    /// <summary>
    /// Every entry starts null on resize. A null entry means nobody listens to that cell; other
    /// code assigns or combines delegates per cell.
    /// </summary>
    [HideInInspector]
    public GridCallBack[,] m_oCaracterGridCallbackEnter;
    [HideInInspector]
    public GridCallBack[,] m_oCaracterGridCallbackLeave;

    /// <summary>
    /// Invoked per covered cell by AddObjectOnMapGrid and RemoveObjectOnMapGrid, after the cell's
    /// set has been changed.
    /// </summary>
    [HideInInspector]
    public GridObjectCallBack[,] m_oObjectOnMapGridCallbackAddOnMap;
    [HideInInspector]
    public GridObjectCallBack[,] m_oObjectOnMapGridCallbackRemoveFromMap;
    /// <summary>
    /// Invoked per covered cell by BuildObjectOnMap. No set is changed there.
    /// </summary>
    [HideInInspector]
    public BuildObjectCallBack[,] m_oObjectOnMapGridCallbackBuildOnMap;
    /// <summary>
    /// ObjectOnMapMove invokes the leave callback of the old cell before the enter callback of the
    /// new one.
    /// </summary>
    [HideInInspector]
    public GridObjectOnMapCallBack[,] m_oObjectOnMapMovingCallbackEnter;
    [HideInInspector]
    public GridObjectOnMapCallBack[,] m_oObjectOnMapMovingCallbackLeave;

    //GRID_OCTREE//
    public const int I_OCTREE_SUB_DIV = 4;
    [HideInInspector]
    public List<Character>[,] m_oGridCharacterList;  // Keep list of new characters and old characters in grid
    /// <summary>
    /// Sized subdiv / 4 + 1 so that index x / 4 stays in range for every valid cell. With 102 cells
    /// there are 26 buckets and cell 101 maps to bucket 25.
    /// </summary>
    [HideInInspector]
    public List<Character>[,] m_oGridOctreeCharacterList;  // For faster process NcsOverlap

    /// <summary>
    /// Set in Awake and cleared in OnDestroy. Several methods here reach the instance through it
    /// rather than through this.
    /// </summary>
    public static GridMap m_sGridMap;


    public List<Vector3> m_oRoadEnterPosition = new List<Vector3>();
    /// <summary>
    /// Serialized by AddData and restored by GetData through the static instance.
    /// </summary>
    public IntVector2 m_oCharacterStartPosition;

    //ZONE//
    public enum ZoneType
    {
        BLOOD_ZONE,
        FIRE_ZONE
    }

    /// <summary>
    /// SetGridSize gives each cell its own MapZones instance, so SetZone changes the flags in place
    /// rather than replacing the object.
    /// </summary>
    [HideInInspector]
    public MapZones[,] m_oMapZonesGrid;

    /// <summary>
    /// AddArray saves only cells whose zones are not Equal to a fresh MapZones, whose flags are
    /// both false. The loaded objects are applied through SetZone, so the flags trigger their side
    /// effects.
    /// </summary>
    [System.Serializable]
    public class MapZones : System.IEquatable<MapZones>
    {
        public bool m_bZoneFire;
        public bool m_bZoneBlood;

        /// <summary>
        /// Two zones are equal when both flags match. The argument is dereferenced directly, so it
        /// must not be null.
        /// </summary>
        public bool Equals(MapZones oMapZones)
        {
            return
                m_bZoneFire == oMapZones.m_bZoneFire &&
                m_bZoneBlood == oMapZones.m_bZoneBlood;
        }
    }

    /// <summary>
    /// SetZone paints 1 on these layers for an active zone and 0 for an inactive one.
    /// </summary>
    public AutoTileMapColor m_oAutoTileMapZoneFire;
    public AutoTileMapColor m_oAutoTileMapZoneBlood;

    #region Callback
    /// <summary>
    /// The callback used to update specific CPU grid.
    /// </summary>
    public delegate void GridCallBack(Character oCharacter, int iX, int iy);
    /// <summary>
    /// The callback used to update specific CPU grid.
    /// </summary>
    public delegate void GridObjectCallBack(ObjectOnMapGrid oObjectOnMapGrid, int iX, int iy);
    public delegate void GridObjectOnMapCallBack(ObjectOnMapMoving oObjectOnMapMove, int iX, int iy);
    public delegate void BuildObjectCallBack(ObjectOnMapBuild oObjectOnMapBuild, int iX, int iy);

    /// <summary>
    /// Predicate shape that GetNearestFreeBlock takes. The finders here always pass true for
    /// bNoDoor, which makes door cells count as not free.
    /// </summary>
    public delegate bool IsPosFree(int iX, int iY, bool bNoDoor);
    #endregion

    #region Unity_function

    /// <summary>
    /// Awake this instance.
    /// </summary>
    void Awake()
    {
        // Registers this instance as the shared one, then builds the grid from the sizes set in
        // the inspector.
        m_sGridMap = this;

        SetGridSize(m_iNbWidthSubdiv, m_iNBHeightSubdiv);
    }

    /// <summary>
    /// Each call clears objects, replaces every grid array with a new one and reinitializes every
    /// tilemap. All state of the previous size is discarded.
    /// </summary>
    public void SetGridSize(int iNbWidthSubdiv, int iNBHeightSubdiv)
    {
        // Placed objects are cleared before the arrays that index them are replaced.
        CleanObjectOnMap();

        m_iNbWidthSubdiv = iNbWidthSubdiv;
        m_iNBHeightSubdiv = iNBHeightSubdiv;

        // Width and height in world units. For example, a cell size of 12 and 100 cells give 1200
        // on that axis.
        m_fGridWidth = m_fCellWidth * m_iNbWidthSubdiv;
        m_fGridHeight = m_fCellHeight * m_iNBHeightSubdiv;

        // With a grid 1200 wide, the top collider is centered at (600, -2.5, 0) and sized (1200,
        // 5, 5), covering y from -5 to 0. The bottom collider likewise covers y from height to
        // height plus 5, and the side colliders extend past x 0 and x width.
        m_oTopCollider.center = new Vector3(m_fGridWidth / 2, -F_VALL_SIZE / 2, 0);
        m_oTopCollider.size = new Vector3(m_fGridWidth, F_VALL_SIZE, F_VALL_SIZE);

        m_oBottomCollider.center = new Vector3(m_fGridWidth / 2, m_fGridHeight + F_VALL_SIZE / 2, 0);
        m_oBottomCollider.size = new Vector3(m_fGridWidth, F_VALL_SIZE, F_VALL_SIZE);

        m_oLeftCollider.center = new Vector3(-F_VALL_SIZE / 2, m_fGridHeight / 2, 0);
        m_oLeftCollider.size = new Vector3(F_VALL_SIZE, m_fGridHeight, F_VALL_SIZE);

        m_oRightCollider.center = new Vector3(m_fGridWidth + F_VALL_SIZE / 2, m_fGridHeight / 2, 0);
        m_oRightCollider.size = new Vector3(F_VALL_SIZE, m_fGridHeight, F_VALL_SIZE);

        // Topology updates on wall and hill changes are turned back on with every resize.
        m_bUpdateTopologieOnHillChanges = true;
        m_bUpdateTopologieOnWallChanges = true;


        //INIT GRID - GRAPHIC PART//

        //WALL//
        m_oWallTypeGrid = new WallType[m_iNbWidthSubdiv, m_iNBHeightSubdiv];
        for(int x = 0; x < iNbWidthSubdiv; ++x)
        {
            for (int y = 0; y < iNBHeightSubdiv; ++y)
            {
                m_oWallTypeGrid[x, y] = WallType.NO_WALL;
            }
        }
        m_oPreviewConnect = new bool[m_iNbWidthSubdiv, m_iNBHeightSubdiv];
        for (int x = 0; x < iNbWidthSubdiv; ++x)
        {
            for (int y = 0; y < iNBHeightSubdiv; ++y)
            {
                m_oPreviewConnect[x, y] = false;
            }
        }

        //FLOOR//
        m_oFloorTypeGrid = new FloorType[m_iNbWidthSubdiv, m_iNBHeightSubdiv];
        for(int x = 0; x < iNbWidthSubdiv; ++x)
        {
            for (int y = 0; y < iNBHeightSubdiv; ++y)
            {
                m_oFloorTypeGrid[x, y] = FloorType.NO_FLOOR;
            }
        }

        //DOOR
        m_oDoorTypeGrid = new DoorType[m_iNbWidthSubdiv, m_iNBHeightSubdiv];
        for (int x = 0; x < iNbWidthSubdiv; ++x)
        {
            for (int y = 0; y < iNBHeightSubdiv; ++y)
            {
                m_oDoorTypeGrid[x, y] = DoorType.NO_DOOR;
            }
        }

        //OBJECT_OBJECT_ON_FLOOR_OR_GROUND
        m_oObjectOnFloorOrGroundGrid = new ObjectOnFloorOrGroundType[m_iNbWidthSubdiv, m_iNBHeightSubdiv];
        for(int x = 0; x < iNbWidthSubdiv; ++x)
        {
            for (int y = 0; y < iNBHeightSubdiv; ++y)
            {
                m_oObjectOnFloorOrGroundGrid[x, y] = ObjectOnFloorOrGroundType.NO_OBJECT_ON_FLOOR_OR_GROUND;
            }
        }
        m_oWorkingPosGrid = new bool[m_iNbWidthSubdiv, m_iNBHeightSubdiv];
        for (int x = 0; x < iNbWidthSubdiv; ++x)
        {
            for (int y = 0; y < iNBHeightSubdiv; ++y)
            {
                m_oWorkingPosGrid[x, y] = false;
            }
        }

        //BLOOD//
        m_oBloodQuantity = new float[m_iNbWidthSubdiv, m_iNBHeightSubdiv];

        //SPIRITE_ENERGY//
        m_oSpiriteEnergy = new float[m_iNbWidthSubdiv, m_iNBHeightSubdiv];
        for (int x = 0; x < iNbWidthSubdiv; ++x)
        {
            for (int y = 0; y < iNBHeightSubdiv; ++y)
            {
                m_oSpiriteEnergy[x, y] = 0;
            }
        }

        //EVIL//
        m_oEvilness = new float[m_iNbWidthSubdiv, m_iNBHeightSubdiv];
        for (int x = 0; x < iNbWidthSubdiv; ++x)
        {
            for (int y = 0; y < iNBHeightSubdiv; ++y)
            {
                m_oEvilness[x, y] = 0;
            }
        }

        //INIT GRID - LOGIC PART//

        //OBJECT_ON_MAP//
        m_oObjectOnMapGrid = new HashSet<ObjectOnMapGrid>[m_iNbWidthSubdiv, m_iNBHeightSubdiv];
        // Every cell gets its own empty set, so lookups and Add or Remove never meet a null set
        // inside the grid.
        for (int x = 0; x < iNbWidthSubdiv; ++x)
        {
            for (int y = 0; y < iNBHeightSubdiv; ++y)
            {
                m_oObjectOnMapGrid[x, y] = new HashSet<ObjectOnMapGrid>();
            }
        }

        m_oObjectOnMap = new HashSet<ObjectOnMap>[m_iNbWidthSubdiv, m_iNBHeightSubdiv];
        for (int x = 0; x < iNbWidthSubdiv; ++x)
        {
            for (int y = 0; y < iNBHeightSubdiv; ++y)
            {
                m_oObjectOnMap[x, y] = new HashSet<ObjectOnMap>();
            }
        }
        // Integer division sizes the quadtree, so 100 cells give 25 buckets on that axis.
        m_oObjectOnMapMovingQuadtre = new Dictionary<ObjectOnMapType, HashSet<ObjectOnMapMoving>>[m_iNbWidthSubdiv / I_OBJECT_QUADTREE_SUB_DIV, m_iNBHeightSubdiv / I_OBJECT_QUADTREE_SUB_DIV];
        for (int x = 0; x < m_oObjectOnMapMovingQuadtre.GetLength(0); ++x)
        {
            for (int y = 0; y < m_oObjectOnMapMovingQuadtre.GetLength(1); ++y)
            {
                m_oObjectOnMapMovingQuadtre[x, y] = new Dictionary<ObjectOnMapType, HashSet<ObjectOnMapMoving>>();
            }
        }

        //GRID_OCTREE//
        m_oGridCharacterList = new List<Character>[m_iNbWidthSubdiv, m_iNBHeightSubdiv];
        for (int x = 0; x < iNbWidthSubdiv; ++x)
        {
            for (int y = 0; y < iNBHeightSubdiv; ++y)
            {
                m_oGridCharacterList[x, y] = new List<Character>();
            }
        }

        // The extra bucket keeps x / I_OCTREE_SUB_DIV in range for the last cells when the size is
        // not a multiple of 4.
        m_oGridOctreeCharacterList = new List<Character>[m_iNbWidthSubdiv / I_OCTREE_SUB_DIV + 1, m_iNBHeightSubdiv / I_OCTREE_SUB_DIV + 1];
        for (int x = 0; x < m_oGridOctreeCharacterList.GetLength(0); ++x)
        {
            for (int y = 0; y < m_oGridOctreeCharacterList.GetLength(1); ++y)
            {
                m_oGridOctreeCharacterList[x, y] = new List<Character>();
            }
        }

        //CALLBACK//
        m_oCaracterGridCallbackEnter = new GridCallBack[m_iNbWidthSubdiv, m_iNBHeightSubdiv];

        // Callback arrays are left with null entries until listeners are assigned.
        m_oCaracterGridCallbackLeave = new GridCallBack[m_iNbWidthSubdiv, m_iNBHeightSubdiv];

        m_oObjectOnMapGridCallbackAddOnMap = new GridObjectCallBack[m_iNbWidthSubdiv, m_iNBHeightSubdiv];

        m_oObjectOnMapGridCallbackRemoveFromMap = new GridObjectCallBack[m_iNbWidthSubdiv, m_iNBHeightSubdiv];

        m_oObjectOnMapGridCallbackBuildOnMap = new BuildObjectCallBack[m_iNbWidthSubdiv, m_iNBHeightSubdiv];

        m_oObjectOnMapMovingCallbackEnter = new GridObjectOnMapCallBack[m_iNbWidthSubdiv, m_iNBHeightSubdiv];

        m_oObjectOnMapMovingCallbackLeave = new GridObjectOnMapCallBack[m_iNbWidthSubdiv, m_iNBHeightSubdiv];

        //GROUND//
        m_oGroundSpeed = new float[m_iNbWidthSubdiv, m_iNBHeightSubdiv];
        for (int x = 0; x < iNbWidthSubdiv; ++x)
        {
            for (int y = 0; y < iNBHeightSubdiv; ++y)
            {
                // Every cell starts at the speed of a cell without floor, as UpdateGroundSpeed
                // would compute before roads or webs exist.
                m_oGroundSpeed[x, y] = ObjectOnMapFloor.GetFloorSpeed(FloorType.NO_FLOOR);
            }
        }

        //ROCK//
        m_iRockType = new int[m_iNbWidthSubdiv, m_iNBHeightSubdiv];
        // Rock type 0 and dig count 0 mean no rock. This is also the value AddArray skips when
        // saving both grids.
        m_iNbRockToDig = new int[m_iNbWidthSubdiv, m_iNBHeightSubdiv];
        for (int x = 0; x < iNbWidthSubdiv; ++x)
        {
            for (int y = 0; y < iNBHeightSubdiv; ++y)
            {
                m_iRockType[x, y] = 0;
                m_iNbRockToDig[x, y] = 0;
            }
        }

        //HEAT
        m_fHeat = new float[m_iNbWidthSubdiv, m_iNBHeightSubdiv];
        for (int x = 0; x < iNbWidthSubdiv; ++x)
        {
            for (int y = 0; y < iNBHeightSubdiv; ++y)
            {
                m_fHeat[x, y] = 0;
            }
        }

        m_fLight = new float[m_iNbWidthSubdiv, m_iNBHeightSubdiv];
        for (int x = 0; x < iNbWidthSubdiv; ++x)
        {
            for (int y = 0; y < iNBHeightSubdiv; ++y)
            {
                m_fLight[x, y] = 0;
            }
        }

        //ZONE//
        m_oMapZonesGrid = new MapZones[m_iNbWidthSubdiv, m_iNBHeightSubdiv];
        for (int x = 0; x < iNbWidthSubdiv; ++x)
        {
            for (int y = 0; y < iNBHeightSubdiv; ++y)
            {
                m_oMapZonesGrid[x, y] = new MapZones();
            }
        }

        // Without a MapManager the fog grid keeps the 0 that a new int array holds. With one,
        // every cell becomes -1 when fog of war is on and 1 when it is off.
        m_iFogOfWar = new int[m_iNbWidthSubdiv, m_iNBHeightSubdiv];
        if (MapManager.m_sMapManager != null)
        {
            if (MapManager.m_sMapManager.m_bFogOfWar)
            {
                for (int x = 0; x < iNbWidthSubdiv; ++x)
                {
                    for (int y = 0; y < iNBHeightSubdiv; ++y)
                    {
                        m_iFogOfWar[x, y] = -1;
                    }
                }
            }
            else
            {
                for (int x = 0; x < iNbWidthSubdiv; ++x)
                {
                    for (int y = 0; y < iNBHeightSubdiv; ++y)
                    {
                        m_iFogOfWar[x, y] = 1;
                    }
                }
            }
        }

        //TILE_MAP//
        m_oTileMapWall.Init(m_iNbWidthSubdiv, m_iNBHeightSubdiv);
        m_oTileMapWire.Init(m_iNbWidthSubdiv, m_iNBHeightSubdiv);
        m_oTileMapWireHighlight.Init(m_iNbWidthSubdiv, m_iNBHeightSubdiv);
        m_oTileMapFloor.Init(m_iNbWidthSubdiv, m_iNBHeightSubdiv);
        m_oTileMapGround.Init(m_iNbWidthSubdiv, m_iNBHeightSubdiv);
        m_oAutoTileMapBlood.Init(m_iNbWidthSubdiv, m_iNBHeightSubdiv);
        // The fog tilemap is initialized only when fog of war is on and is deactivated otherwise.
        // With no MapManager neither call is made.
        if (MapManager.m_sMapManager != null)
        {
            if (MapManager.m_sMapManager.m_bFogOfWar)
            {
                m_oTileMapFogOfWar.Init(m_iNbWidthSubdiv, m_iNBHeightSubdiv, m_fCellWidth, m_fCellHeight);
            }
            else
            {
                m_oTileMapFogOfWar.Deactivate();
            }
        }
        m_oAutoTileMapColorEvil.Init(m_iNbWidthSubdiv, m_iNBHeightSubdiv, m_fCellWidth, m_fCellHeight);
        m_oAutoTileMapColorPrestige.Init(m_iNbWidthSubdiv, m_iNBHeightSubdiv, m_fCellWidth, m_fCellHeight);
        m_oAutoTilemapHills.Init(m_iNbWidthSubdiv, m_iNBHeightSubdiv);
        m_oAutoTileMapZoneFire.Init(m_iNbWidthSubdiv, m_iNBHeightSubdiv, m_fCellWidth, m_fCellHeight);
        m_oAutoTileMapZoneBlood.Init(m_iNbWidthSubdiv, m_iNBHeightSubdiv, m_fCellWidth, m_fCellHeight);
    }

    #endregion

    #region Grid_Access
    //GRAPHIC PART//

    public bool IsWalkable(int iX, int iY)
    {
        // Open when the wall value casts to -1 or lower and there is no rock. There is no bounds
        // check, so coordinates must already be on the grid, and doors and furniture are not
        // considered.
        return (int)m_oWallTypeGrid[iX, iY] <= -1 && m_iRockType[iX, iY] == 0;
    }

    /// <summary>
    /// Determines whether this instance is a closed door the specified iX iY.
    /// </summary>
    /// <returns><c>true</c> if this instance is a closed door the specified iX iY; otherwise, <c>false</c>.</returns>
    /// <param name="iX">I x.</param>
    /// <param name="iY">I y.</param>
    public bool IsClosedDoor(int iX, int iY)
    {
        // A door value above 0 marks a door cell. The answer then comes from the door object in
        // the cell's grid set, and a door cell with no such object counts as not closed.
        if (m_oDoorTypeGrid[iX, iY] > 0)
        {
            ObjectOnMapDoor oDoor = GetObjectOnMapGrid<ObjectOnMapDoor>(new IntVector2(iX, iY));
            if (oDoor != null)
            {
                return !oDoor.IsDoorOpened();
            }
            return false;
        }
        return false;
    }

    /// <summary>
    /// Makes the solid wall.
    /// </summary>
    /// <param name="iX">I x.</param>
    /// <param name="iY">I y.</param>
    /// <param name="eWallType">E wall type.</param>
    public void MakeSolidWall(int iX, int iY, WallType eWallType)
    {
        // The grid is written first, then the pathfinder is asked to update around the cell center
        // with range 1. Preview walls and a cleared flag skip the update.
        m_oWallTypeGrid[iX, iY] = eWallType;

        if (eWallType != WallType.PREVIEW && m_bUpdateTopologieOnWallChanges)
            PathFindManager.m_sPathFind.UpdateFromTopologie(GetCenterCell(new IntVector2(iX, iY)), 1);
    }

    /// <summary>
    /// Removes the solid wall.
    /// </summary>
    /// <param name="iX">I x.</param>
    /// <param name="iY">I y.</param>
    public void RemoveSolidWall(int iX, int iY)
    {
        // A preview wall never triggered a pathfinding update in MakeSolidWall, so clearing one
        // skips the update. A real wall always asks for one when a path finder exists.
        if (m_oWallTypeGrid[iX, iY] != WallType.PREVIEW)
        {
            m_oWallTypeGrid[iX, iY] = WallType.NO_WALL;
            if (PathFindManager.m_sPathFind != null)
                PathFindManager.m_sPathFind.UpdateFromTopologie(GetCenterCell(new IntVector2(iX, iY)), 1);
        }
        else
        {
            m_oWallTypeGrid[iX, iY] = WallType.NO_WALL;
        }

    }

    /// <summary>
    /// These floor and door setters only store the value. Floor speed and floor tags are recomputed
    /// separately by UpdateGroundSpeed and UpdateGroundPathFindTag.
    /// </summary>
    public void MakeSolideFloor(int iX, int iY, FloorType eFloorType)
    {
        m_oFloorTypeGrid[iX, iY] = eFloorType;
    }

    public void RemoveSolidFloor(int iX, int iY)
    {
        m_oFloorTypeGrid[iX, iY] = FloorType.NO_FLOOR;
    }

    public void MakeSolideDoor(int iX, int iY, DoorType eDoorType)
    {
        m_oDoorTypeGrid[iX, iY] = eDoorType;
    }

    public void RemoveSolidDoor(int iX, int iY)
    {
        m_oDoorTypeGrid[iX, iY] = DoorType.NO_DOOR;
    }

    /// <summary>
    /// Refreshs the object on floor.
    /// </summary>
    /// <param name="oOnFloorOrGround">O on floor or ground.</param>
    public void RefreshObjectOnFloor(ObjectOnMapBuildOnFloorOrGround oOnFloorOrGround)
    {
        // The footprint runs right from the anchor and downward in y. An object at (10, 20) that
        // is 2 wide and 3 high covers x 10 to 11 and y 20, 19 and 18, matching the top-left anchor
        // used by GetWorldPosUperLeftFromGridPosition.
        for (int x = oOnFloorOrGround.m_oGridPosition.x; x < oOnFloorOrGround.m_oGridPosition.x + oOnFloorOrGround.m_iGridWidth; ++x)
        {
            for (int y = oOnFloorOrGround.m_oGridPosition.y; y > oOnFloorOrGround.m_oGridPosition.y - oOnFloorOrGround.m_iGridHeight; --y)
            {
                List<ObjectOnMapBuildOnFloorOrGround> oObjectList = GetObjectOnMapGridList<ObjectOnMapBuildOnFloorOrGround>(new IntVector2(x,y));

                if (oObjectList.Count > 0)
                {                    
                    // True when at least one object in the cell has finished building.
                    bool bOnFloorOrGroundGame = false;
                    foreach (ObjectOnMapBuildOnFloorOrGround oObject in oObjectList)
                    {
                        if (oObject.IsBuildFinish())
                        {
                            bOnFloorOrGroundGame = true;
                            break;
                        }
                    }

                    // True when at least one finished object in the cell cannot be walked on.
                    // Unfinished objects never make a cell solid.
                    bool bSolid = false;
                    foreach (ObjectOnMapBuildOnFloorOrGround oObject in oObjectList)
                    {
                        if (!oObject.m_bCanWalkOnIt && oObject.IsBuildFinish())
                        {
                            bSolid = true;
                            break;
                        }
                    }

                    // With a finished object present the cell is marked walkable or not walkable.
                    // When every object in it is still unfinished it is marked as a preview.
                    if (bOnFloorOrGroundGame)
                    {
                        if (bSolid)
                        {
                            m_oObjectOnFloorOrGroundGrid[x, y] = ObjectOnFloorOrGroundType.OBJECT_ON_FLOOR_OR_GROUND_CAN_T_WALK_ON_IT;
                        }
                        else
                        {
                            m_oObjectOnFloorOrGroundGrid[x, y] = ObjectOnFloorOrGroundType.OBJECT_ON_FLOOR_OR_GROUND_CAN_WALK_ON_IT;
                        }
                    }
                    else
                    {
                        m_oObjectOnFloorOrGroundGrid[x, y] = ObjectOnFloorOrGroundType.OBJECT_ON_FLOOR_OR_GROUND_PREVIEW;
                    }

                    // The furniture tag follows solidity alone, so preview cells, which are never
                    // solid, lose the tag.
                    if (bSolid)
                    {
                        PathFindManager.m_sPathFind.AddTagRange(GetCenterCell(new IntVector2(x, y)), 1, PathFindTag.PATHFIND_TAG_FURNITURE);
                    }
                    else
                    {
                        PathFindManager.m_sPathFind.RemoveTagRange(GetCenterCell(new IntVector2(x, y)), 1, PathFindTag.PATHFIND_TAG_FURNITURE);
                    }
                }
                else
                {
                    // An empty cell is reset and its furniture tag removed, so removing the last
                    // object from a footprint clears the tag there.
                    m_oObjectOnFloorOrGroundGrid[x, y] = ObjectOnFloorOrGroundType.NO_OBJECT_ON_FLOOR_OR_GROUND;
                    PathFindManager.m_sPathFind.RemoveTagRange(GetCenterCell(new IntVector2(x, y)), 1, PathFindTag.PATHFIND_TAG_FURNITURE);
                }
            }
        }
    }

    public void SetWorkingPos(int iX, int iY, bool bWorkingPos)
    {
        m_oWorkingPosGrid[iX, iY] = bWorkingPos;
    }

    /// <summary>
    /// Stores the new amount and redraws it, and in a cell that lies in a blood zone adds or
    /// removes a cleaning task when the amount crosses zero.
    /// </summary>
    public void SetBlood(int iX, int iY, float fBlood)
    {
        float fOldBlood = m_oBloodQuantity[iX, iY];

        // Only the upper bound is enforced here. For example, 18 plus 7 is stored as 20.
        fBlood = Mathf.Min(fBlood, F_MAX_BLOOD_ON_FLOOR);

        m_oBloodQuantity[iX, iY] = fBlood;

        m_oAutoTileMapBlood.SetBlood(0, iX, iY, fBlood);

        // Cleaning tasks change only when the amount crosses zero. Going from 0 to 5 adds a task
        // in a blood zone, 5 to 8 does nothing, and 8 to 0 removes it.
        if (fOldBlood == 0 && fBlood > 0)
        {
            if(GetZone(iX, iY, ZoneType. BLOOD_ZONE) && CleanBloodManager.m_sCleanBloodManager != null)
                CleanBloodManager.m_sCleanBloodManager.AddTaskCleanBlood(iX, iY);
        }
        else if (fOldBlood > 0 && fBlood == 0)
        {
            if (GetZone(iX, iY, ZoneType.BLOOD_ZONE) && CleanBloodManager.m_sCleanBloodManager != null)
                CleanBloodManager.m_sCleanBloodManager.RemoveTaskCleanBlood(iX, iY);
        }
    }

    /// <summary>
    /// Spreads blood over free cells found by a flood fill from the given cell, giving more doses
    /// to the cells found first.
    /// </summary>
    public void AddBloodSpread(int iX, int iY, int iWide, int iBlood)
    {
        IntVector2[] vFlood = GetFloodFillNearestFreeBlock(new IntVector2(iX, iY), iWide);

        // Amount per dose, at least 1. For example, 30 blood over a width of 6 gives 30 / 12 = 2.
        int iBloodByCell = ToolExt.MaxInt(1, iBlood / (iWide*2));

        // Three passes cover the first third, the first two thirds, and all of the first iWide
        // cells. With iWide 6 and 2 per dose, cells 0 and 1 get 6, cells 2 and 3 get 4, and cells
        // 4 and 5 get 2.
        int iBlood1 = iWide / 3;
        int iBlood2 = iWide * 2 / 3;
        int iBlood3 = iWide;
        for (int i = 0; i < iBlood1; ++i)
        {
            // The modulo wraps the index when the flood fill found fewer cells than the pass
            // length. With 3 cells found, i = 4 lands on cell 1 again.
            IntVector2 oBloodCell = vFlood[i % vFlood.Length];
            SetBlood(oBloodCell.x, oBloodCell.y, m_oBloodQuantity[oBloodCell.x, oBloodCell.y] + iBloodByCell);
        }
        for (int i = 0; i < iBlood2; ++i)
        {
            IntVector2 oBloodCell = vFlood[i % vFlood.Length];
            SetBlood(oBloodCell.x, oBloodCell.y, m_oBloodQuantity[oBloodCell.x, oBloodCell.y] + iBloodByCell);
        }
        for (int i = 0; i < iBlood3; ++i)
        {
            IntVector2 oBloodCell = vFlood[i % vFlood.Length];
            SetBlood(oBloodCell.x, oBloodCell.y, m_oBloodQuantity[oBloodCell.x, oBloodCell.y] + iBloodByCell);
        }
    }

    public void SetEvilness(int iX, int iY, float fEvilness)
    {
        // Stored and drawn on the evil color layer with the same value.
        m_oEvilness[iX, iY] = fEvilness;
        m_oAutoTileMapColorEvil.SetColor(iX, iY, fEvilness);
    }

    public void SetPrestige(int iX, int iY, float fPrestige)
    {
        // The value goes straight to the prestige color tilemap and no per-cell array keeps it.
        m_oAutoTileMapColorPrestige.SetColor(iX, iY, fPrestige);
    }

    public void SetRock(int iX, int iY, int eRockType)
    {
        // Nothing happens when the type is unchanged, which also ends the call chain between
        // SetNbRock and SetRock.
        if (m_iRockType[iX, iY] != eRockType)
        {
            m_iRockType[iX, iY] = eRockType;
            if(eRockType == 0)
            {
                // Clearing rock zeroes the dig count directly rather than through SetNbRock.
                m_sGridMap.m_iNbRockToDig[iX, iY] = 0;
            }
            // The hill tile is redrawn, then pathfinding around the cell center is updated when
            // the hill flag allows it.
            m_oAutoTilemapHills.UpdateTile(iX, iY);

            if(m_bUpdateTopologieOnHillChanges)
                PathFindManager.m_sPathFind.UpdateFromTopologie(GetCenterCell(new IntVector2(iX, iY)), 1);
        }
    }

    public void SetNbRock(int iX, int iY, int iNbRock)
    {
        // Only a change is stored. A count that reaches 0 removes the rock, and SetRock then
        // writes 0 again to a count that already holds it.
        if (m_iNbRockToDig[iX, iY] != iNbRock)
        {
            m_iNbRockToDig[iX, iY] = iNbRock;
            if (iNbRock == 0)
            {
                SetRock(iX, iY, 0);
            }
        }
    }

    /// <summary>
    /// Sets the heat.
    /// </summary>
    /// <param name="iX">I x.</param>
    /// <param name="iY">I y.</param>
    /// <param name="fNewHeat">F new heat.</param>
    public void SetHeat(int iX, int iY, float fNewHeat)
    {
        float fOldHeat = m_fHeat[iX, iY];
        // Heat is kept within -1 to 5. A request of 7.2 stores 5, and HeatManager receives the
        // previous value together with the clamped one.
        float fHeatResult = Mathf.Clamp(fNewHeat, -1f, 5f);
        m_fHeat[iX, iY] = fHeatResult;
        HeatManager.m_sInstance.UpdateHeat(iX, iY, fOldHeat, fHeatResult);
    }

    /// <summary>
    /// Sets the fire.
    /// </summary>
    /// <param name="iX">I x.</param>
    /// <param name="iY">I y.</param>
    /// <param name="bOnFire">If set to <c>true</c> b on fire.</param>
    public void SetFire(int iX, int iY, bool bOnFire)
    {
        // Fire is kept only as a pathfinding tag on the cell center and is not stored in any array
        // here.
        if (bOnFire)
        {
            PathFindManager.m_sPathFind.AddTagRange(GetCenterCell(new IntVector2(iX, iY)), 1, PathFindTag.PATHFIND_TAG_FIRE);
        }
        else
        {
            PathFindManager.m_sPathFind.RemoveTagRange(GetCenterCell(new IntVector2(iX, iY)), 1, PathFindTag.PATHFIND_TAG_FIRE);
        }
    }

    /// <summary>
    /// Gets the light.
    /// </summary>
    /// <returns>The light.</returns>
    /// <param name="iX">I x.</param>
    /// <param name="iY">I y.</param>
    public float GetLight(int iX, int iY)
    {
        return m_fLight[iX, iY];
    }

    /// <summary>
    /// Sets the light.
    /// </summary>
    /// <param name="iX">I x.</param>
    /// <param name="iY">I y.</param>
    /// <param name="fNewLight">F new light.</param>
    public void SetLight(int iX, int iY, float fNewLight)
    {
        m_fLight[iX, iY] =  fNewLight;
    }

    #region Zone
    /// <summary>
    /// Applies both flags through the typed overload so each runs its side effects. GetData uses
    /// this overload to load saved zones.
    /// </summary>
    public void SetZone(int iX, int iY, MapZones oZone)
    {
        SetZone(iX, iY, ZoneType.BLOOD_ZONE, oZone.m_bZoneBlood);
        SetZone(iX, iY, ZoneType.FIRE_ZONE, oZone.m_bZoneFire);
    }

    public void SetZone(int iX, int iY, ZoneType oType, bool bZoneActive)
    {
        switch (oType)
        {
            case ZoneType.BLOOD_ZONE:
                // The flag is stored first. A cell that already holds blood then gains or loses
                // its cleaning task, while later blood changes are handled by SetBlood.
                m_oMapZonesGrid[iX, iY].m_bZoneBlood = bZoneActive;
                if(m_oBloodQuantity[iX,iY]> 0 && CleanBloodManager.m_sCleanBloodManager != null)
                {
                    if(bZoneActive)
                    {
                        CleanBloodManager.m_sCleanBloodManager.AddTaskCleanBlood(iX, iY);
                    }
                    else
                    {
                        CleanBloodManager.m_sCleanBloodManager.RemoveTaskCleanBlood(iX, iY);
                    }
                }
                // The blood zone layer shows 1 for an active cell and 0 for an inactive one.
                if(bZoneActive)
                    m_oAutoTileMapZoneBlood.SetColor(iX, iY, 1);
                else
                    m_oAutoTileMapZoneBlood.SetColor(iX, iY, 0);
                break;
            case ZoneType.FIRE_ZONE:
                // The fire, if any, is looked up in the single-cell object set of this cell and
                // told whether it should be put out.
                m_oMapZonesGrid[iX, iY].m_bZoneFire = bZoneActive;
                ObjectOnMapFire oFire = m_sGridMap.GetObjectOnMap<ObjectOnMapFire>(new IntVector2(iX, iY));
                if(oFire != null)
                {
                    if (bZoneActive)
                    {
                        oFire.AddFireToBeExtinguish();
                    }
                    else
                    {
                        oFire.RemoveFireToBeExtinguish();
                    }
                }
                if (bZoneActive)
                    m_oAutoTileMapZoneFire.SetColor(iX, iY, 1);
                else
                    m_oAutoTileMapZoneFire.SetColor(iX, iY, 0);
                break;
            // Reached only for a value outside the two declared members, such as a cast integer.
            default:
                Error.Assert(false);
                break;
        }
    }

    public bool GetZone(int iX, int iY, ZoneType oType)
    {
        switch (oType)
        {
            case ZoneType.BLOOD_ZONE:
                // Reads the flag that SetZone stored for this cell.
                return m_oMapZonesGrid[iX, iY].m_bZoneBlood;
            case ZoneType.FIRE_ZONE:
                return m_oMapZonesGrid[iX, iY].m_bZoneFire;
            default:
                Error.Assert(false);
                return false;
        }
    }
    #endregion

    public void SetFogOfWar(int iX, int iY, int eState)
    {
        // The value is stored as given with no watcher logic. GetData uses this to load saved fog
        // states.
        m_iFogOfWar[iX, iY] = eState;
        m_oTileMapFogOfWar.SetFogOfWar(iX, iY, (FogOfWarCellState)eState);
    }

    public void AddWatcherFogOfWar(int iX, int iY)
    {
        // The first watcher on a -1 cell sets it to 1. Otherwise the count rises by one, so 0
        // becomes 1 and 2 becomes 3.
        if(m_iFogOfWar[iX,iY] == -1)
        {
            m_iFogOfWar[iX, iY] = 1;
        }
        else
        {
            m_iFogOfWar[iX, iY]++;
        }
        m_oTileMapFogOfWar.SetFogOfWar(iX, iY, (FogOfWarCellState)m_iFogOfWar[iX, iY]);
    }

    public void RemoveWatcherFogOfWar(int iX, int iY)
    {
        // Lowers the count by one, so the last watcher leaving a cell at 1 brings it to 0.
        m_iFogOfWar[iX, iY]--;
        m_oTileMapFogOfWar.SetFogOfWar(iX, iY, (FogOfWarCellState)m_iFogOfWar[iX, iY]);
    }

    public void ResetFogOfWarWatcher()
    {
        // Every cell other than -1 drops to 0. After a load only the difference between -1 and
        // other values survives.
        for (int x = 0; x < m_iNbWidthSubdiv; ++x)
        {
            for (int y = 0; y < m_iNBHeightSubdiv; ++y)
            {
                if(m_iFogOfWar[x,y] != -1)
                    m_iFogOfWar[x, y] = 0;
            }
        }
    }

    public void UpdateGroundSpeed(IntVector2 oGridPosition)
    {
        // Starts from the floor speed. Any road then sets the speed, and any web sets it after the
        // roads, so a web wins over a road on the same cell.
        float fSpeed = ObjectOnMapFloor.GetFloorSpeed(m_oFloorTypeGrid[oGridPosition.x, oGridPosition.y]);
        List<ObjectOnMapRoad> oRoadList = GetObjectOnMapGridList<ObjectOnMapRoad>(oGridPosition);

        // With several roads the last one enumerated decides, and HashSet order is not defined.
        foreach (ObjectOnMapRoad oRoad in oRoadList)
            fSpeed = oRoad.m_fSpeedAccelerate;

        List<ObjectOnMapWeb> oWebList = GetObjectOnMapGridList<ObjectOnMapWeb>(oGridPosition);

        foreach (ObjectOnMapWeb oWeb in oWebList)
            fSpeed = oWeb.m_fSpeedReduce;

        m_oGroundSpeed[oGridPosition.x, oGridPosition.y] = fSpeed;
    }

    public void UpdateGroundPathFindTag(IntVector2 oGridPosition)
    {
        if (PathFindManager.m_sPathFind != null)
        {
            // The floor tag is set when the cell has a floor value above -1 or a road. Otherwise
            // it is removed. Nothing happens without a path finder.
            if ((int)m_oFloorTypeGrid[oGridPosition.x, oGridPosition.y] > -1)
            {
                PathFindManager.m_sPathFind.AddTagRange(GetCenterCell(oGridPosition), 1, PathFindTag.PATHFIND_TAG_FLOOR);
            }
            else
            {
                List<ObjectOnMapRoad> oRoadList = GetObjectOnMapGridList<ObjectOnMapRoad>(oGridPosition);

                if (oRoadList.Count > 0)
                {
                    PathFindManager.m_sPathFind.AddTagRange(GetCenterCell(oGridPosition), 1, PathFindTag.PATHFIND_TAG_FLOOR);
                }
                else
                {
                    PathFindManager.m_sPathFind.RemoveTagRange(GetCenterCell(oGridPosition), 1, PathFindTag.PATHFIND_TAG_FLOOR);
                }
            }
        }
    }

    public void UpdateDoorPathFinding(ObjectOnMapDoor oDoor)
    {
        // Only finished doors carry the locked and hidden tags. An unfinished door has both tags
        // removed whatever its settings.
        if (oDoor.m_bIsLock && oDoor.IsBuildFinish())
        {
            PathFindManager.m_sPathFind.AddTagRange(GetCenterCell(oDoor.m_oGridPosition), 1, PathFindTag.PATHFIND_TAG_LOCKED_DOOR);
        }
        else
        {
            PathFindManager.m_sPathFind.RemoveTagRange(GetCenterCell(oDoor.m_oGridPosition), 1, PathFindTag.PATHFIND_TAG_LOCKED_DOOR);
        }

        if (oDoor.m_oDoorType == DoorType.HIDDEN_DOOR && oDoor.IsBuildFinish())
        {
            PathFindManager.m_sPathFind.AddTagRange(GetCenterCell(oDoor.m_oGridPosition), 1, PathFindTag.PATHFIND_TAG_INVISIBLE_DOOR);
        }
        else
        {
            PathFindManager.m_sPathFind.RemoveTagRange(GetCenterCell(oDoor.m_oGridPosition), 1, PathFindTag.PATHFIND_TAG_INVISIBLE_DOOR);
        }
    }

    #endregion

    #region Object_on_map_management
    //LOGIC PART//

    //GRID_OCTREE//

    /// <summary>
    /// Adds the character.
    /// </summary>
    /// <param name="iX">I x.</param>
    /// <param name="iY">I y.</param>
    /// <param name="oCharacter">O character.</param>
    public void AddCharacter(int iX, int iY, Character oCharacter)
    {
        // A character is listed both in its cell and in its 4 by 4 bucket. For example, cell (9,
        // 14) goes into bucket (2, 3).
        m_oGridCharacterList[iX, iY].Add(oCharacter);
        m_oGridOctreeCharacterList[iX / I_OCTREE_SUB_DIV, iY / I_OCTREE_SUB_DIV].Add(oCharacter);
    }

    /// <summary>
    /// Removes the character.
    /// </summary>
    /// <param name="iX">I x.</param>
    /// <param name="iY">I y.</param>
    /// <param name="oCharacter">O character.</param>
    public void RemoveCharacter(int iX, int iY, Character oCharacter)
    {
        // List.Remove drops only the first match, so a character added twice to a cell needs two
        // removals.
        m_oGridCharacterList[iX, iY].Remove(oCharacter);
        m_oGridOctreeCharacterList[iX / I_OCTREE_SUB_DIV, iY / I_OCTREE_SUB_DIV].Remove(oCharacter);
    }

    /// <summary>
    /// Cleans the object on map.
    /// </summary>
    void CleanObjectOnMap()
    {
        ObjectOnMap.CleanAllObjectOnMap();
        ObjectOnMap.CleanAllObjectOnMap();
    }

    public void AddObjectOnMapGrid(ObjectOnMapGrid oObjectOnMapGrid)
    {
        // The object goes into every footprint cell, with the same downward y range as
        // RefreshObjectOnFloor, and each cell's add callback then runs. Adding an object that is
        // already present leaves the set unchanged but still runs the callback.
        for (int x = oObjectOnMapGrid.m_oGridPosition.x; x < oObjectOnMapGrid.m_oGridPosition.x + oObjectOnMapGrid.m_iGridWidth; ++x)
        {
            for (int y = oObjectOnMapGrid.m_oGridPosition.y; y > oObjectOnMapGrid.m_oGridPosition.y - oObjectOnMapGrid.m_iGridHeight; --y)
            {
                m_oObjectOnMapGrid[x, y].Add(oObjectOnMapGrid);
                if (m_oObjectOnMapGridCallbackAddOnMap[x, y] != null)
                {
                    m_oObjectOnMapGridCallbackAddOnMap[x, y](oObjectOnMapGrid, x, y);  
                }
            }
        }
    }

    public void RemoveObjectOnMapGrid(ObjectOnMapGrid oObjectOnMapGrid)
    {
        for (int x = oObjectOnMapGrid.m_oGridPosition.x; x < oObjectOnMapGrid.m_oGridPosition.x + oObjectOnMapGrid.m_iGridWidth; ++x)
        {
            for (int y = oObjectOnMapGrid.m_oGridPosition.y; y > oObjectOnMapGrid.m_oGridPosition.y - oObjectOnMapGrid.m_iGridHeight; --y)
            {
                // The remove callback runs for each footprint cell even when the object was not in
                // that cell's set.
                m_oObjectOnMapGrid[x, y].Remove(oObjectOnMapGrid);
                if (m_oObjectOnMapGridCallbackRemoveFromMap[x, y] != null)
                {
                    m_oObjectOnMapGridCallbackRemoveFromMap[x, y](oObjectOnMapGrid, x, y);
                }
            }
        }
    }

    /// <summary>
    /// Builds the object on map.
    /// </summary>
    /// <param name="oObjectOnMapBuild">O object on map build.</param>
    public void BuildObjectOnMap(ObjectOnMapBuild oObjectOnMapBuild)
    {
        // Runs only the build callbacks over the footprint. The object sets are not changed.
        for (int x = oObjectOnMapBuild.m_oGridPosition.x; x < oObjectOnMapBuild.m_oGridPosition.x + oObjectOnMapBuild.m_iGridWidth; ++x)
        {
            for (int y = oObjectOnMapBuild.m_oGridPosition.y; y > oObjectOnMapBuild.m_oGridPosition.y - oObjectOnMapBuild.m_iGridHeight; --y)
            {
                if (m_oObjectOnMapGridCallbackBuildOnMap[x, y] != null)
                {
                    m_oObjectOnMapGridCallbackBuildOnMap[x, y](oObjectOnMapBuild, x, y);
                }
            }
        }
    }

    /// <summary>
    /// Determines whether this instance is object on map grid free the specified oObjectOnMapGrid.
    /// </summary>
    /// <returns><c>true</c> if this instance is object on map grid free the specified oObjectOnMapGrid; otherwise, <c>false</c>.</returns>
    /// <param name="oObjectOnMapGrid">O object on map grid.</param>
    public bool IsObjectOnMapGridFree(ObjectOnMapGrid oObjectOnMapGrid)
    {
        // Every footprint cell must pass the object's own CanSet check. The first failure returns
        // false.
        for (int x = oObjectOnMapGrid.m_oGridPosition.x; x < oObjectOnMapGrid.m_oGridPosition.x + oObjectOnMapGrid.m_iGridWidth; ++x)
        {
            for (int y = oObjectOnMapGrid.m_oGridPosition.y; y > oObjectOnMapGrid.m_oGridPosition.y - oObjectOnMapGrid.m_iGridHeight; --y)
            {
                if (!oObjectOnMapGrid.CanSet(x, y))
                {
                    return false;
                }
            }
        }

        // Objects with a working-point component also need each of their working positions to pass
        // that component's CanSet. A null position list skips this check.
        ObjectOnMapFuncWorkingPoint oOnMapFuncWorkingPoint = oObjectOnMapGrid.GetComponent<ObjectOnMapFuncWorkingPoint>();
        if (oOnMapFuncWorkingPoint != null)
        {
            WorkingPosition[] oWorkingPositionList = oOnMapFuncWorkingPoint.GetworkingPositionList();
            if (oWorkingPositionList != null)
            {
                foreach (WorkingPosition oWorkingPos in oWorkingPositionList)
                {
                    IntVector2 oPosition = oWorkingPos.GetGridPos();
                    if (!oOnMapFuncWorkingPoint.CanSet(oPosition, oObjectOnMapGrid))
                    {
                        return false;
                    }
                }
            }
        }
        return true;
    }

    public void AddObjectOnMap(ObjectOnMap oObjectOnMap)
    {
        // Indexed by the object's own position with no bounds check, so the position must be on
        // the grid.
        m_oObjectOnMap[oObjectOnMap.m_oGridPosition.x, oObjectOnMap.m_oGridPosition.y].Add(oObjectOnMap);
    }

    public void RemoveObjectOnMap(ObjectOnMap oObjectOnMap)
    {
        // A position of IntVector2.NegativeOne is treated as no position and is skipped.
        if (!oObjectOnMap.m_oGridPosition.Equals(IntVector2.NegativeOne))
        {
            m_oObjectOnMap[oObjectOnMap.m_oGridPosition.x, oObjectOnMap.m_oGridPosition.y].Remove(oObjectOnMap);
        }
    }

    public void AddObjectOnMapMovingQuadtree(ObjectOnMapMoving oObjectOnMapMoving)
    {
        // The bucket is the position divided by 4. Cell (9, 14) falls in bucket (2, 3), and a
        // bucket outside the quadtree is ignored.
        int iX = oObjectOnMapMoving.m_oGridPosition.x / I_OBJECT_QUADTREE_SUB_DIV;
        int iY = oObjectOnMapMoving.m_oGridPosition.y / I_OBJECT_QUADTREE_SUB_DIV;
        if (IsQuadtreeCoordValid(iX, iY))
        {
            // The set for a given object type is created the first time such an object enters the
            // bucket.
            if (!m_oObjectOnMapMovingQuadtre[iX, iY].ContainsKey(oObjectOnMapMoving.GetObjectOnMapType()))
            {
                m_oObjectOnMapMovingQuadtre[iX, iY].Add(oObjectOnMapMoving.GetObjectOnMapType(), new HashSet<ObjectOnMapMoving>());
            }
            m_oObjectOnMapMovingQuadtre[iX, iY][oObjectOnMapMoving.GetObjectOnMapType()].Add(oObjectOnMapMoving);
        }
    }

    public void RemoveObjectOnMapMovingQuadtree(ObjectOnMapMoving oObjectOnMapMoving)
    {
        int iX = oObjectOnMapMoving.m_oGridPosition.x / I_OBJECT_QUADTREE_SUB_DIV;
        int iY = oObjectOnMapMoving.m_oGridPosition.y / I_OBJECT_QUADTREE_SUB_DIV;

        if(iX >= 0 && iX < m_oObjectOnMapMovingQuadtre.GetLength(0) && iY >= 0 && iY < m_oObjectOnMapMovingQuadtre.GetLength(1))
        {
            // A type never added to the bucket is skipped. Emptied sets stay in the dictionary.
            if (m_oObjectOnMapMovingQuadtre[iX, iY].ContainsKey(oObjectOnMapMoving.GetObjectOnMapType()))
            {
                m_oObjectOnMapMovingQuadtre[iX, iY][oObjectOnMapMoving.GetObjectOnMapType()].Remove(oObjectOnMapMoving);
            }
        }
    }

    public IntVector2 GetQuadtreePos(IntVector2 oGridPos)
    {
        return new IntVector2(oGridPos.x / I_OBJECT_QUADTREE_SUB_DIV, oGridPos.y / I_OBJECT_QUADTREE_SUB_DIV);
    }

    public bool IsQuadtreeCoordValid(int iQuadX, int iQuadY)
    {
        return iQuadX >=0 && iQuadX < m_oObjectOnMapMovingQuadtre.GetLength(0) && iQuadY >= 0 && iQuadY < m_oObjectOnMapMovingQuadtre.GetLength(1);
    }

    /// <summary>
    /// Deactivates every object of type T whose single-cell position lies in the footprint, with
    /// the same downward y range as the other footprint loops.
    /// </summary>
    public void RemoveObjectOnMap<T>(IntVector2 oGridPosition, int iWidth, int iHeight) where T : class
    {
        for (int x = oGridPosition.x; x < oGridPosition.x + iWidth; ++x)
        {
            for (int y = oGridPosition.y; y > oGridPosition.y - iHeight; --y)
            {
                // Iterates over a copy, so any change that deactivation makes to the cell's set
                // does not break the enumeration.
                List<ObjectOnMap> oObjectList = new List<ObjectOnMap>(m_oObjectOnMap[x,y]);

                foreach (ObjectOnMap oObject in oObjectList)
                {
                    if (oObject is T)
                    {
                        oObject.gameObject.SetActive(false);
                    }
                }
            }
        }
    }

    public void ObjectOnMapMove(ObjectOnMapMoving oObjectOnMapMove, IntVector2 oOldGridPos, IntVector2 oNewPos)
    {
        // An old position of NegativeOne, meaning no previous cell, skips the leave callback. The
        // leave callback of the old cell runs before the enter callback of the new cell.
        if (!oOldGridPos.Equals(IntVector2.NegativeOne) &&  m_oObjectOnMapMovingCallbackLeave[oOldGridPos.x, oOldGridPos.y] != null)
        {
            m_oObjectOnMapMovingCallbackLeave[oOldGridPos.x, oOldGridPos.y](oObjectOnMapMove, oOldGridPos.x, oOldGridPos.y);
        }

        if (m_oObjectOnMapMovingCallbackEnter[oNewPos.x, oNewPos.y] != null)
        {
            m_oObjectOnMapMovingCallbackEnter[oNewPos.x, oNewPos.y](oObjectOnMapMove, oNewPos.x, oNewPos.y);
        }
    }
    #endregion

    #region Miscellaneous

    /// <summary>
    /// Updates the path find.
    /// </summary>
    public void UpdatePathfind()
    {
        // The first pathfinding graph is resized to match this grid, then the manager applies the
        // whole topology, then the graph is scanned.
        ConfigureGridGraph(AstarPath.active.graphs[0] as Pathfinding.GridGraph, m_fCellWidth, m_fCellHeight, m_iNbWidthSubdiv, m_iNBHeightSubdiv);
        PathFindManager.m_sPathFind.UpdateAllFromTopologie();

        AstarPath.active.Scan();
    }

    /// <summary>
    /// Configures the grid graph.
    /// </summary>
    /// <param name="graph">Graph.</param>
    /// <param name="fCellWidth">F cell width.</param>
    /// <param name="fCellHeight">F cell height.</param>
    /// <param name="iNbWidthSubdiv">I nb width subdiv.</param>
    /// <param name="iNBHeightSubdiv">I NB height subdiv.</param>
    void ConfigureGridGraph(Pathfinding.GridGraph graph, float fCellWidth, float fCellHeight, int iNbWidthSubdiv, int iNBHeightSubdiv)
    {
        // The node size is the cell width and the aspect ratio stretches the nodes to the cell
        // height. Cells 12 wide and 8 high give a ratio of 1.5.
        graph.aspectRatio = fCellWidth / fCellHeight;
        graph.nodeSize = fCellWidth;
        graph.width = iNbWidthSubdiv;
        graph.depth = iNBHeightSubdiv;
        graph.unclampedSize = new Vector2(graph.width * graph.nodeSize, graph.depth * graph.nodeSize);

        graph.GenerateMatrix();
        // Centers the graph on the grid. With 100 cells of width 12, the center is offset 600 to
        // the right of this transform.
        graph.center = transform.position + new Vector3(fCellWidth * iNbWidthSubdiv * 0.5f, fCellHeight * iNBHeightSubdiv * 0.5f, 0);

    }


    /// <summary>
    /// Raises the destroy event.
    /// </summary>
    void OnDestroy()
    {
        // Clears the static reference so it does not point at a destroyed instance.
        m_sGridMap = null;
    }
    #endregion

    #region Get_Grid_Variable

    public List<T> GetObjectOnMapGridList<T>(IntVector2 oGridPosition) where T : ObjectOnMapGrid
    {
        // Always returns a new list, which is empty for coordinates off the grid, so callers can
        // check Count without a null test.
        List<T> oTypeIntervallList = new List<T>();

        if (IsValidGridCoordinate(oGridPosition.x, oGridPosition.y))
        {
            foreach (ObjectOnMapGrid oType in m_oObjectOnMapGrid[oGridPosition.x, oGridPosition.y])
            {
                if (oType is T)
                {
                    oTypeIntervallList.Add(oType as T);
                }
            }
        }

        return oTypeIntervallList;
    }

    /// <summary>
    /// Gets the object on map.
    /// </summary>
    /// <returns>The object on map.</returns>
    /// <param name="oGridPosition">O grid position.</param>
    public T GetObjectOnMapGrid<T>(IntVector2 oGridPosition) where T : ObjectOnMapGrid
    {
        // Returns the first object of type T in the cell's grid set, or null when there is none or
        // the cell is off the grid. With several matches, HashSet order decides.
        if (IsValidGridCoordinate(oGridPosition.x, oGridPosition.y))
        {
            foreach (ObjectOnMapGrid oType in m_oObjectOnMapGrid[oGridPosition.x, oGridPosition.y])
            {
                if (oType is T)
                {
                    return oType as T;
                }
            }
        }
        return null;
    }

    public List<T> GetObjectOnMapList<T>(IntVector2 oGridPosition) where T : class
    {
        // Same as GetObjectOnMapGridList but over the single-cell object sets.
        List<T> oTypeIntervallList = new List<T>();

        if (IsValidGridCoordinate(oGridPosition.x, oGridPosition.y))
        {
            foreach (ObjectOnMap oType in m_oObjectOnMap[oGridPosition.x, oGridPosition.y])
            {
                if (oType is T)
                {
                    oTypeIntervallList.Add(oType as T);
                }
            }
        }

        return oTypeIntervallList;
    }

    /// <summary>
    /// Gets the object on map.
    /// </summary>
    /// <returns>The object on map.</returns>
    /// <param name="oGridPosition">O grid position.</param>
    public T GetObjectOnMap<T>(IntVector2 oGridPosition) where T : class
    {
        // First object of type T in the cell's single-cell set, or null.
        if (IsValidGridCoordinate(oGridPosition.x, oGridPosition.y))
        {
            foreach (ObjectOnMap oType in m_oObjectOnMap[oGridPosition.x, oGridPosition.y])
            {
                if (oType is T)
                {
                    return oType as T;
                }
            }
        }
        return null;
    }

    public ObjectOnMap GetObjectOnMap(IntVector2 oGridPosition, ObjectOnMapType oObjectOnMapType)
    {
        // Matches on the object's type enum rather than its C# type, and returns the first hit or
        // null.
        if (IsValidGridCoordinate(oGridPosition.x, oGridPosition.y))
        {
            foreach (ObjectOnMap oType in m_oObjectOnMap[oGridPosition.x, oGridPosition.y])
            {
                if (oType.GetObjectOnMapType() == oObjectOnMapType)
                {
                    return oType;
                }
            }
        }
        return null;
    }

    public ObjectOnMap GetObjectOnMapGridWithFunc(IntVector2 oGridPosition, System.Type FuncType)
    {
        // Returns the first grid object in the cell carrying a component of FuncType, or null.
        if (IsValidGridCoordinate(oGridPosition.x, oGridPosition.y))
        {
            foreach (ObjectOnMapGrid oType in m_oObjectOnMapGrid[oGridPosition.x, oGridPosition.y])
            {
                if (oType.GetComponent(FuncType) != null)
                {
                    return oType;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Gets the position of the grid from world.
    /// </summary>
    /// <returns>The grid position from world position.</returns>
    /// <param name="vWorldPos">V world position.</param>
    public IntVector2 GetGridPositionFromWorldPos(Vector3 vWorldPos)
    {
        IntVector2 vGridPos;
        vGridPos = new IntVector2();
        // The column is the floor of x divided by the cell width.
        vGridPos.x = ((int)Mathf.Floor(vWorldPos.x / m_fCellWidth)).Clamp(0, m_iNbWidthSubdiv - 1);

        // A y exactly on a row boundary belongs to the row below, so row r covers the range from r
        // times the height, exclusive, to r plus 1 times the height, inclusive, matching the
        // top-left convention. With height 10, y 20 gives row 1, y 25 gives row 2, and y 0 gives
        // -1 before bounding.
        float fJsp = vWorldPos.y / m_fCellHeight;
        int iJSup = (int)Mathf.Floor(fJsp);
        if (iJSup == fJsp)
            --iJSup;
        vGridPos.y = iJSup.Clamp(0, m_iNBHeightSubdiv - 1);
        return vGridPos;
    }

    public IntVector2 GetGridPositionFromWorldPos(float fX, float fY)
    {
        IntVector2 oGridPos = new IntVector2();
        // Unlike the Vector3 overload, this one takes a plain floor for y, so y 20 with height 10
        // gives row 2 here.
        oGridPos.x = ((int)Mathf.Floor(fX / m_fCellWidth)).Clamp(0, m_iNbWidthSubdiv - 1);
        oGridPos.y = ((int)Mathf.Floor(fY / m_fCellHeight)).Clamp(0, m_iNBHeightSubdiv - 1);
        return oGridPos;
    }

    /// <summary>
    /// Gets the top left world position from grid position.
    /// </summary>
    /// <returns>The top left world position from grid position.</returns>
    /// <param name="vGridPos">V grid position.</param>
    public Vector3 GetWorldPosUperLeftFromGridPosition(IntVector2 vGridPos)
    {
        Vector3 vWorldPos;

        // The corner is relative to the world origin and does not include this transform. With 10
        // by 10 cells, (3, 4) gives (30, 50, 0).
        vWorldPos.x = vGridPos.x * m_fCellWidth;
        vWorldPos.y = (vGridPos.y + 1) * m_fCellHeight;
        vWorldPos.z = 0;

        return vWorldPos;
    }

    /// <summary>
    /// Determines whether this instance is valid coordinate the specified vCoordinate.
    /// </summary>
    /// <returns><c>true</c> if this instance is valid coordinate the specified vCoordinate; otherwise, <c>false</c>.</returns>
    /// <param name="vCoordinate">V coordinate.</param>
    public bool IsValidCoordinate(Vector3 vCoordinate)
    {
        // Half-open bounds: 0 is inside, and the full grid width or height is outside.
        if (vCoordinate.x < 0 || vCoordinate.x >= m_fGridWidth)
        {
            return false;
        }
        if (vCoordinate.y < 0 || vCoordinate.y >= m_fGridHeight)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Determines whether this instance is valid grid coordinate the specified iX iY.
    /// </summary>
    /// <returns><c>true</c> if this instance is valid grid coordinate the specified iX iY; otherwise, <c>false</c>.</returns>
    /// <param name="iX">I x.</param>
    /// <param name="iY">I y.</param>
    public bool IsValidGridCoordinate(int iX, int iY)
    {
        // Valid indices run from 0 to the count minus 1 on each axis.
        if (iX < 0 || iX >= m_iNbWidthSubdiv)
        {
            return false;
        }
        if (iY < 0 || iY >= m_iNBHeightSubdiv)
        {
            return false;
        }
        return true;
    }

    public bool IsValidOctreeGridCoordinate(int iX, int iY)
    {
        // Accepts bucket indices below the cell count divided by 4, for example 0 to 24 for 100
        // cells.
        if (iX < 0 || iX >= m_iNbWidthSubdiv / GridMap.I_OCTREE_SUB_DIV)
        {
            return false;
        }
        if (iY < 0 || iY >= m_iNBHeightSubdiv / GridMap.I_OCTREE_SUB_DIV)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// To be used by Unity
    /// </summary>
    void OnDrawGizmos()
    {
        // Recomputed so the editor drawing follows size changes made in the inspector before play.
        m_fGridWidth = m_fCellWidth * m_iNbWidthSubdiv;
        m_fGridHeight = m_fCellHeight * m_iNBHeightSubdiv;

        Gizmos.color = new Color(0.5f, 0.5f, 1.0f, 0.4f);
        Vector3 vLeft = transform.position;
        Vector3 vRight = transform.position;
        vRight.x += m_fGridWidth;
        // Draws one more line than cells on each axis, so 100 rows need 101 horizontal lines
        // starting at this transform.
        for (int i = 0; i < m_iNBHeightSubdiv + 1; ++i)
        {
            Gizmos.DrawLine(vLeft, vRight);
            vLeft.y += m_fCellHeight;
            vRight.y += m_fCellHeight;
        }
        vLeft = transform.position;
        vRight = transform.position;
        vRight.y += m_fGridHeight;
        for (int i = 0; i < m_iNbWidthSubdiv + 1; ++i)
        {
            Gizmos.DrawLine(vLeft, vRight);
            vLeft.x += m_fCellWidth;
            vRight.x += m_fCellWidth;
        }
        Gizmos.DrawWireSphere(transform.position, .25f);

    }

    /// <summary>
    /// Gets the nearest free block.
    /// </summary>
    /// <returns>The nearest free block.</returns>
    /// <param name="oPosition">O position.</param>
    public IntVector2 GetNearestFreeBlock(IntVector2 oPosition)
    {
        // The default finder treats walls, rock, doors and any furniture as taken.
        return GetNearestFreeBlock(oPosition, IsFreePositionToWalkToOrWalkableFurniture);
    }

    public IntVector2 GetNearestFreeBlockEvenFromPreview(IntVector2 oPosition)
    {
        return GetNearestFreeBlock(oPosition, IsFreePositionEvenFromPreview);
    }

    public IntVector2 GetNearestFreeBlockFreeToPlant(IntVector2 oPosition)
    {
        return GetNearestFreeBlock(oPosition, IsFreePositionToGrowPlant);
    }

    /// <summary>
    /// Returns the start cell if it is free, otherwise walks a square spiral outward and returns
    /// the first free cell it meets.
    /// </summary>
    public IntVector2 GetNearestFreeBlock(IntVector2 oPosition, IsPosFree oIsFreeCallback)
    {
        // Limits the spiral to rings shorter than the larger grid side.
        int iMax = ToolExt.MaxInt(m_iNbWidthSubdiv, m_iNBHeightSubdiv);
        if (oIsFreeCallback(oPosition.x, oPosition.y, true))
        {
            return new IntVector2(oPosition.x, oPosition.y);
        }

        int iDirectionSign = 1;

        int iX = oPosition.x;
        int iY = oPosition.y;
        for (int iRange = 1; iRange < iMax; ++iRange)
        {
            // Each ring moves iRange steps in y, then iRange steps in x, and then reverses
            // direction. From (5, 5) it visits (5, 4), (4, 4), then (4, 5), (4, 6), (5, 6), (6,
            // 6), then (6, 5), (6, 4), and so on.
            for (int i = 0; i < iRange; ++i)
            {
                iY -= iDirectionSign;
                // Cells off the grid are tested too. The predicates used here reject them through
                // IsFreePositionToWalkTo's bounds checks.
                if (oIsFreeCallback(iX, iY, true))
                {
                    return new IntVector2(iX, iY);
                }
            }

            for (int i = 0; i < iRange; ++i)
            {
                iX -= iDirectionSign;
                if (oIsFreeCallback(iX, iY, true))
                {
                    return new IntVector2(iX, iY);
                }
            }

            iDirectionSign *= -1;
        }


        // When no free cell is found, the input position comes back unchanged, just as it does
        // when the start itself is free.
        return oPosition;
    }

    /// <summary>
    /// Shared buffer cleared at the start of each flood fill. The result is copied out, so callers
    /// never hold this list.
    /// </summary>
    List<IntVector2> m_oTempFloodFilList = new List<IntVector2>();

    /// <summary>
    /// Breadth-first search over the eight neighbours from the start, collecting up to
    /// iNbPositionMax free cells nearest first. A start off the grid is still dequeued and fails
    /// the free test, and only its valid neighbours are enqueued.
    /// </summary>
    public IntVector2[] GetFloodFillNearestFreeBlock(IntVector2 oPosition, int iNbPositionMax)
    {
        m_oTempFloodFilList.Clear();

        Queue<IntVector2> oQueue = new Queue<IntVector2>();

        oQueue.Enqueue(oPosition);

        bool[,] bVisited = new bool[m_iNbWidthSubdiv, m_iNBHeightSubdiv];
        if (IsValidGridCoordinate(oPosition.x, oPosition.y))
            bVisited[oPosition.x, oPosition.y] = true;

        // Counts the free cells collected, which is the limit checked by the loop.
        int iIndex = 0;

        bool bFindFirstSolution = false;
        // Stops when enough cells are collected or the queue runs dry. A maximum of 0 returns an
        // empty array.
        while(iIndex< iNbPositionMax && oQueue.Count > 0)
        {
            IntVector2 oIndex = oQueue.Dequeue();


            bool bFreePos = false;

            if (IsFreePositionToWalkToOrWalkableFurniture(oIndex.x, oIndex.y, true))
            {
                if(!bFindFirstSolution)
                {
                    bFindFirstSolution = true;
                    // On the first free cell the frontier of non-free cells is dropped, so from
                    // then on the search grows only from free cells connected to this one.
                    oQueue.Clear();
                    bVisited = null;
                }

                
                bFreePos = true;

                m_oTempFloodFilList.Add(oIndex);
                iIndex++;
            }
            // Cells off the grid are not enqueued. Until the first free cell is found each cell is
            // enqueued once; after it no visited set is kept, so cells may be enqueued and counted
            // more than once. The returned array can contain duplicates.
            if(bFreePos || !bFindFirstSolution )
            { 
                EnqueueFloodFill(oQueue, bVisited, oIndex.x + 1, oIndex.y);
                EnqueueFloodFill(oQueue, bVisited, oIndex.x + 1, oIndex.y - 1);
                EnqueueFloodFill(oQueue, bVisited, oIndex.x, oIndex.y - 1);
                EnqueueFloodFill(oQueue, bVisited, oIndex.x - 1, oIndex.y - 1);

                EnqueueFloodFill(oQueue, bVisited, oIndex.x - 1, oIndex.y);
                EnqueueFloodFill(oQueue, bVisited, oIndex.x - 1, oIndex.y + 1);
                EnqueueFloodFill(oQueue, bVisited, oIndex.x, oIndex.y + 1);
                EnqueueFloodFill(oQueue, bVisited, oIndex.x + 1, oIndex.y + 1);
            }
        }

        // ToArray copies the buffer, so a later call clearing it does not change the returned
        // array.
        return m_oTempFloodFilList.ToArray();
    }

    private void EnqueueFloodFill(Queue<IntVector2> oQueue, bool[,] bVisited, int iX, int iY)
    {
        // Cells off the grid are never enqueued. While a visited grid exists, a cell is marked
        // when enqueued.
        if (IsValidGridCoordinate(iX, iY) && (bVisited == null || !bVisited[iX, iY]))
        {
            if (bVisited != null)
                bVisited[iX, iY] = true;
            oQueue.Enqueue(new IntVector2(iX, iY));
        }
    }

    /// <summary>
    /// Determines whether this instance is free position the specified iX iY.
    /// </summary>
    /// <returns><c>true</c> if this instance is free position the specified iX iY; otherwise, <c>false</c>.</returns>
    /// <param name="iX">I x.</param>
    /// <param name="iY">I y.</param>
    public bool IsFreePositionToWalkToOrWalkableFurniture(int iX, int iY, bool bNoDoor)
    {
        // Requires a walkable cell and rejects any cell whose furniture value casts above 0.
        if (!IsFreePositionToWalkTo(iX, iY, bNoDoor))
        {
            return false;
        }
        if ((int)m_oObjectOnFloorOrGroundGrid[iX, iY] > 0)
        {
            return false;
        }
        return true;
    }

    public bool IsFreePositionToWalkTo(int iX, int iY, bool bNoDoor)
    {
        // Cells off the grid are never free, which lets the spiral search test cells past the
        // edge.
        if (iX < 0 || iX >= m_iNbWidthSubdiv)
        {
            return false;
        }
        if (iY < 0 || iY >= m_iNBHeightSubdiv)
        {
            return false;
        }

        // A wall value above -1 blocks. With bNoDoor set, any door value other than 0 also blocks,
        // and any rock type above 0 blocks.
        if ((int)m_oWallTypeGrid[iX, iY] > -1)
        {
            return false;
        }

        if (m_oDoorTypeGrid[iX, iY] != 0 && bNoDoor)
        {
            return false;
        }

        if (m_iRockType[iX, iY] > 0)
        {
            return false;
        }

        return true;
    }

    public bool IsFreePositionEvenFromPreview(int iX, int iY, bool bNoDoor)
    {
        // Adds two checks to the default test: a preview wall and a furniture preview also make
        // the cell taken.
        if (IsFreePositionToWalkToOrWalkableFurniture(iX, iY, bNoDoor))
        {
            if (m_oWallTypeGrid[iX, iY] == WallType.PREVIEW)
            {
                return false;
            }
            if (m_oObjectOnFloorOrGroundGrid[iX, iY] == ObjectOnFloorOrGroundType.OBJECT_ON_FLOOR_OR_GROUND_PREVIEW)
            {
                return false;
            }
            return true;
        }
        return false;
    }

    public bool IsFreePositionEvenFromPreviewAndRoad(int iX, int iY, bool bNoDoor)
    {
        // Also rejects any cell holding a road.
        if (IsFreePositionEvenFromPreview(iX, iY, bNoDoor))
        {
            if (GetObjectOnMapGridList<ObjectOnMapRoad>(new IntVector2(iX,iY)).Count > 0)
            {
                return false;
            }
            return true;
        }
        return false;
    }

    public bool IsFreePositionToGrowPlant(int iX, int iY,  bool bNoDoor)
    {
        // Also rejects any cell whose grid set holds a built object of any kind, finished or not.
        if (IsFreePositionToWalkToOrWalkableFurniture(iX, iY, bNoDoor))
        {
            if (GetObjectOnMapGridList<ObjectOnMapBuild>(new IntVector2(iX, iY)).Count > 0)
            {
                return false;
            }
            
            return true;
        }
        return false;
    }

    public void ClampPositionMapLimit(ref IntVector2 vPosition)
    {
        // Keeps a cell index within 0 to count minus 1 on each axis.
        vPosition.x = Mathf.Clamp(vPosition.x, 0, m_iNbWidthSubdiv - 1);
        vPosition.y = Mathf.Clamp(vPosition.y, 0, m_iNBHeightSubdiv - 1);
    }

    public void ClampPositionMapLimit(ref Vector3 vPosition)
    {
        // The world-space bounds include the full grid width and height as their upper limit.
        vPosition.x = Mathf.Clamp(vPosition.x, 0, m_fGridWidth);
        vPosition.y = Mathf.Clamp(vPosition.y, 0, m_fGridHeight);
    }

    /// <summary>
    /// Gets the center cell.
    /// </summary>
    /// <returns>The center cell.</returns>
    /// <param name="vPosition">V position.</param>
    public Vector3 GetCenterCell(IntVector2 vPosition)
    {
        // Half a cell right and half a cell down from the top-left corner, using only this
        // transform's z. With 10 by 10 cells, (3, 4) gives (35, 45, z).
        return GetWorldPosUperLeftFromGridPosition(vPosition) + new Vector3(m_fCellWidth * 0.5f, -m_fCellHeight * 0.5f, transform.position.z);
    }

    #endregion

    #region Serialize
    const string GRID_MAP_TOKEN = "GRID_MAP_DATA";

    public virtual void AddData(JObject oData)
    {
        // The two fields are set through the indexer, which overwrites any existing value. The
        // grids are then saved sparsely with their default values skipped: 0 for blood, rock, dig
        // count and heat, -1 for fog, and both flags false for zones.
        oData["m_oCharacterStartPosition"] = JToken.FromObject(m_sGridMap.m_oCharacterStartPosition);
        oData["m_sMapUniqueID"] = m_sMapUniqueID;
        AddArray(oData,m_oBloodQuantity, "BLOOD", 0);
        AddArray(oData, m_iRockType, "ROCK_TYPE", 0);
        AddArray(oData, m_iNbRockToDig, "NB_ROCK", 0);
        AddArray(oData, m_fHeat, "HEAT", 0);
        AddArray(oData, m_iFogOfWar, "FOG_OF_WAR_CELL", -1);
        AddArray(oData, m_oMapZonesGrid, "ZONE", new MapZones());
    }

    /// <summary>
    /// Writes one JSON entry per cell whose value is not Equal to the skip value. For example,
    /// blood 4.5 at (3, 7) becomes BLOOD_QUANTITY 4.5, BLOOD_X 3 and BLOOD_Y 7 inside
    /// GRID_MAP_DATA_BLOOD.
    /// </summary>
    void AddArray<T>(JObject oData, T[,] oValueArray, string oPrefix, T fValueSkip) where T : System.IEquatable<T>
    {
        string sQuantityToken = oPrefix + "_QUANTITY";
        string sXToken = oPrefix + "_X";
        string sYToken = oPrefix + "_Y";

        JArray oJsonArray = new JArray();

        for (int x = 0; x < m_iNbWidthSubdiv; ++x)
        {
            for (int y = 0; y < m_iNBHeightSubdiv; ++y)
            {
                // Equality is exact through IEquatable, so a heat of 0.0001 is saved while 0 is
                // not.
                if (!oValueArray[x, y].Equals(fValueSkip))
                {
                    JObject oObjectValue = new JObject();

                    oObjectValue[sQuantityToken] = JToken.FromObject(oValueArray[x, y]);
                    oObjectValue[sXToken] = x;
                    oObjectValue[sYToken] = y;
                    oJsonArray.Add(oObjectValue);
                }
            }
        }

        // JObject.Add throws if the property already exists, so each prefix can be written only
        // once into a given JObject.
        oData.Add("GRID_MAP_DATA_" + oPrefix, oJsonArray);
    }

    /// <summary>
    /// Loads through the normal setters, so blood is capped and gets cleaning tasks, rock tiles and
    /// pathfinding update, and heat goes through HeatManager. Cells missing from the save keep
    /// whatever values the arrays already hold.
    /// </summary>
    public virtual void GetData(JObject oData)
    {
        oData.GetDataVerif<IntVector2>("m_oCharacterStartPosition", ref m_sGridMap.m_oCharacterStartPosition);
        oData.GetDataVerif<string>("m_sMapUniqueID", ref m_sMapUniqueID);
        // ROCK_TYPE is applied before NB_ROCK. SetRock zeroes a count only when clearing rock, so
        // the loaded counts land on the loaded types.
        GetArray(oData, m_oBloodQuantity, "BLOOD", SetBlood);
        GetArray(oData, m_iRockType, "ROCK_TYPE", SetRock);
        GetArray(oData, m_iNbRockToDig, "NB_ROCK", SetNbRock);
        GetArray(oData, m_fHeat, "HEAT", SetHeat);
        // Fog states load only when fog of war is on. The reset that follows turns every saved
        // value other than -1 into 0.
        if (MapManager.m_sMapManager.m_bFogOfWar)
        {
            GetArray(oData, m_iFogOfWar, "FOG_OF_WAR_CELL", SetFogOfWar);
            ResetFogOfWarWatcher();
        }

        // Zones are applied through the MapZones overload of SetZone, which sets both flags and
        // their side effects.
        GetArray(oData, m_oMapZonesGrid, "ZONE", SetZone);
    }

    delegate void SetValueGridMap<T>(int iX, int iY, T fValue);

    void GetArray<T>(JObject oData, T[,] oValueArray, string oPrefix, SetValueGridMap<T> oSetValueGridMapFunc)
    {
        string sQuantityToken = oPrefix + "_QUANTITY";
        string sXToken = oPrefix + "_X";
        string sYToken = oPrefix + "_Y";

        // The array is found under GRID_MAP_DATA_ plus the prefix, the key AddArray writes. When
        // it is missing a warning is logged and the grid is left unchanged.
        JArray oJsonArray = oData["GRID_MAP_DATA_" + oPrefix] as JArray;
        if(oJsonArray != null)
        {
            for (int i = 0; i < oJsonArray.Count; ++i)
            {
                JObject oJsonObject = oJsonArray[i] as JObject;
                // Each entry is applied through the setter with its saved x, y and value converted
                // to T, in the column-by-column order AddArray wrote them.
                int iX = oJsonObject[sXToken].ToObject<int>();
                int iY = oJsonObject[sYToken].ToObject<int>();
                oSetValueGridMapFunc(iX, iY, oJsonObject[sQuantityToken].ToObject<T>());
            }       
        }
        else
        {
            Debug.LogWarning("No grid map Data " + oPrefix);
        }
    }
    #endregion
}
