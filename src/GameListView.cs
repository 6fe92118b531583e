/*
 * Manages a scrollable list by parenting item objects under a root and recording them in
 * m_oItemList. Each Object2DInputEvent inside an item gets a reference to the optional inverse
 * mask, and ClearItem takes that reference back. Clearing only deactivates items; the objects
 * themselves are never destroyed here.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameListView : MonoBehaviour
{
    public GameObject m_oListRoot;
    public ScrollRect m_oScroll;
    public Object2DInputEvent m_oMaskInverse;

    public List<GameObject> m_oItemList = new List<GameObject>();

    public void AddITem(GameObject oElement)
    {
        // Detaching first, re-parenting with world position kept, then forcing unit scale and z 0
        // makes the item sit flat in the list however it was parented before.
        oElement.transform.SetParent(null, true);
        oElement.transform.SetParent(m_oListRoot.transform, true);
        oElement.transform.localScale = Vector3.one;
        oElement.transform.localPosition = new Vector3(oElement.transform.localPosition.x, oElement.transform.localPosition.y, 0);

        if (m_oMaskInverse != null)
        {
            // add ref on mask inverse
            foreach (Object2DInputEvent oIE in oElement.GetComponentsInChildren<Object2DInputEvent>())
            {
                // Removing before adding keeps a single reference even when the same item is added
                // again.
                oIE.m_oMaskInverseList.Remove(m_oMaskInverse);
                oIE.m_oMaskInverseList.Add(m_oMaskInverse);
            }
        }
        m_oItemList.Add(oElement);
    }

    public void RemoveItem(GameObject oElement)
    {
        Error.Assert(m_oItemList.Contains(oElement));
        ClearItem(oElement);
        m_oItemList.Remove(oElement);
    }

    public void ClearItem(GameObject oElement)
    {
        // ClearItem leaves the item in m_oItemList. RemoveItem and RemoveAllItem also drop it from
        // the list.
        oElement.transform.gameObject.SetActive(false);

        if (m_oMaskInverse != null)
        {
            // remove ref on mask inverse
            foreach (Object2DInputEvent oIE in oElement.GetComponentsInChildren<Object2DInputEvent>())
            {
                oIE.m_oMaskInverseList.Remove(m_oMaskInverse);
            }
        }
    }

    public void ResetScrollBegin()//we need to be delay to really apply it
    {
        // In a ScrollRect, 1 is the top of the content and 0 the bottom.
        m_oScroll.verticalNormalizedPosition = 1;
    }
    public void ResetScrollEnd()//we need to be delay to really apply it
    {
        m_oScroll.verticalNormalizedPosition = 0;
    }

    public void RemoveAllItem()
    {
        foreach (GameObject oG in m_oItemList)
        {
            ClearItem(oG);
        }
        m_oItemList.Clear();
    }

    public int GetNbItem()
    {
        return m_oItemList.Count;
    }
}
