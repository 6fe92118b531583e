/*
 * Detail panel for the selected shop entry, showing its title, description and a
 * "selected/available" count with step buttons and a typed field. Every count change goes through
 * SetCount, which clamps the value and asks the owning list to recompute the total price.
 * SetMarchandShopItem must be called before any count method, because those methods dereference
 * the held item.
 */
using UnityEngine;
using TMPro;

public class MarchandShopItemDesc : MonoBehaviour
{
    public GameObject           m_Root;
    public TextMeshProUGUI      m_oTitle;
    public TextMeshProUGUI      m_oDesc;
    public TextMeshProUGUI      m_oCount;
    public GameObject           m_bBuyButton;
    public GameObject           m_bSellButton;
    public CraftListGUI         m_oTotalPrice;
    /// <summary>
    /// Null until an item is set and again after Reset.
    /// </summary>
    MarchandShopItem            m_oMarchandShopItem;

    public GameObject           m_oIconItem;
    public GameObject           m_oIconAnchor;

    public void OnEnable ()
    {
        // The panel starts hidden each time it is enabled.
        Hide();
    }

    public void SetMarchandShopItem(MarchandShopItem oMarchandShopItem)
    {
        // The previous entry's selection is zeroed first, so it does not stay in the list's total.
        Reset();
        m_oMarchandShopItem = oMarchandShopItem;
        m_oTitle.text = oMarchandShopItem.m_oMarchandShopItemData.GetTitle();
        m_oDesc.text = oMarchandShopItem.m_oMarchandShopItemData.GetDesc();
        // The new entry starts at 1, clamped to its stock, so an entry with nothing available
        // shows 0/0.
        SetCount(1);
    }

    public void Reset()
    {
        if (m_oMarchandShopItem != null)
        {
            SetCount(0);
            m_oMarchandShopItem = null;
        }
    }

    public void Hide()
    {
        m_Root.SetActive(false);
    }

    public void Show()
    {
        m_Root.SetActive(true);
    }

    public void Add()
    {
        // Steps rely on SetCount's clamp: with 95 of 120 selected, AddTen gives 105 and AddHundred
        // gives 195, clamped to 120.
        SetCount(m_oMarchandShopItem.m_oMarchandShopItemData.m_iCountSelected + 1 );
    }

    public void Supress()
    {
        SetCount(m_oMarchandShopItem.m_oMarchandShopItemData.m_iCountSelected - 1 );
    }

    public void AddTen()
    {
        SetCount(m_oMarchandShopItem.m_oMarchandShopItemData.m_iCountSelected + 10 );
    }

    public void AddHundred()
    {
        SetCount(m_oMarchandShopItem.m_oMarchandShopItemData.m_iCountSelected + 100 );
    }

    public void SupressTen()
    {
        // Going below zero clamps to 0.
        SetCount(m_oMarchandShopItem.m_oMarchandShopItemData.m_iCountSelected - 10 );
    }

    public void SupressHundred()
    {
        SetCount(m_oMarchandShopItem.m_oMarchandShopItemData.m_iCountSelected - 100 );
    }

    public void UpdateCount()
    {
        int iCount;
        // Text that is not a plain integer sets 0, including the "selected/available" form this
        // panel writes itself.
        if (int.TryParse(m_oCount.text, out iCount))
        {
            SetCount(iCount);
        }
        else
        {
            SetCount(0);
        }
    }

    public void SetCount(int iCount)
    {
        // The selection is kept between 0 and the entry's available stock.
        m_oMarchandShopItem.m_oMarchandShopItemData.m_iCountSelected = ToolExt.Clamp(iCount, 0, m_oMarchandShopItem.m_oMarchandShopItemData.m_iAvailable);
        m_oCount.text = m_oMarchandShopItem.m_oMarchandShopItemData.m_iCountSelected.ToString()+ "/"+m_oMarchandShopItem.m_oMarchandShopItemData.m_iAvailable.ToString();
        // Without an owning list, the total price is not recomputed.
        if (m_oMarchandShopItem.m_oMarchandShopList != null)
            m_oMarchandShopItem.m_oMarchandShopList.OnQuantitySelectedChange();
    }

    /// <summary>
    /// Rewrites the label only; it neither clamps nor notifies the list.
    /// </summary>
    public void RefresCount()
    {
        if (m_oMarchandShopItem != null)
        {
            m_oCount.text = m_oMarchandShopItem.m_oMarchandShopItemData.m_iCountSelected.ToString()+ "/"+m_oMarchandShopItem.m_oMarchandShopItemData.m_iAvailable.ToString();
        }
    }

    /// <summary>
    /// Only one of the buy and sell buttons is shown at a time.
    /// </summary>
    public void SetSellButton()
    {
        m_bBuyButton.SetActive(false);
        m_bSellButton.SetActive(true);
    }
    public void SetBuyButton()
    {
        m_bBuyButton.SetActive(true);
        m_bSellButton.SetActive(false);
    }

}
