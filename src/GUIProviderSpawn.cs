/*
 * Takes a pooled GUI element of the configured type when this component is enabled, attaches it
 * under this object at an offset of m_oVDecal, and deactivates it again when this component is
 * disabled.
 */
using UnityEngine;

public class GUIProviderSpawn : MonoBehaviour
{
    public virtual void OnEnable()
    {
        m_oSpawnUI = GUIProvider.m_sGUIProvider.GetGUIIngame(m_oSpawnType);
        m_oSpawnUI.transform.SetParent(transform, false);
        // The world position is set after parenting, so the offset is in world axes and does not
        // follow this object's rotation or scale.
        m_oSpawnUI.transform.position = transform.position + m_oVDecal;
    }

    public virtual void OnDisable()
    {
        m_oSpawnUI.gameObject.SetActive(false);
    }

    public GUIProvider.GUIType m_oSpawnType;
    public Vector3 m_oVDecal;
    protected GameObject m_oSpawnUI;
    public GameObject m_oParent;
}
