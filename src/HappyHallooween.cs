/*
 * Keeps two lists of child marker objects, rebuilt from their root objects each time the component
 * is enabled, and offers two inspector actions. One sends each monster to a marker position, and
 * the other places a pooled map object at every mushroom marker.
 */
using UnityEngine;
using AdvancedInspector;

public class HappyHallooween : MonoBehaviour
{
    private GameObject[] m_oMonsterPositionList;
    private GameObject[] m_oMushRoom;

    public GameObject m_oMonsterPositionRootList;
    public GameObject m_oMushRoomRoot;

    private void OnEnable()
    {
        // The arrays are rebuilt on every enable, so markers added or removed under the roots are
        // picked up the next time the component is enabled.
        m_oMonsterPositionList = new GameObject[m_oMonsterPositionRootList.transform.childCount];
        for(int i = 0; i < m_oMonsterPositionRootList.transform.childCount; ++i)
        {
            m_oMonsterPositionList[i] = m_oMonsterPositionRootList.transform.GetChild(i).gameObject;
        }

        m_oMushRoom = new GameObject[m_oMushRoomRoot.transform.childCount];
        for (int i = 0; i < m_oMushRoomRoot.transform.childCount; ++i)
        {
            m_oMushRoom[i] = m_oMushRoomRoot.transform.GetChild(i).gameObject;
        }
    }

    [Inspect]
    private void SetMonsterOnPosition()
    {
        int i = 0;
        foreach (Monster oMonster in Monster.m_sMonsterList)
        {
            // The i-th monster in Monster.m_sMonsterList goes to the i-th child marker, so markers
            // are used in list order.
            oMonster.GoTo(new ActionInfo(oMonster, m_oMonsterPositionList[i].transform.position));
            ++i;
        }
    }

    [Inspect]
    private  void SetMushRoom()
    {
        foreach (GameObject oPosition in m_oMushRoom)
        {
            // Each marker takes a new object from pool 71 of ObjectOnMapManager and moves it to
            // the marker's world position.
            ObjectOnMap oMush = ObjectOnMapManager.m_sObjectOnMapManager.GetFreeGameObject(71).GetComponent<ObjectOnMap>();
            oMush.SetPosition(oPosition.transform.position);
        }
    }
}
