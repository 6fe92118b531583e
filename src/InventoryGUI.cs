/*
 * Shows the player's inventory as a grid of icons and rebuilds it on every inventory change and on
 * map load. It keeps one icon per item type in m_oIconList and takes new icons from the
 * ObjectOnMapIcons pool. Icons are grouped by item category in the order of
 * m_oCategoryPosListUser, sorted by type value within each category, and laid out row by row.
 * Icons for types no longer shown are released. Each icon is click-subscribed and added to the
 * full-screen input mask, and a click forwards its type and a per-icon selection index to
 * MapBuilderInteraction.
 */
using AdvancedInspector;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;
using TMPro;

public class InventoryGUI : MonoBehaviour
{
    /// <summary>
    /// Horizontal step between icons and vertical step between rows, added to the world position of
    /// this transform.
    /// </summary>
    const float F_DELTA_X = 37;
    const float F_DELTA_Y = 55;

    bool m_bApplicationIsQuiting = false;

    static Color m_oColorTextDefault = Color.white;

    /// <summary>
    /// Used as I_NB_ICON_PER_LINE + 5 in the layout, so a row wraps after 16 icons.
    /// </summary>
    const int I_NB_ICON_PER_LINE = 10;

    static public EnumComparer<ObjectOnMapType> m_oComparerObjectOnMapType = new EnumComparer<ObjectOnMapType>();


    /// <summary>
    /// Types that are never shown, even when held.
    /// </summary>
    [SerializeField]
    private List<ObjectOnMapType> m_oRessourceExcludeFromDisplay = new List<ObjectOnMapType>();

    /// <summary>
    /// Layout entry for one category. Its position in the user list sets the display order.
    /// m_bNextLine starts a new row after the category if the current row holds icons.
    /// </summary>
    [System.Serializable]
    public class CategoryPos
    {
        public ItemCategory m_oItemCategory;
        public bool m_bNextLine;

        public List<IconInventory> m_oIconListCat = new List<IconInventory>();

        public CategoryPos()
        {
        }

        public CategoryPos(ItemCategory oItemCategory, bool bNextLine)
        {
            this.m_oItemCategory = oItemCategory;
            this.m_bNextLine = bNextLine;
        }
    }

    public List<CategoryPos> m_oCategoryPosListUser = new List<CategoryPos>();
    /// <summary>
    /// Lookup by category over the same entry objects held in m_oCategoryPosListUser.
    /// </summary>
    Dictionary<ItemCategory, CategoryPos> m_oCategoryPosDictionnary = new Dictionary<ItemCategory, CategoryPos>();

    /// <summary>
    /// m_bUsed marks icons placed during the current rebuild, and unmarked ones are released
    /// afterwards. m_iIndexSelected is passed by ref on click, so its value persists between clicks
    /// on the same icon.
    /// </summary>
    public class IconInventory
    {
        public GameObject m_oIcon;
        public bool m_bUsed;
        public ObjectOnMapType m_oObjectOnMapType;
        public int m_iIndexSelected;

        public IconInventory(GameObject oIcon, bool bUsed, ObjectOnMapType oObjectOnMapType)
        {
            this.m_oIcon = oIcon;
            this.m_bUsed = bUsed;
            this.m_oObjectOnMapType = oObjectOnMapType;
        }
    }

    /// <summary>
    /// One icon per item type, kept across rebuilds until the type stops being shown.
    /// </summary>
    Dictionary<ObjectOnMapType, IconInventory> m_oIconList = new Dictionary<ObjectOnMapType, IconInventory>();

    void OnEnable()
    {
        Inventory.m_sInventory.m_oInventoryAnyChange += OnInventoryChange;
        m_bApplicationIsQuiting = false;
        MapManager.m_sOnMapLoaded += OnMapLoad;

        // On re-enable, existing icons are resubscribed. The -= before += prevents a double
        // subscription, and the Contains check prevents duplicate mask entries.
        if (MapBuilderInteraction.m_sMapEditorInteraction != null)
        {
            foreach (var oIconInventory in m_oIconList)
            {
                Object2DInputEvent oInputEvent = oIconInventory.Value.m_oIcon.GetComponent<Object2DInputEvent>();
                oInputEvent.CallbackOnClick -= OnClick;
                oInputEvent.CallbackOnClick += OnClick;
                if (!MapBuilderInteraction.m_sMapEditorInteraction.m_oInputFullScreen.m_oMaskList.Contains(oInputEvent))
                {
                    MapBuilderInteraction.m_sMapEditorInteraction.m_oInputFullScreen.m_oMaskList.Add(oInputEvent);
                }
            }
        }

        InitItemCategoryOrder();
    }

    void OnDisable()
    {
        if (MapBuilderInteraction.m_sMapEditorInteraction != null)
        {
            foreach (var oIconInventory in m_oIconList)
            {
                oIconInventory.Value.m_oIcon.GetComponent<Object2DInputEvent>().CallbackOnClick -= OnClick;
                MapBuilderInteraction.m_sMapEditorInteraction.m_oInputFullScreen.m_oMaskList.Remove(oIconInventory.Value.m_oIcon.GetComponent<Object2DInputEvent>());
            }
        }

        if (Inventory.m_sInventory != null)
        {
            Inventory.m_sInventory.m_oInventoryAnyChange -= OnInventoryChange;
        }

        MapManager.m_sOnMapLoaded -= OnMapLoad;
    }

    void OnMapLoad()
    {
        OnInventoryChange();
        InitItemCategoryOrder();
    }

    /// <summary>
    /// Built only once. User entries go in first, then an entry without a line break is appended
    /// for every category from 0 up to NB_CATEGORY-1 that is missing, so those categories come
    /// after the user-ordered ones. A category listed twice by the user makes Add throw.
    /// </summary>
    void InitItemCategoryOrder()
    {
        if (m_oCategoryPosDictionnary.Count == 0)
        {
            foreach (var oCategoryPos in m_oCategoryPosListUser)
            {
                m_oCategoryPosDictionnary.Add(oCategoryPos.m_oItemCategory, oCategoryPos);
            }

            for (int i = 0; i < (int)ItemCategory.NB_CATEGORY; i++)
            {                
                if (!m_oCategoryPosDictionnary.ContainsKey((ItemCategory)i))
                {
                    CategoryPos oCategoryPos = new CategoryPos((ItemCategory)i, false);
                    m_oCategoryPosListUser.Add(oCategoryPos);
                    m_oCategoryPosDictionnary.Add(oCategoryPos.m_oItemCategory, oCategoryPos);
                }
            }
        }
    }


    /// <summary>
    /// Once this is set, OnInventoryChange clears the category lists and does nothing more.
    /// </summary>
    void OnApplicationQuit()
    {
        m_bApplicationIsQuiting = true;
    }
    
    void OnInventoryChange()
    {
        // The category lists are cleared even when the guard below fails, which leaves the grid
        // groups empty.
        foreach (var oCategoryPos in m_oCategoryPosListUser)
        {
            oCategoryPos.m_oIconListCat.Clear();
        }

        if (ObjectOnMapManager.m_sObjectOnMapManager != null && ObjectOnMapManager.m_sObjectOnMapManager.m_bInit && !LoadingLevelState.IsSceneUnloading() && MapManager.m_bIsMapLoaded && !m_bApplicationIsQuiting)
        {
            // Every icon starts the rebuild unused. Types not reached in the loop below stay
            // unused and are released at the end.
            foreach (var oIconInventory in m_oIconList)
            {
                oIconInventory.Value.m_bUsed = false;
            }

            foreach (KeyValuePair<ObjectOnMapType, int> oObjectOnMap in Inventory.m_sInventory.GetObjectTypeList())
            {
                if (m_oRessourceExcludeFromDisplay.Contains(oObjectOnMap.Key))
                {
                    continue;
                }

                if(!ItemsDataBase.Instance.Rows.ContainsKey(oObjectOnMap.Key))
                {
                    Debug.LogWarning("ItemsDataBase.Instance.Rows not cointining : " + oObjectOnMap.Key);
                }

                // The count shown is the amount available to use. A count of zero, or an item
                // flagged _InCrate, keeps the type off the grid.
                int iNBObjectOnMapInInventory = Inventory.m_sInventory.GetNbObjectOnMapAvailableToUseInInventory(oObjectOnMap.Key);
                if (!ItemsDataBase.Instance.Rows[oObjectOnMap.Key]._InCrate && iNBObjectOnMapInInventory != 0)
                {
                    GameObject oIcon = null;
                    bool bAlreadyCreated = false;
                    if (m_oIconList.ContainsKey(oObjectOnMap.Key))
                    {
                        oIcon = m_oIconList[oObjectOnMap.Key].m_oIcon;
                        m_oIconList[oObjectOnMap.Key].m_bUsed = true;
                        bAlreadyCreated = true;
                    }
                    else
                    {
                        // Only a newly pooled icon is subscribed and masked here. Reused icons
                        // keep the subscription and mask entry they already have.
                        oIcon = ObjectOnMapIcons.m_sObjectOnMapIcons.GetFreeGameObject((int)oObjectOnMap.Key, true);
                        oIcon.GetComponent<Object2DInputEvent>().CallbackOnClick += OnClick;
                        MapBuilderInteraction.m_sMapEditorInteraction.m_oInputFullScreen.m_oMaskList.Add(oIcon.GetComponent<Object2DInputEvent>());
                    }

                    // Reparented with worldPositionStays false and scale reset to one, so pooled
                    // icons fit into this grid.
                    oIcon.transform.SetParent(transform, false);
                    oIcon.transform.localScale = Vector3.one;

                    var oObjectOnMapIcon = oIcon.GetComponent<ObjectOnMapIcon>();
                    oObjectOnMapIcon.SetGUI();
                    oObjectOnMapIcon.DisplayText(ObjectOnMapIcon.TextPosition.BOTTOM);
                    oObjectOnMapIcon.SetObjectOnMapType(oObjectOnMap.Key, true, false);                    
                    TextMeshProUGUI text = oObjectOnMapIcon.GetText(ObjectOnMapIcon.TextPosition.BOTTOM);
                    text.color = m_oColorTextDefault;
                    text.text = iNBObjectOnMapInInventory.ToString();
                    
                    if (!bAlreadyCreated)
                    {
                        m_oIconList.Add(oObjectOnMap.Key, new IconInventory(oIcon, true, oObjectOnMap.Key));
                    }

                    ItemCategory oItemCategory = ItemsDataBase.Instance.Rows[oObjectOnMap.Key]._ITEM_CATEGORY;
                    // Relies on the item's category being in the dictionary, which
                    // InitItemCategoryOrder guarantees for categories below NB_CATEGORY.
                    m_oCategoryPosDictionnary[oItemCategory].m_oIconListCat.Add(m_oIconList[oObjectOnMap.Key]);
                    
                    
                }
            }


            foreach (var oCategoryPos in m_oCategoryPosListUser)
            {
                // Sorting by enum value keeps the order within a category independent of the order
                // in which the inventory is enumerated.
                oCategoryPos.m_oIconListCat = oCategoryPos.m_oIconListCat.OrderBy(c => (int)c.m_oObjectOnMapType).ToList();
            }

            // iIndex counts icons on the current row and carries over between categories unless
            // m_bNextLine breaks the row. Example: category A places 3 icons at x = 0, 37 and 74
            // with m_bNextLine false, so category B starts at x = 111 on the same row.
            float fX = 0;
            float fY = 0;
            int iIndex = 0;

            foreach (var oCategoryPos in m_oCategoryPosListUser)
            {
                foreach (var oIcon in oCategoryPos.m_oIconListCat)
                {
                    // y is subtracted, so each new row sits 55 units lower.
                    oIcon.m_oIcon.transform.position = transform.position + new Vector3(fX, -fY);
                    fX += F_DELTA_X;
                    iIndex++;
                    // After the 16th icon, iIndex is 16, which is greater than 15, so x resets and
                    // y grows by 55.
                    if (iIndex > I_NB_ICON_PER_LINE + 5)
                    {
                        iIndex = 0;
                        fX = 0;
                        fY += F_DELTA_Y;
                    }
                }

                // The break applies only when the row holds icons, so a category that ends exactly
                // at a wrap, or is empty, adds no blank row.
                if (iIndex > 0)
                {
                    if (oCategoryPos.m_bNextLine)
                    {
                        iIndex = 0;
                        fX = 0;
                        fY += F_DELTA_Y;
                    }
                }
            }

            // The keys are collected first because removing entries while enumerating m_oIconList
            // would throw.
            HashSet<ObjectOnMapType> oTypeToDestroy = new HashSet<ObjectOnMapType>();
            foreach (var oType in m_oIconList)
            {   
                if(!oType.Value.m_bUsed)
                {
                    oTypeToDestroy.Add(oType.Key);
                }
            }

            foreach (ObjectOnMapType oType in oTypeToDestroy)
            {
                IconInventory oIcon = m_oIconList[oType];
                // Each released icon is deactivated, unsubscribed, unmasked and dropped from the
                // map. If its type returns later, a fresh icon is taken from the pool.
                oIcon.m_oIcon.SetActive(false);
                oIcon.m_oIcon.GetComponent<Object2DInputEvent>().CallbackOnClick -= OnClick;
                MapBuilderInteraction.m_sMapEditorInteraction.m_oInputFullScreen.m_oMaskList.Remove(oIcon.m_oIcon.GetComponent<Object2DInputEvent>());
                m_oIconList.Remove(oType);
            }
        }
    }


    /// <summary>
    /// Finds the clicked entry by a linear scan that compares icon objects.
    /// </summary>
    void OnClick(Object2DInputEvent oInput)
    {
        IconInventory oIconInventory = null;
        foreach (KeyValuePair<ObjectOnMapType, IconInventory> aKeyValue in m_oIconList)
        {
            if (aKeyValue.Value.m_oIcon == oInput.gameObject)
            {
                oIconInventory = aKeyValue.Value;
                break;
            }
        }

        MapBuilderInteraction.m_sMapEditorInteraction.OnClickObjectInventoryUI(oIconInventory.m_oObjectOnMapType, ref oIconInventory.m_iIndexSelected);        
    }
}
