/*
 * Displays one entry of a crafter's queue inside CraftPanel: its repeat count, its product, its
 * progress and whether the crafter can afford to start it. SetCraftQueue binds the entry and the
 * crafter, then starts a coroutine that polls progress every 0.05 s. Reorder and cancel actions go
 * through CraftPanel's static instance, which rebuilds every row.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using TMPro;

public class CraftQueueGUI : MonoBehaviour{

    CraftQueue m_oCraftQueue;
    ObjectOnMapCrafter m_oCrafter;
    public Text m_oProgression;
    public Image m_oProgressionFill;
    public TextMeshProUGUI m_oRepeat;
    public CraftListGUI m_oCraftListGUI;
    public TextMeshProUGUI m_oProductDesc;
    public GameObject m_oNotEnoughResources;
    public int m_iIndexInCraftQueue;
    public GameObject m_oArrowUp;
    public GameObject m_oArrowDown;
    
    public void SetCraftQueue(CraftQueue oCraftQueue,ObjectOnMapCrafter oCrafter)
    {
        m_oCrafter = oCrafter;
        m_oCraftQueue = oCraftQueue;
        CraftReceipe oReceipe = oCrafter.GetReceipeOfCraftQueue(oCraftQueue);

        if (oCraftQueue.m_iNbCopy < 0)
            m_oRepeat.text = ScriptLocalization.CRAFT_QUEUE_REPEAT_INFINITE;
        else
        {
            // The copy count is in packs, so the label shows items: 3 copies with pack size 5
            // reads "X15", or the short maintain label followed by "15".
            int iNbDisplay = oCraftQueue.m_iNbCopy * oReceipe.m_fCraftProduce.GetNbOneType();
            string sNbCopy = iNbDisplay.ToString();
            if (oCraftQueue.m_bAtLeast)
                m_oRepeat.text = ScriptLocalization.CRAFT_MAINTAIN_SHORT + " " + sNbCopy;
            else
                m_oRepeat.text = "X" + sNbCopy;
        }

        m_oCraftListGUI.SetList(oReceipe.m_fCraftProduce, false, CraftListGUI.DisplayType.ICON | CraftListGUI.DisplayType.PRODUCE | CraftListGUI.DisplayType.COMPARE_MAP_INFO);
        ObjectOnMapType eObjectToCraft = oReceipe.m_fCraftProduce.GetOneType();
        if(eObjectToCraft != ObjectOnMapType.NO_OBJECT)
            m_oProductDesc.text = ObjectOnMapManager.m_sObjectOnMapManager.AccessNextFreeGameObject((int)eObjectToCraft).GetComponent<ObjectOnMap>().GetTitle();
        // Each call starts a new polling loop; Unity stops it when the row's object is disabled or
        // destroyed.
        StartCoroutine(UpdateProgress());

        UpdateArrowReorder();
    }

    IEnumerator UpdateProgress()
    {
        while (true)
        {
            // The completion fraction is truncated to a whole percent: 0.457 shows "45%".
            m_oProgression.text = ((int)(m_oCraftQueue.m_fCompletion * 100)).ToString() + "%";
            m_oProgressionFill.fillAmount = m_oCraftQueue.m_fCompletion;
            if(m_oCraftQueue.m_fCompletion == 0)
            {
                // The warning appears only for an entry that has not started (completion exactly
                // 0), that the crafter cannot afford, and that is not the entry the crafter has
                // already started.
                if (m_oCrafter.CanAfford(m_oCraftQueue.m_iCraftReceipeIndex) || m_oCrafter.m_oCraftQueueStarted == m_oCraftQueue)
                    m_oNotEnoughResources.gameObject.SetActive(false);
                else
                    m_oNotEnoughResources.gameObject.SetActive(true);
            }
            else
                m_oNotEnoughResources.gameObject.SetActive(false);
            yield return new WaitForSeconds(0.05f);
        }
    }

    public void UpdateArrowReorder()
    {
        m_oArrowUp.SetActive(false);
        m_oArrowDown.SetActive(false);
        // With one entry no arrow shows; the first entry gets only down, the last only up, and
        // middle entries get both.
        if (m_oCrafter.m_oReceipeQueueToCraft.Count > 1)
        {
            if(m_iIndexInCraftQueue == 0)
                m_oArrowDown.SetActive(true);
            else if(m_iIndexInCraftQueue == m_oCrafter.m_oReceipeQueueToCraft.Count-1)
                m_oArrowUp.SetActive(true);
            else
            {
                m_oArrowUp.SetActive(true);
                m_oArrowDown.SetActive(true);
            }
        }
    }

    void CancelCraft()
    {
        // The panel cancels the entry on the crafter and rebuilds all rows.
        CraftPanel.m_sCraftPanel.CancelCraftQueue(m_oCraftQueue);
    }

    public void SwapFront()
    {
        CraftPanel.m_sCraftPanel.OnSwap(m_iIndexInCraftQueue-1);
    }

    public void SwapBack()
    {
        CraftPanel.m_sCraftPanel.OnSwap(m_iIndexInCraftQueue);
    }
}
