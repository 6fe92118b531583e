/// <summary>
/// Pool manager reachable through a static instance that is set in Awake and cleared in OnDestroy,
/// holding the default icon, material and layer references.
/// </summary>
public class ObjectOnMapIcons : PoolManager
{
    public static ObjectOnMapIcons m_sObjectOnMapIcons;

    public UnityEngine.GameObject m_oIconDefault;
    public ObjectOnMapManager m_oObjectOnMapManager;

    public UnityEngine.Material m_oInGameMaterial;
    public SingleLayer GUILayer;
    public SingleLayer InGameLayer;

    public override void Awake()
    {
        base.Awake();
        m_sObjectOnMapIcons = this;
    }

    public override void OnDestroy()
    {
        base.OnDestroy();

        m_sObjectOnMapIcons = null;
    }
}
