/*
 * Publishes this object's PoolManager through a static field on Awake and clears it on destroy.
 */
using UnityEngine;

public class DebugInfoPool : MonoBehaviour
{
    public static PoolManager m_DebugInfoPoolManager;

    private void Awake()
    {
        m_DebugInfoPoolManager = GetComponent<PoolManager>();
    }

    private void OnDestroy()
    {
        m_DebugInfoPoolManager = null;
    }
}
