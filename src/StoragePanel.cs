/*
 * Lists the object types a storage accepts as pooled UI items and lets the player toggle which
 * types it takes, one at a time or all at once. SetStorage rebuilds the list for a new storage and
 * moves the event subscriptions to it. A quantity change refreshes only the matching items, and
 * the panel hides itself when the storage's map object is disabled. The static m_sStoragePanel
 * points to the enabled instance.
 */
using UnityEngine;
using System.Collections.Generic;

public class StoragePanel : InGamePanel 
{
	public GameListView m_oItemList;
	public PoolManager m_oPoolItem;

	private ObjectOnMapFuncStorage m_oStorage;
	public static StoragePanel m_sStoragePanel;

	public GUIFollowIngame m_oGUIFollowIngame;
	
	public Object2DInputEvent m_oScrollItemMask;

	public TMPro.TextMeshProUGUI m_oTextTitle;

	public override void OnEnable()
	{
		base.OnEnable();

		m_sStoragePanel = this;
	}

	public override void OnDisable()
	{
		base.OnDisable();
		
		// Passes !enabled, so list items are removed only when the component's enabled flag is
		// false at this point; the pool is freed in both cases.
		Reset(! enabled);	

		m_sStoragePanel = null;

		if(m_oStorage != null)
		{
			m_oStorage.GetObjectOnMapAttach().m_oCallbackOnDisable -= OnStorageDisable;
			m_oStorage.m_oOnObjectStoreChangeCallback -= OnObjectStoreChange;			
		}
	}

	public override void Hide()
	{
		base.Hide();

		if(m_oStorage != null)
		{
			m_oStorage.GetObjectOnMapAttach().m_oCallbackOnDisable -= OnStorageDisable;
			m_oStorage.m_oOnObjectStoreChangeCallback -= OnObjectStoreChange;			
		}
	}
	
	private void Reset(bool bRemoveItemGameListView)
	{
		if(bRemoveItemGameListView)
		{
			m_oItemList.RemoveAllItem();
		}

		m_oPoolItem.FreeAll();
	}
	
	public void SetStorage(ObjectOnMapFuncStorage oStorage)
	{
		// Clears the old items and unhooks the previous storage before subscribing to the new one,
		// so events from a storage no longer shown don't reach this panel.
		Reset(true);

		if(m_oStorage != null)
		{
			m_oStorage.GetObjectOnMapAttach().m_oCallbackOnDisable -= OnStorageDisable;
			m_oStorage.m_oOnObjectStoreChangeCallback -= OnObjectStoreChange;
		}

		m_oTextTitle.text = InfoManager.m_sInfoManager.GetTitle(oStorage.GetObjectOnMapAttach().GetObjectOnMapType());

		m_oGUIFollowIngame.SetObjectToFollow(oStorage.gameObject);

		m_oStorage = oStorage;
		
		oStorage.GetObjectOnMapAttach().m_oCallbackOnDisable += OnStorageDisable;
		m_oStorage.m_oOnObjectStoreChangeCallback += OnObjectStoreChange;

		// Creates one pooled item per accepted type, using the dictionary value as its starting
		// active flag.
		foreach(KeyValuePair<ObjectOnMapType, bool> oKeyValuePair in oStorage.m_oObjectOnMapTypeAcceptedInStorage)
		{ 
			GameObject oItemObject = m_oPoolItem.GetFreeGameObject(0);

			StorageUIItem oStorageUIItem = oItemObject.GetComponent<StorageUIItem>();

			oStorageUIItem.SetObjectOnMapType(this, m_oStorage, oKeyValuePair.Key, oKeyValuePair.Value);

			m_oItemList.AddITem(oItemObject);
		}

		m_oItemList.ResetScrollBegin();
	}

	private void OnStorageDisable(ObjectOnMap oObjectOnMap)
	{
		Hide();
	}

	void OnObjectStoreChange(ObjectOnMapType oObjectOnMapType)
	{
		foreach(GameObject oItemObject in m_oItemList.m_oItemList)
		{
			StorageUIItem oStorageUIItem = oItemObject.GetComponent<StorageUIItem>();

			if(oStorageUIItem.m_oObjectOnMapType == oObjectOnMapType)
			{
				oStorageUIItem.RefreshQuantity();
			}
		}
	}

	public void OnClickOnItem(StorageUIItem oStorageUIItem)
	{
		// Flips the item's flag and passes it to the storage before redrawing, so the UI and the
		// storage agree.
		oStorageUIItem.m_bTypeActive = ! oStorageUIItem.m_bTypeActive;

		m_oStorage.ChangeObjectOfType(oStorageUIItem.m_oObjectOnMapType, oStorageUIItem.m_bTypeActive);
		
		oStorageUIItem.RefreshDisplay();
	}

	public void None()
	{
		SetAll(false);
	}

	public void All()
	{
		SetAll(true);
	}

	private void SetAll(bool bActive)
	{
		foreach(GameObject oItemObject in m_oItemList.m_oItemList)
		{
			StorageUIItem oStorageUIItem = oItemObject.GetComponent<StorageUIItem>();

			oStorageUIItem.m_bTypeActive = bActive;

			m_oStorage.ChangeObjectOfType(oStorageUIItem.m_oObjectOnMapType, bActive);
			
			oStorageUIItem.RefreshDisplay();
		}
	}	
}
