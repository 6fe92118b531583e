/*
 * Storage function that keeps moving objects in a 2D slot grid. Subclasses size the grid in
 * InitStoreCell and place each slot in world space through GetPositionInStorage. OnBuildFinished
 * registers the storage with StorageManager and fills a per-type acceptance map from the default
 * categories. IsRoomAvailable and AddObject consult that map and slots, stacking quantity items
 * onto matching stacks before using empty slots. Three flags stop the add and remove methods from
 * running again while already inside themselves. Saving writes one entry per slot; loading queues
 * references, ResolveRef turns them back into objects, and AfterAllObjectOnMapLoad attaches them
 * and positions them.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Text;
using Newtonsoft.Json.Linq;


public abstract class ObjectOnMapFuncStorage : ObjectOnMapFunc
{
	

    public bool m_bSelectTypePanelActive = true;
	public ItemCategory[] m_oItemCategoryListDefaultSelected;
	public ItemCategory[] m_oItemCategoryListDefaultUnselect;
	/// <summary>
	/// Static, so a single comparer instance serves every storage's acceptance map.
	/// </summary>
	public static EnumComparer<ObjectOnMapType> oComparerObjectOnMapType = new EnumComparer<ObjectOnMapType>();
	/// <summary>
	/// Maps each item type to whether this storage accepts it. An empty map at OnBuildFinished
	/// means the defaults should be applied.
	/// </summary>
	public Dictionary< ObjectOnMapType , bool > m_oObjectOnMapTypeAcceptedInStorage = new Dictionary<ObjectOnMapType, bool>(oComparerObjectOnMapType);

	public float m_fFillingPriority = 1;
	public bool m_bClosedStorage = false;
	/// <summary>
	/// Slot grid created by the subclass's InitStoreCell; a null entry is an empty slot.
	/// </summary>
	public ObjectOnMap[,] m_oObjectOnMapStore ;
	/// <summary>
	/// Called with the type of the item that was added, stacked or removed.
	/// </summary>
	public delegate void OnObjectStoreChange(ObjectOnMapType oObjectOnMapType);
	public OnObjectStoreChange m_oOnObjectStoreChangeCallback;
	public SoundName m_oSoundNameAddObject = SoundName.NO_SOUND;
	public SoundName m_oSoundNameRemoveObject = SoundName.NO_SOUND;
	// USED TO SAFE IF THE FUNCTION IS BEING HANDLED
	[HideInInspector]
	public bool m_bInFunctionAddStorage = false;
	[HideInInspector]
	public bool m_bInFunctionRemoveStorage = false;
	[HideInInspector]
	public bool m_bInFunctionRemoveIJStorage =false;

	/// <summary>
	/// Save marker written for an empty slot; ResolveRef reads it back as null.
	/// </summary>
	private const string oEmpty = "Store_Empty";

	private const string oObjectStoredToken = "ObjectStoredName";


	/// <summary>
	/// Awake, and so InitStoreCell, runs before OnEnable, so the slot grid exists when ClearStorage
	/// walks it here.
	/// </summary>
	public override void OnEnable()
	{
		base.OnEnable();
		m_bInFunctionAddStorage = false;
		m_bInFunctionRemoveStorage = false;
		m_bInFunctionRemoveIJStorage = false;
		ClearStorage();
		ObjectOnMapFuncActiveCondition oFuncActiveCondition = GetComponent<ObjectOnMapFuncActiveCondition>();
		if(oFuncActiveCondition!=null)
		{
			oFuncActiveCondition.m_oOnActiveRefreshWhenChanged+=ActiveChange;
		}
	}

	/// <summary>
	/// Left empty and does not call base, so the base map placement does not run for storages.
	/// </summary>
	public override void SetOnMap(Vector3 vPosition)
	{

	}
	
	public override void OnBuildFinished()
	{
		base.OnBuildFinished();
		if(StorageManager.m_sStorageManager!=null)
		{
			StorageManager.m_sStorageManager.AddStorage(this);
		}

		// A non-empty map here came from a save, so the saved choices are kept. Dictionary.Add
		// throws on a repeated key, so a type may appear in only one default category across both
		// lists.
		if(m_oObjectOnMapTypeAcceptedInStorage.Count ==0)
		{
			foreach(ItemCategory oCategory in m_oItemCategoryListDefaultSelected)
			{
				List<ObjectOnMapType> oObjectOnMapList = StorageManager.m_sStorageManager.m_oObjectOnMapTypeByCategory[oCategory];

				foreach(ObjectOnMapType oObjectOnMapType in oObjectOnMapList)
				{
					m_oObjectOnMapTypeAcceptedInStorage.Add(oObjectOnMapType , true);
				}
			}

			foreach(ItemCategory oCategory in m_oItemCategoryListDefaultUnselect)
			{
				List<ObjectOnMapType> oObjectOnMapList = StorageManager.m_sStorageManager.m_oObjectOnMapTypeByCategory[oCategory];
				
				foreach(ObjectOnMapType oObjectOnMapType in oObjectOnMapList)
				{
					m_oObjectOnMapTypeAcceptedInStorage.Add(oObjectOnMapType , false);
				}
			}
		}
	}
	
	/// <summary>
	/// Every stored object is released through the slot-level RemoveObject. Clearing the acceptance
	/// map makes the next OnBuildFinished apply the defaults again.
	/// </summary>
	public override void OnDisable()
	{
		base.OnDisable();
		if(StorageManager.m_sStorageManager!=null)
		{
			StorageManager.m_sStorageManager.RemoveStorage(this);
		}
		
		for( int i = 0 ; i< m_oObjectOnMapStore.GetLength(0) ; i++)
		{
			for( int j = 0 ; j< m_oObjectOnMapStore.GetLength(1) ; j++)
			{
		        if(m_oObjectOnMapStore[i,j] != null)
				{
					ObjectOnMapMoving oObjectMoving = m_oObjectOnMapStore[i,j] as ObjectOnMapMoving;
                    RemoveObject(i, j);
				}
			}
		
		}
		ObjectOnMapFuncActiveCondition oFuncActiveCondition = GetComponent<ObjectOnMapFuncActiveCondition>();
		if(oFuncActiveCondition!=null)
		{
			oFuncActiveCondition.m_oOnActiveRefreshWhenChanged-=ActiveChange;
		}
		m_oObjectOnMapTypeAcceptedInStorage.Clear();
	}

	/// <summary>
	/// The indexer adds the type if it is not yet in the map. Turning a type off evicts each stored
	/// object of that type by calling its RemoveFromStorage; this loop does not null the slot
	/// itself.
	/// </summary>
	public void ChangeObjectOfType( ObjectOnMapType oObjectOnType , bool bActive)
	{
		m_oObjectOnMapTypeAcceptedInStorage[oObjectOnType] = bActive;

		if(!bActive)// if not accepted anymore we are removing the object 
		{
			for( int i= 0 ; i<m_oObjectOnMapStore.GetLength(0) ; i++)
			{
				for( int j = 0 ; j<m_oObjectOnMapStore.GetLength(1) ; j++)
				{
					if(m_oObjectOnMapStore[i,j]!=null && m_oObjectOnMapStore[i,j].GetObjectOnMapType() ==  oObjectOnType )
					{
						ObjectOnMapType oObjectOnMapType = m_oObjectOnMapStore[i,j].GetObjectOnMapType();
						(m_oObjectOnMapStore[i,j] as ObjectOnMapMoving).RemoveFromStorage();
						if(m_oOnObjectStoreChangeCallback!=null)
						{
							m_oOnObjectStoreChangeCallback(oObjectOnMapType);
						}
					}
				}
			}
		}

	}

	public override void OnSelected()
	{
		base.OnSelected();
		// The panel opens only for a finished build.
		if(m_bSelectTypePanelActive )
		{
			if((m_oObjectOnMapLinked as ObjectOnMapBuild).IsBuildFinish())
			{
				StoragePanel.m_sStoragePanel.Show();
				StoragePanel.m_sStoragePanel.SetStorage(this);
			}
		}
	}

	public override void OnUnselected()
	{
		base.OnUnselected();
		if(m_bSelectTypePanelActive && StoragePanel.m_sStoragePanel!=null)
		{
			StoragePanel.m_sStoragePanel.Hide();
		}
	}

	private void ActiveChange()
	{
		StorageManager.m_sStorageManager.RefreshOnStorageActivate();
	}

	private void ClearStorage()
	{
		for( int i= 0 ; i<m_oObjectOnMapStore.GetLength(0) ; i++)
		{
			for( int j = 0 ; j<m_oObjectOnMapStore.GetLength(1) ; j++)
			{
				m_oObjectOnMapStore[i,j] = null;
			}
		}
	}

	public override void Awake()
	{
		base.Awake();
		InitStoreCell();
	}

	public abstract Vector3  GetPositionInStorage(int i , int j);
	public abstract void  InitStoreCell();

	/// <summary>
	/// Types that are missing from the map or set to false are refused. A stackable incoming
	/// quantity item first looks for a stored stack that can absorb it. Otherwise the first empty
	/// slot is used, scanning i and then j. In a 2x3 grid the order is [0,0],[0,1],[0,2],[1,0]. The
	/// chosen slot's world position is returned through the ref parameter.
	/// </summary>
	public virtual bool IsRoomAvailable(ObjectOnMapMoving oObjectToStore, ref Vector3 vFreeSpacePosition)
	{

		if(!(m_oObjectOnMapTypeAcceptedInStorage.ContainsKey(oObjectToStore.GetObjectOnMapType()))|| !m_oObjectOnMapTypeAcceptedInStorage[oObjectToStore.GetObjectOnMapType()])
		{	
			return false;
		}

		if(oObjectToStore is ObjectOnMapQuantityType && (oObjectToStore as ObjectOnMapQuantityType).m_bStackable)
		{
			for( int i= 0 ; i<m_oObjectOnMapStore.GetLength(0) ; i++)
			{
				for( int j = 0 ; j<m_oObjectOnMapStore.GetLength(1) ; j++)
				{
					if(m_oObjectOnMapStore[i,j] != null && m_oObjectOnMapStore[i,j] is ObjectOnMapQuantityType && (m_oObjectOnMapStore[i,j] as ObjectOnMapQuantityType).CanAddObjectOnMapQuantity(oObjectToStore as ObjectOnMapQuantityType))
					{
						vFreeSpacePosition = GetPositionInStorage(i,j);
						return true;
					}
				}
			}
		}

		for( int i = 0 ; i< m_oObjectOnMapStore.GetLength(0) ; i++)
		{
			for( int j = 0 ; j< m_oObjectOnMapStore.GetLength(1) ; j++)
			{
		        if(m_oObjectOnMapStore[i,j] == null)
				{
					vFreeSpacePosition = GetPositionInStorage(i,j);
					return true;
				}
			}
		}



		
	
		return false;
	}
	
	/// <summary>
	/// While the add flag is set, a nested call skips the storing body but still runs the
	/// extra-info callback below. Quantity items merge into the first stackable stored stack that
	/// accepts them, and that stack keeps its slot. Otherwise the object takes the first empty
	/// slot, is told its storage and is moved to that slot's position.
	/// </summary>
	public virtual void AddObject(ObjectOnMapMoving oObjectToStore)
	{	
		if(!m_bInFunctionAddStorage)// SAFETY
		{
			m_bInFunctionAddStorage = true;
			if(oObjectToStore is ObjectOnMapQuantityType)
			{
				ObjectOnMapQuantityType oObjectOnMapQuantityToAdd = oObjectToStore as ObjectOnMapQuantityType;
				for( int i= 0 ; i<m_oObjectOnMapStore.GetLength(0) ; i++)
				{
					for( int j = 0 ; j<m_oObjectOnMapStore.GetLength(1) ; j++)
					{
						if(m_oObjectOnMapStore[i,j] != null && m_oObjectOnMapStore[i,j] is ObjectOnMapQuantityType && (m_oObjectOnMapStore[i,j] as ObjectOnMapQuantityType).m_bStackable && (m_oObjectOnMapStore[i,j] as ObjectOnMapQuantityType).CanAddObjectOnMapQuantity(oObjectOnMapQuantityToAdd))
						{
							(m_oObjectOnMapStore[i,j] as ObjectOnMapQuantityType).AddObjectOnMapQuantity(oObjectOnMapQuantityToAdd);
		    				if(m_oOnObjectStoreChangeCallback!=null)
							{
								m_oOnObjectStoreChangeCallback(m_oObjectOnMapStore[i,j].GetObjectOnMapType());
							}
		    				m_bInFunctionAddStorage = false;
							return;
						}
					}
				}
			}

			for( int i = 0 ; i< m_oObjectOnMapStore.GetLength(0) ; i++)
			{
				for( int j = 0 ; j< m_oObjectOnMapStore.GetLength(1) ; j++)
				{
		        	if(m_oObjectOnMapStore[i,j] == null)
					{
						m_oObjectOnMapStore[i,j] = oObjectToStore;
						oObjectToStore.AddStorage(this);
		       			oObjectToStore.transform.position = GetPositionInStorage(i,j);
						if(m_oOnObjectStoreChangeCallback!=null)
						{
							m_oOnObjectStoreChangeCallback(m_oObjectOnMapStore[i,j].GetObjectOnMapType());
						}
						m_bInFunctionAddStorage = false;
						return;
					}
				}
			}
			// Reached only when neither pass stored the object.
			m_bInFunctionAddStorage = false;
			if(m_oSoundNameAddObject!=SoundName.NO_SOUND)SoundManager.m_sSoundManager.PlayGameSound(m_oSoundNameAddObject , m_oObjectOnMapLinked.GetCenterWorldPos());
		}
		if(m_oObjectOnMapLinked.m_oExtraInfoChange!=null)
		{
			m_oObjectOnMapLinked.m_oExtraInfoChange();
		}
	}
	
	/// <summary>
	/// Matches by reference. The type is read before the slot is cleared because the slot is null
	/// afterwards, and the change callback needs that type.
	/// </summary>
	public virtual void RemoveObject(ObjectOnMapMoving oObjectToStore)
	{
		if(!m_bInFunctionRemoveStorage)// SAFETY
		{
			m_bInFunctionRemoveStorage = true;
			for( int i= 0 ; i<m_oObjectOnMapStore.GetLength(0) ; i++)
			{
				for( int j = 0 ; j<m_oObjectOnMapStore.GetLength(1) ; j++)
				{
					
					if(m_oObjectOnMapStore[i,j] == oObjectToStore)
					{
						ObjectOnMapType oObjectOnMapType = m_oObjectOnMapStore[i,j].GetObjectOnMapType();
						RemoveObject(i,j);
						if(m_oOnObjectStoreChangeCallback!=null)
						{
							m_oOnObjectStoreChangeCallback(oObjectOnMapType);
						}
						m_bInFunctionRemoveStorage = false;
						return;
					}
				}
			}
			m_bInFunctionRemoveStorage = false;
			if(m_oSoundNameRemoveObject!=SoundName.NO_SOUND)SoundManager.m_sSoundManager.PlayGameSound(m_oSoundNameRemoveObject , m_oObjectOnMapLinked.GetCenterWorldPos());
		}
		
	}
	
	/// <summary>
	/// The flag stops a nested call for the same slot from running the release twice. The slot is
	/// nulled after the object is told it left storage.
	/// </summary>
	private void RemoveObject(int i , int j)
	{
		if(!m_bInFunctionRemoveIJStorage)// SAFETY
		{
			m_bInFunctionRemoveIJStorage = true;
			(m_oObjectOnMapStore[i,j] as ObjectOnMapMoving).RemoveFromStorage();
            m_oObjectOnMapStore[i,j] = null;
			m_bInFunctionRemoveIJStorage = false;
		
		}
		if(m_oObjectOnMapLinked.m_oExtraInfoChange!=null)
		{
			m_oObjectOnMapLinked.m_oExtraInfoChange();
		}
	}

	/// <summary>
	/// A quantity item adds its m_iQuantity and any other item adds 1. For example, stacks of 5 and
	/// 3 of the requested type give 8.
	/// </summary>
	public int GetQuantityObjectStore(ObjectOnMapType oObjectOnMapType )
	{
		int iCount = 0;
		
		for( int YIndex = 0 ; YIndex< m_oObjectOnMapStore.GetLength(1) ; YIndex++)
		{
			for( int j = 0 ; j< m_oObjectOnMapStore.GetLength(0) ; j++)
			{
				ObjectOnMap oObjectOnMap =  m_oObjectOnMapStore[j,YIndex];
				if(oObjectOnMap != null && oObjectOnMap.GetObjectOnMapType() == oObjectOnMapType)
				{
					if(oObjectOnMap is ObjectOnMapQuantityType)
					{
						iCount+= (oObjectOnMap as ObjectOnMapQuantityType).m_iQuantity;
					}
					else
					{
						iCount+= 1;
					}
				}
			}
		}
		return iCount;
	}
	/// <summary>
	/// A finished build reports full only when every slot holds a non-quantity item, a full stack
	/// or a non-stackable quantity item. Any empty slot adds to iIndex but not iIndexFull, which
	/// blocks the full message. A grid with zero slots gives 0 == 0 and shows it. An unfinished
	/// build shows the slot count instead; a 2x3 grid shows 6.
	/// </summary>
	public override string GetExtraInfo()
	{
		StringBuilder oStringBuilder = new StringBuilder();
		int iIndex = 0;
		int iIndexFull = 0;
		if(m_oObjectOnMapLinked is ObjectOnMapBuild && (m_oObjectOnMapLinked as ObjectOnMapBuild).IsBuildFinish())
		{
			oStringBuilder.Append(base.GetExtraInfo());
			oStringBuilder.AppendFormat("-----------\n");
			for( int YIndex = 0 ; YIndex< m_oObjectOnMapStore.GetLength(1) ; YIndex++)
			{
				for( int j = 0 ; j< m_oObjectOnMapStore.GetLength(0) ; j++)
				{
					ObjectOnMap oObjectOnMap =  m_oObjectOnMapStore[j,YIndex];
					if(oObjectOnMap != null)
					{
						if(oObjectOnMap is ObjectOnMapQuantityType )
						{
							ObjectOnMapQuantityType oObjectOnMapQuantityType = oObjectOnMap as ObjectOnMapQuantityType;
							if(oObjectOnMapQuantityType.IsFull() || !oObjectOnMapQuantityType.m_bStackable)
							{
								iIndexFull++;
							}
						}
						else
						{
							iIndexFull++;
						}
					
					}
					iIndex++;
				}
			}
			if(iIndex == iIndexFull)
			{
				oStringBuilder.AppendFormat("<color=orange>{0}</color>\n",ScriptLocalization.GUI_STORAGE_FULL);	
			}
		}
		else
		{
			oStringBuilder.AppendFormat("{1} : <color=orange>{0}</color>",m_oObjectOnMapStore.GetLength(0)*m_oObjectOnMapStore.GetLength(1),ScriptLocalization.GUI_STORAGE_SLOT);
		}
		return oStringBuilder.ToString();
	}

	#region GameSave
	/// <summary>
	/// Slots are written in i-then-j order with one entry each, empty slots included, so positions
	/// survive a load.
	/// </summary>
	public override void AddData(JObject oData)
	{
		base.AddData(oData);
		
		JArray oArray = new JArray();
		oData.Add("ObjectsInStorage",oArray);

		for( int i= 0 ; i<m_oObjectOnMapStore.GetLength(0) ; i++)
		{
			for( int j = 0 ; j<m_oObjectOnMapStore.GetLength(1) ; j++)
			{
				JObject oObject = new JObject();
				if(m_oObjectOnMapStore[i,j] != null)
				{
					oObject[oObjectStoredToken] = m_oObjectOnMapStore[i,j].m_sUniqueID;
				}
				else
				{
					oObject[oObjectStoredToken] = oEmpty;
				}
				oArray.Add(oObject);
			}
		}

		oData["m_oObjectOnMapTypeAcceptedInStorage"] = JToken.FromObject(m_oObjectOnMapTypeAcceptedInStorage);
	}
	
	/// <summary>
	/// Entries are read in the same i-then-j order. Entries beyond the grid size are ignored, and
	/// slots beyond a shorter saved array read nothing. The references are only queued until
	/// ResolveRef.
	/// </summary>
	public override void GetData(JObject oData)
	{
		base.GetData(oData);

		JToken oToken;
		if(oData.TryGetValue("ObjectsInStorage",out oToken))
		{
			JArray oArray = oData["ObjectsInStorage"] as JArray;
			int iIndex = 0;
			for( int i = 0 ;i< m_oObjectOnMapStore.GetLength(0) ; i++)
			{
				for( int j = 0 ;j< m_oObjectOnMapStore.GetLength(1) ; j++)
				{
					if(iIndex < oArray.Count)
					{	
						JObject oObject = oArray[iIndex] as JObject;
						ObjectOnMap.m_sObjectOnMapResolve.ReadRefTokenTemp(this,oObject,oObjectStoredToken);
					}
					iIndex++;
				}
				
			}
			
		}

		// Cleared first so that only the saved acceptance choices remain, which also stops
		// OnBuildFinished from applying the defaults.
		m_oObjectOnMapTypeAcceptedInStorage.Clear();
		oData.GetDataVerif("m_oObjectOnMapTypeAcceptedInStorage",ref m_oObjectOnMapTypeAcceptedInStorage);
	}
	
	/// <summary>
	/// Fills m_oObjectOnMapStore from the references queued in GetData, with oEmpty giving a null
	/// slot.
	/// </summary>
	public override void ResolveRef()
	{
		base.ResolveRef();
		ObjectOnMap.m_sObjectOnMapResolve.ResolveBidimensionalArray<ObjectOnMap>(this,oObjectStoredToken,oEmpty,ref m_oObjectOnMapStore);
	}
	
	/// <summary>
	/// The add flag is held during the re-attach, so any AddObject call made meanwhile skips its
	/// body. An object that already reports being in storage is dropped from this grid rather than
	/// attached to a second storage. Any other object is attached and moved to its slot.
	/// </summary>
	public override void AfterAllObjectOnMapLoad()
	{
		base.AfterAllObjectOnMapLoad();
		m_bInFunctionAddStorage = true;
		for( int i = 0 ; i< m_oObjectOnMapStore.GetLength(0) ; i++)
		{
			for( int j = 0 ; j< m_oObjectOnMapStore.GetLength(1) ; j++)
			{
				if(m_oObjectOnMapStore[i,j] != null)
				{
					Error.Assert(m_oObjectOnMapStore[i,j] is ObjectOnMapMoving);
					if((m_oObjectOnMapStore[i,j] as ObjectOnMapMoving).IsInStorage())
					{
						Debug.Log("SAFETY! " + (m_oObjectOnMapStore[i,j] as ObjectOnMapMoving) + " is already in storage");
						m_oObjectOnMapStore[i,j] =null;
					}
					else
					{
						(m_oObjectOnMapStore[i,j] as ObjectOnMapMoving).AddStorage(this);
						m_oObjectOnMapStore[i,j].transform.position = GetPositionInStorage(i,j);
					}
				}
			}
			
		}
		m_bInFunctionAddStorage = false;
		
	}
	#endregion


}
