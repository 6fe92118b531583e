/*
 * One row of the storage panel for a single object type. It shows the type's title, icon, stored
 * quantity and active marker, and passes clicks to the owning panel, which toggles the type.
 */
using UnityEngine;
using UnityEngine.UI;

public class StorageUIItem : MonoBehaviour 
{
	[HideInInspector]
	private StoragePanel m_oStoragePanel;
	[HideInInspector]
	public ObjectOnMapType m_oObjectOnMapType;
	[HideInInspector]
	public bool m_bTypeActive;
	public CraftListGUI m_oCraflist;
	public GameObject m_oDisplayActive;
	public TMPro.TextMeshProUGUI m_oTitle;
	public Object2DInputEvent m_oInput;
	private ObjectOnMapFuncStorage m_oStorage;
	public TMPro.TextMeshProUGUI m_oQuantity;

	public void SetObjectOnMapType(StoragePanel oPanel, ObjectOnMapFuncStorage oStorage, ObjectOnMapType oObjectOnMapType, bool bactive)
	{
		m_oStoragePanel = oPanel;
		m_oObjectOnMapType = oObjectOnMapType;
		m_bTypeActive = bactive;
		m_oStorage = oStorage;

		// Replaces any mask left from an earlier use of this pooled item with the panel's scroll
		// mask.
		m_oInput.m_oMaskInverseList.Clear();
		m_oInput.m_oMaskInverseList.Add(oPanel.m_oScrollItemMask);

		RefreshDisplay();
	}
	
	public void RefreshQuantity()
	{
		int iQuantity = m_oStorage.GetQuantityObjectStore(m_oObjectOnMapType);
		
		m_oQuantity.text = iQuantity.ToString();

		// The quantity is black when items are stored and gray at zero or below.
		if(iQuantity > 0)
			m_oQuantity.color = Color.black;		
		else
			m_oQuantity.color = Color.gray;
	}

	public void RefreshDisplay() 
	{
		m_oDisplayActive.SetActive( m_bTypeActive );
		
		m_oCraflist.SetList(new CraftList(m_oObjectOnMapType), false, CraftListGUI.DisplayType.SHOW_TYPE_QUANTITY_MEMORIZED);
		
		m_oTitle.text = InfoManager.m_sInfoManager.GetTitle( m_oObjectOnMapType );

		RefreshQuantity();
	}

	void OnClick()
	{
		m_oStoragePanel.OnClickOnItem(this);
	}
}
