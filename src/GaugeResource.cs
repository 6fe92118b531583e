/*
 * Shows how many of a craft list's required items are available in the inventory, as the summed
 * available count against the summed cost. SetResource copies the cost list, registers
 * OnInventoryChange for each item type, and seeds the gauge. After that, inventory callbacks, the
 * map-load event and enable/disable keep the count current. OnInventoryChange recounts every
 * listed type on each call.
 */
#region

using System.Collections.Generic;
using UnityEngine;

#endregion

public class GaugeResource : Gauge {
    public CraftListGUI m_oCraftlistGUI;
    /// <summary>
    /// A local copy of the cost list. All later counts and callback registrations use this copy,
    /// not the caller's list.
    /// </summary>
    protected CraftList m_oCraftList = new CraftList();

    public virtual void SetResource(CraftList oCraftList) {
        oCraftList.CopyCostTo(m_oCraftList);
        OnInventoryChange();
        if (m_oCraftlistGUI != null) {
            m_oCraftlistGUI.SetList(m_oCraftList, true, CraftListGUI.DisplayType.DISPLAY_INVENTORY_QUANTITY);
        }

        // Totals are summed across all types and are not capped per type. For example, a need of 2
        // wood and 3 stone, with 4 wood and 1 stone available, gives 5 out of 5.
        int iNbNeeded = 0;
        int iNbInInventory = 0;
        foreach (KeyValuePair<ObjectOnMapType, int> keyValuePair in m_oCraftList.m_oObjectOnMapTypeValueList) {
            iNbNeeded += keyValuePair.Value;
            iNbInInventory += Inventory.m_sInventory.GetNbObjectOnMapAvailableToUseInInventory(keyValuePair.Key);
            // When the inventory already holds callbacks for this type, this gauge's handler is
            // removed first, so repeated SetResource or OnEnable calls leave it registered once.
            if (Inventory.m_sInventory.m_oInventoryCallBack.ContainsKey(keyValuePair.Key)) {
                Inventory.m_sInventory.RemoveCallback(keyValuePair.Key, OnInventoryChange);
            }

            Inventory.m_sInventory.AddCallback(keyValuePair.Key, OnInventoryChange);
        }

        SetInitValue(iNbInInventory, iNbNeeded);
    }

    private void OnEnable() {
        MapManager.m_sOnMapLoaded += OnMapLoad;
        if (Inventory.m_sInventory != null) {
            foreach (KeyValuePair<ObjectOnMapType, int> keyValuePair in m_oCraftList.m_oObjectOnMapTypeValueList) {
                if (Inventory.m_sInventory.m_oInventoryCallBack.ContainsKey(keyValuePair.Key)) {
                    Inventory.m_sInventory.RemoveCallback(keyValuePair.Key, OnInventoryChange);
                }

                Inventory.m_sInventory.AddCallback(keyValuePair.Key, OnInventoryChange);
            }
        }
    }

    /// <summary>
    /// Undoes OnEnable and OnMapLoad: it drops the any-change handler, the map-load handler and
    /// each per-type handler.
    /// </summary>
    private void OnDisable() {
        if (Inventory.m_sInventory != null) {
            Inventory.m_sInventory.m_oInventoryAnyChange -= OnInventoryChange;
        }

        MapManager.m_sOnMapLoaded -= OnMapLoad;
        if (Inventory.m_sInventory != null) {
            foreach (KeyValuePair<ObjectOnMapType, int> keyValuePair in m_oCraftList.m_oObjectOnMapTypeValueList) {
                Inventory.m_sInventory.RemoveCallback(keyValuePair.Key, OnInventoryChange);
            }
        }
    }

    private void OnMapLoad() {
        // After a map load, any inventory change triggers a full recount, not only changes to the
        // listed types.
        Inventory.m_sInventory.m_oInventoryAnyChange += OnInventoryChange;
        OnInventoryChange();
    }

    private void OnInventoryChange() {
        int iNbInInventory = 0;
        foreach (KeyValuePair<ObjectOnMapType, int> keyValuePair in m_oCraftList.m_oObjectOnMapTypeValueList) {
            iNbInInventory += Inventory.m_sInventory.GetNbObjectOnMapAvailableToUseInInventory(keyValuePair.Key);
        }

        SetValue(iNbInInventory);
    }
}
