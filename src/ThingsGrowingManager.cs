/*
 * Keeps a population of growing map objects topped up. A coroutine wakes at a fixed in-game
 * interval, and while the shared list holds fewer than the minimum it spawns one young object,
 * either beside a randomly chosen existing object or at a random free grid cell. Subclasses supply
 * the object type, how traits pass from mother to child, how growth starts, and hooks that run
 * around each spawn.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

public abstract class ThingsGrowingManager<ObjectOnMapClassType> : MonoBehaviour where ObjectOnMapClassType : ObjectOnMap
{
    #region Interface

    public abstract ObjectOnMapType GetGrowingType();

    public abstract ObjectOnMapType GetGrowingType(ObjectOnMapClassType oObjectOnMapMother);

    public abstract void CopyGrowingType(ObjectOnMapClassType oObjectOnMapMother, ObjectOnMapClassType oObjectOnMapChild);

    public abstract void BeginGrowing(ObjectOnMapClassType oObjectOnMapChild);

    #endregion

    private const int I_MAX_FREE_GROWING_THINGS_POSITION_SEARCH = 5;
    private const int I_NB_CELL_DISTANCE_SEARCH_BEGIN = 4;
    private const float F_NEAR_MOTHER_PORTION = 0.2f;

    /// <summary>
    /// Static, so it is shared by all managers with the same type argument; its count is checked
    /// against the minimum, and its entries serve as mothers.
    /// </summary>
    public static List<ObjectOnMapClassType> m_oGrowingThingsList = new List<ObjectOnMapClassType>();

    public int m_sNbMinGrowingThings = 500;

    /// <summary>
    /// Wait between spawn attempts, derived from half an in-game hour.
    /// </summary>
    private float m_fChildSpawnDeltaTime = DayNight.HourToInGameSecond(0.5f);

    private QuickRandom m_oQuickRandom = new QuickRandom();

	private void OnEnable()
	{
		StartCoroutine(SpawnPlant());
	}

    /// <summary>
    /// Called just before every spawn, and EndSpawnYoung just after, in both branches; both are
    /// empty by default.
    /// </summary>
    public virtual void BeginSpawnYoung()
    {

    }

    public virtual void EndSpawnYoung()
    {

    }


    IEnumerator SpawnPlant()
    {
        while (true)
        {
            yield return new WaitForSeconds(m_fChildSpawnDeltaTime);

            // At most one object is added per wake-up, so a shortfall of 100 takes 100 intervals
            // to fill.
            if (ThingsGrowingManager<ObjectOnMapClassType>.m_oGrowingThingsList.Count < m_sNbMinGrowingThings)
            {
                SpawnYoungPlant();
            }
        }
    }

    public void SpawnYoungPlant()
    {
        BeginSpawnYoung();

        // A random value under F_NEAR_MOTHER_PORTION spawns near a mother. The count check comes
        // first because GetMotherWithFreePosition indexes the list.
        if (ThingsGrowingManager<ObjectOnMapClassType>.m_oGrowingThingsList.Count > 0 && m_oQuickRandom.GetRandom() < F_NEAR_MOTHER_PORTION) // New plant near an existing plant ?
        {
            Vector3 v3PosToSpawn = Vector3.zero;
            ObjectOnMapClassType oGrowingMother = null;
            
            GetMotherWithFreePosition(ref v3PosToSpawn, ref oGrowingMother);
            // The pool object is chosen by the type the mother yields, and traits are copied
            // before it is placed and starts growing.
            ObjectOnMapClassType oGrowingChild = ObjectOnMapManager.m_sObjectOnMapManager.GetFreeGameObject((int)GetGrowingType(oGrowingMother)).GetComponent<ObjectOnMapClassType>();
            CopyGrowingType(oGrowingMother, oGrowingChild);
            oGrowingChild.SetOnMap(v3PosToSpawn);
            BeginGrowing(oGrowingChild);
        }
        else
        {
            PlantRandomPos();
        }
        EndSpawnYoung();
    }

    private void PlantRandomPos()
    {
        // Integer Random.Range excludes the upper bound, so the cell is inside the grid. The
        // nearest plantable cell is then searched again by GetRandomPosAround under its own free
        // test.
        IntVector2 v2RandomPos = new IntVector2(Random.Range(0, GridMap.m_sGridMap.m_iNbWidthSubdiv), Random.Range(0, GridMap.m_sGridMap.m_iNBHeightSubdiv));
        IntVector2 v2ValidRandomPos = GridMap.m_sGridMap.GetNearestFreeBlockFreeToPlant(v2RandomPos); 
        ObjectOnMapClassType oGrowingChild = ObjectOnMapManager.m_sObjectOnMapManager.GetFreeGameObject((int)GetGrowingType()).GetComponent<ObjectOnMapClassType>();
        oGrowingChild.SetOnMap(GetRandomPosAround(v2ValidRandomPos));
        BeginGrowing(oGrowingChild);
    }

    Vector3 GetRandomPosAround(IntVector2 oRandomPos)
    {
        Vector2 v2RandomDir = ToolExt.GetApproxim2DRandomDirection();
        IntVector2 v2PosX = GridMap.m_sGridMap.GetNearestFreeBlock(oRandomPos, GridMap.m_sGridMap.IsFreePositionEvenFromPreviewAndRoad);
        // The offset is applied on x and y only, then clamped to the grid's world bounds; for
        // example, a centre x of 0.3 with an offset of -0.8 gives -0.5, which is clamped to 0.
        Vector3 v3PosToSpawn = GridMap.m_sGridMap.GetCenterCell(v2PosX)
                               + new Vector3(v2RandomDir.x, v2RandomDir.y, 0); // Unity2D
        v3PosToSpawn.x = Mathf.Clamp(v3PosToSpawn.x, 0, GridMap.m_sGridMap.m_fGridWidth);
        v3PosToSpawn.y = Mathf.Clamp(v3PosToSpawn.y, 0, GridMap.m_sGridMap.m_fGridHeight);
        return v3PosToSpawn;
    }

    public void GetMotherWithFreePosition(ref Vector3 vRandomPos, ref ObjectOnMapClassType oGrowingMother)
    {
        // This yields an index from 0 to Count-1; an empty list would make this index out of
        // range.
        oGrowingMother = m_oGrowingThingsList[Random.Range(0, m_oGrowingThingsList.Count)];
        vRandomPos = GetRandomPosAround(oGrowingMother.m_oGridPosition);
    }



}
