/*
 * Registry of storage functions kept sorted by filling priority and reachable through the static
 * m_sStorageManager set in Awake. A category-to-type map is built once from the item database.
 * FindClosestEmptyStorage filters storages that are active and have room, then picks the nearest
 * by grid distance and returns the free position that storage reported.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class StorageManager : MonoBehaviour 
{
	public List<ObjectOnMapFuncStorage> m_oStorageList;
	private List<ObjectOnMapFuncStorage> m_pTempListStorage         = new List<ObjectOnMapFuncStorage>();
	private List<Vector3>                 m_pTempListStoragePosition = new List<Vector3>();

	/// <summary>
	/// Guards Init so calls after Awake do not add every type a second time.
	/// </summary>
	private bool                        m_btemCategoryInit = false;
	public  Dictionary<ItemCategory, List<ObjectOnMapType>> m_oObjectOnMapTypeByCategory = new Dictionary<ItemCategory, List<ObjectOnMapType>>();

	public static StorageManager m_sStorageManager; 

	public StorageManager.OnNewStorageAdded m_oOnNewStorageAddedCallBack;

	private void Awake()
	{
		m_sStorageManager = this;
		Init();
	}

	public void Init()
	{
		if ( m_btemCategoryInit == false )
		{
			m_btemCategoryInit = true;
			// Groups every item type under its _ITEM_CATEGORY, creating each category's list the
			// first time the category appears.
			foreach ( KeyValuePair<ObjectOnMapType, ItemsDataRow> oData in ItemsDataBase.Instance.Rows )
			{
				if ( m_oObjectOnMapTypeByCategory.ContainsKey(oData.Value._ITEM_CATEGORY)==false )
				{
					m_oObjectOnMapTypeByCategory.Add( oData.Value._ITEM_CATEGORY, new List<ObjectOnMapType>() );
				}

				m_oObjectOnMapTypeByCategory[oData.Value._ITEM_CATEGORY].Add( oData.Key );
			}
		}
	}

	private void OnDestroy()
	{
		m_sStorageManager = null;

		// Iterates a copy because RemoveStorage mutates m_oStorageList.
		List<ObjectOnMapFuncStorage> tempList = new List<ObjectOnMapFuncStorage>( m_oStorageList );
		foreach ( ObjectOnMapFuncStorage oObjectOnMapStorage in tempList )
		{
			RemoveStorage( oObjectOnMapStorage );
		}
	}

	public void AddStorage( ObjectOnMapFuncStorage oObjectOnMapStorage )
	{
		m_oStorageList.Add( oObjectOnMapStorage );
		m_oStorageList.Sort( delegate(ObjectOnMapFuncStorage p1, ObjectOnMapFuncStorage p2)
		{
			// The negated comparison sorts by descending priority; for example 1, 3, 2 becomes 3,
			// 2, 1. List.Sort is unstable, so equal priorities may swap.
			return -p1.m_fFillingPriority.CompareTo(p2.m_fFillingPriority);
		});
		if ( m_oOnNewStorageAddedCallBack != null )
		{
			m_oOnNewStorageAddedCallBack();
		}
	}

	public void RemoveStorage( ObjectOnMapFuncStorage oObjectOnMapStorage )
	{
		m_oStorageList.Remove( oObjectOnMapStorage );
	}

	//A different function have been call to set a refresh for need making this storage active.
	public void RefreshOnStorageActivate()
	{
		if ( m_oOnNewStorageAddedCallBack != null )
		{
			m_oOnNewStorageAddedCallBack();
		}
	}

	public delegate void OnNewStorageAdded();

	//This function find the closest storage to where the object is grid position
	public ObjectOnMapFuncStorage FindClosestEmptyStorage( ObjectOnMapMoving oObjectToStore , ref Vector3 vFreeSpacePosition )
	{
		m_pTempListStorage.Clear();
		m_pTempListStoragePosition.Clear();
		foreach ( ObjectOnMapFuncStorage oStorage in m_oStorageList )
		{
			// IsRoomAvailable writes a candidate free position into vFreeSpacePosition, which is
			// saved in a parallel list with each storage that passes.
			if ( (oStorage.GetObjectOnMapAttach() as ObjectOnMapGrid).m_bIsFunctionActive && oStorage.IsRoomAvailable( oObjectToStore , ref vFreeSpacePosition ) && oStorage.GetObjectOnMapAttach().isActiveAndEnabled == true )
			{
				m_pTempListStorage.Add( oStorage );
				m_pTempListStoragePosition.Add( vFreeSpacePosition );
			}
		}

		ObjectOnMapFuncStorage oClosestStorage = null;
		int iClosestDist = int.MaxValue;
		int i = 0;
		foreach ( ObjectOnMapFuncStorage oStorage in m_pTempListStorage )
		{
			int iTempCellDist = oStorage.GetObjectOnMapAttach().m_oGridPosition.CityBlockDistance( oObjectToStore.m_oGridPosition );
			// Strict comparison keeps the earlier entry on ties, which is the higher-priority
			// storage given the sort order. The winning storage's saved position is written back
			// to the caller, and the result is null when nothing qualifies.
			if ( iTempCellDist < iClosestDist )
			{
				iClosestDist      = iTempCellDist;
				oClosestStorage   = oStorage;
				vFreeSpacePosition = m_pTempListStoragePosition[i];
			}
			++i;
		}

		return oClosestStorage;
	}
}
