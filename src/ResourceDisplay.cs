using UnityEngine;
using TMPro;

/// <summary>
/// Determines the icon of the resource that need special highlight in the side panel.
/// 挖掘资源的特定便捷图标
/// Also the special count of the resource
/// 同时用图标展示需要某物品的数量（特殊）
/// </summary>
public class ResourceDisplay : MonoBehaviour
{
    /// <summary>
    /// Map object type.
    /// </summary>
    public ObjectOnMapType m_oTypeDisplayed;


    /// <summary>
    /// Label; the text component that shows the quantity of the ressources available.
    /// 标签;组件的文本显示的显示可用的资源
    /// </summary>
    public TextMeshProUGUI m_oTextQuantity;

    #region Unity API
    private void OnEnable()
    {
        // Before the map loads, the handler subscribes to the map-load event instead. The
        // immediate call below then falls through to showing 0 if there is no inventory.
        if (!MapManager.m_bIsMapLoaded)
        {
            MapManager.m_sOnMapLoaded += OnMapLoad;
        }
        else
        {
            Inventory.m_sInventory.m_oInventoryAnyChange += OnInventoryChange;
        }
        OnInventoryChange();
    }

    private void OnDisable()
    {
        if (Inventory.m_sInventory != null)
        {
            Inventory.m_sInventory.m_oInventoryAnyChange -= OnInventoryChange;
        }
        // Unsubscribes from both sources without checking, because removing a handler that is not
        // registered does nothing.
        MapManager.m_sOnMapLoaded -= OnMapLoad;
    }

    private void OnMapLoad()
    {
        Inventory.m_sInventory.m_oInventoryAnyChange += OnInventoryChange;
        OnInventoryChange();
    }
    #endregion

    /// <summary>
    /// When the inventory changes, it updates the display number of the inventory item.
    /// 当库存量的变化，它的刷新显示组字典库存量
    /// </summary>
    private void OnInventoryChange()
    {
        // A type that is missing from the inventory list shows 0.
        if (Inventory.m_sInventory != null && Inventory.m_sInventory.GetObjectTypeList().ContainsKey(m_oTypeDisplayed))
        {
            m_oTextQuantity.text = Inventory.m_sInventory.GetNbObjectOnMapAvailableToUseInInventory(m_oTypeDisplayed).ToString();
        }
        else
        {
            m_oTextQuantity.text = (0).ToString();
        }
    }
}
