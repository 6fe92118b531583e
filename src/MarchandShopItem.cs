/*
 * One row of the shop list. It shows an entry's available count, its price and an icon created by
 * the entry. Selecting the row fills and opens the list's description panel and highlights the
 * row.
 */
using UnityEngine;
using TMPro;

public class MarchandShopItem : MonoBehaviour
{   
    public CraftListGUI m_oPrice;
    

    public GameObject m_oAnchor;


    private GameObject m_oIconItem;

    public MarchandShopItemData m_oMarchandShopItemData;

    [HideInInspector]
    public MarchandShopList m_oMarchandShopList;

    public GameObject m_oSelectDisplay;

    public TextMeshProUGUI m_oCountMax;

    /// <summary>
    /// Target size for the icon's larger side.
    /// </summary>
    private float F_ITEM_HEIGHT = 27;

    void OnEnable()
    {
        // A re-enabled row starts unselected, and needs SetShopList again before OnSelect can
        // reach its list.
        m_oMarchandShopList = null;
        DisplaySelect(false);
    }
    void OnDisable()
    {
        if (m_oIconItem != null)
        {
            // Hides the created icon when the row is disabled.
            m_oIconItem.SetActive(false);
        }

    }

    public void SetData(MarchandShopItemData oMarchandShopItemData)
    {
        m_oMarchandShopItemData = oMarchandShopItemData;
        m_oCountMax.text = m_oMarchandShopItemData.m_iAvailable.ToString();
        m_oPrice.SetList(oMarchandShopItemData.m_oPrice, true, CraftListGUI.DisplayType.PREVIEW_QUANTITY | CraftListGUI.DisplayType.AVAILABLE_SHOP_QUANTITY | CraftListGUI.DisplayType.WITH_ICON);
        
        m_oIconItem = oMarchandShopItemData.CreateIcon();
        m_oIconItem.transform.SetParent(m_oAnchor.transform,false);
        m_oIconItem.transform.localPosition = Vector3.zero;
        m_oIconItem.transform.localScale = Vector3.one;
        
        // Scales the anchor so the icon's larger side fits F_ITEM_HEIGHT: a 54 by 30 icon gets
        // scale 0.5.
        float fSize = Mathf.Max(m_oIconItem.GetComponent<RectTransform>().sizeDelta.x, m_oIconItem.GetComponent<RectTransform>().sizeDelta.y);
        m_oAnchor.transform.localScale = (F_ITEM_HEIGHT / fSize) * Vector2.one;
    }

    public void SetShopList(MarchandShopList oMarchandShopList)
    {
        m_oMarchandShopList = oMarchandShopList;
    }

    public void OnSelect()
    {
        m_oMarchandShopList.m_oMarchandShopItemDesc.SetMarchandShopItem(this);        
        m_oMarchandShopList.m_oMarchandShopItemDesc.Show();
        m_oMarchandShopList.DisplaySelect(this);
    }

    public void DisplaySelect(bool bSelect)
    {
        m_oSelectDisplay.SetActive(bSelect);
    }
}
