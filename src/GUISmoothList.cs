/*
 * Lays out child GUI objects in an evenly spaced row centred on this transform, with a sort
 * delegate that can set their order. Adding or removing an element recomputes every target slot
 * and starts a coroutine that eases each element toward its slot. A flag keeps more than one
 * easing loop from running at once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GUISmoothList : MonoBehaviour
{
    public Vector3 m_vStartDecal = Vector3.zero;
    private float m_fSmoothfactor = 3.0f;
    private float m_fDeltaX = 10.0f;
    private float m_fDeltaY;
    /// <summary>
    /// This list and m_oGUIObjectListTargetPos are kept the same length, with matching indices.
    /// </summary>
    private List<GameObject> m_oGUIObjectList = new List<GameObject>();
    private List<Vector3> m_oGUIObjectListTargetPos = new List<Vector3>();
    /// <summary>
    /// The delegate receives the live list, so it has to reorder that list in place for the new
    /// order to affect the layout.
    /// </summary>
    public SortList m_oSortDelegate;
    private bool m_bSmoothMoving;

    private const float F_DELTA_POS_TO_STOP_MOVE = 0.001f;

    public delegate void SortList(List<GameObject> oGUIObjectList);

    public void OnEnable()
    {
        // Unity stops coroutines when the object is deactivated, so the flag is reset here;
        // otherwise a loop cut off mid-move would block any new ones.
        m_bSmoothMoving = false;
    }

    public void AddElement(GameObject oGameObject)
    {
        if (!m_oGUIObjectList.Contains(oGameObject))
        {
            m_oGUIObjectList.Add(oGameObject);
            // The placeholder target is overwritten by RefreshTargetPosition, which rebuilds every
            // slot after the sort.
            m_oGUIObjectListTargetPos.Add(new Vector3());
            if (m_oSortDelegate != null)
            {
                m_oSortDelegate(m_oGUIObjectList);
            }

            oGameObject.transform.SetParent(transform, false);
            // New elements start at m_vStartDecal and slide from there into their slot.
            oGameObject.transform.localPosition = m_vStartDecal;

            RefreshTargetPosition();

            if (gameObject.activeInHierarchy)
            {
                StartCoroutine(SmoothPosition());
            }
        }
    }

    public void RemoveElement(GameObject oGameObject)
    {
        int iIndex = m_oGUIObjectList.IndexOf(oGameObject);
        if (iIndex >= 0)
        {
            m_oGUIObjectList.RemoveAt(iIndex);
            m_oGUIObjectListTargetPos.RemoveAt(iIndex);
            if (m_oSortDelegate != null)
            {
                m_oSortDelegate(m_oGUIObjectList);
            }
            RefreshTargetPosition();
            if (gameObject.activeInHierarchy)
            {
                StartCoroutine(SmoothPosition());
            }
        }
    }

    // Set the target position of finish list
    private void RefreshTargetPosition()
    {
        int iNbItem = m_oGUIObjectListTargetPos.Count;
        // The row is centred on the origin. For example, 3 items with m_fDeltaX 10 and m_fDeltaY 0
        // start at x = -10, giving slots at -10, 0 and 10.
        Vector2 vCurrentPosition = new Vector2(-(m_fDeltaX * (iNbItem - 1)) * 0.5f, -(m_fDeltaY * (iNbItem - 1)) * 0.5f);
        for (int i=0; i<iNbItem; ++i)
        {
            // Z is taken from each element's current local position, so only x and y are laid out.
            m_oGUIObjectListTargetPos[i] = new Vector3(vCurrentPosition.x, vCurrentPosition.y, m_oGUIObjectList[i].transform.localPosition.z);
            vCurrentPosition.x += m_fDeltaX;
            vCurrentPosition.y += m_fDeltaY;
        }
    }

    IEnumerator SmoothPosition()
    {
        // If a loop is already running, this call ends at once; the running loop picks up the new
        // targets because it re-reads the count each frame.
        if (!m_bSmoothMoving)
        {
            m_bSmoothMoving = m_oGUIObjectListTargetPos.Count != 0;
            while (m_bSmoothMoving)
            {
                int iNbItem = m_oGUIObjectListTargetPos.Count;
                m_bSmoothMoving = false;
                for (int i = 0; i < iNbItem; ++i)
                {
                    // Each frame covers a fraction of the remaining distance. At 60 fps the
                    // fraction is 3 × 0.0167 ≈ 0.05, and the clamp caps it at a full step on long
                    // frames.
                    Vector3 vDelta = (m_oGUIObjectListTargetPos[i] - m_oGUIObjectList[i].transform.localPosition) * Mathf.Clamp01(m_fSmoothfactor * Time.deltaTime);
                    m_oGUIObjectList[i].transform.localPosition += vDelta;
                    // The loop ends once every element's x and y step falls to 0.001 or below.
                    m_bSmoothMoving = m_bSmoothMoving || (Mathf.Abs(vDelta.x) > F_DELTA_POS_TO_STOP_MOVE || Mathf.Abs(vDelta.y) > F_DELTA_POS_TO_STOP_MOVE);
                }
                yield return null;
            }
        }
    }
}
