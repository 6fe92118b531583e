/*
 * Shows one selectable recipe in the craft panel's list by its products. SetReceipe stores the
 * recipe and its index, and OnClick passes both to CraftPanel.SelectReceipe.
 */
using UnityEngine;


public class CraftReceipeGUI : MonoBehaviour {

    public CraftListGUI m_oCraftListGUI;
    [HideInInspector]
    public CraftReceipe m_oCraftReceipe;
    /// <summary>
    /// Position of the recipe in the crafter's recipe array; the panel compares it with the current
    /// selection.
    /// </summary>
    int m_iIndexReceipe;

    public void SetReceipe(CraftReceipe oCraftReceipe,int iIndex)
    {
        m_oCraftReceipe = oCraftReceipe;
        m_oCraftListGUI.SetList(oCraftReceipe.m_fCraftProduce, false, CraftListGUI.DisplayType.ICON | CraftListGUI.DisplayType.COMPARE_MAP_INFO);
        m_iIndexReceipe = iIndex;
    }

    public void OnClick()
    {
        CraftPanel.m_sCraftPanel.SelectReceipe(m_oCraftReceipe, m_iIndexReceipe);
    }

}
