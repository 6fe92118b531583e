/*
 * Publishes itself through a static set in Awake, cleared in OnDestroy, with an instant-build
 * debug flag.
 */
using UnityEngine;

public class DebugManager : MonoBehaviour {
    public static DebugManager m_sDebugManager;
    public bool m_sDebugInstantBuild = false;

    // Use this for initialization
    void Awake () {
        m_sDebugManager = this;
    }

    void OnDestroy()
    {
        m_sDebugManager = null;
    }
}
