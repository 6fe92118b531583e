/*
 * Hides a set of objects and input handlers at start and lets one key toggle them back. Another
 * key deactivates the victim wave manager's object.
 */
using UnityEngine;

public class DeactivateInBuild : MonoBehaviour
{
    public Object2DInputEvent[] m_oObject2DInputList;
    public GameObject[] m_oGameObjectList;

    public VictimWaveManager m_oVictimWaveManager;

    public KeyCode oKeycodeSwitch;
    public KeyCode oKeycodeStopVictimWave;

    bool m_bAllShow = false;

    void Start()
    {
        SwitchAll(false);
    }

    void Update()
    {
        if(Input.GetKeyDown(oKeycodeSwitch))
        {
            SwitchAll(!m_bAllShow);
        }

        if (Input.GetKeyDown(oKeycodeStopVictimWave))
        {
            m_oVictimWaveManager.gameObject.SetActive(false);
        }
    }

    void SwitchAll(bool bShow)
    {
        foreach(Object2DInputEvent oObject2DInputEvent in m_oObject2DInputList)
        {
            // The input flag of each listed handler follows the same show state as the objects.
            oObject2DInputEvent.m_nInputActivate = bShow;
        }

        foreach (GameObject oGameObject in m_oGameObjectList)
        {
            oGameObject.SetActive(bShow);
        }

        m_bAllShow = bShow;
    }
}
