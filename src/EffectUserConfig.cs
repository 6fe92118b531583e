/*
 * Turns each component in m_oVignetingEffect on or off to match the config manager's vignetting
 * setting. It loads the config in Awake and applies the setting again whenever
 * m_oVignettingChanged fires while this component is enabled.
 */
using UnityEngine;
using static ToolExt;

public class EffectUserConfig : MonoBehaviour {

    public MonoBehaviour[] m_oVignetingEffect = null;

    void OnEnable()
    {
        Managers.m_oConfigManager.m_oVignettingChanged += UpdateVigneting;
    }

    void OnDisable()
    {
        // Lets disabling proceed when the config manager is already null.
        if (Managers.m_oConfigManager != null)
        {
            Managers.m_oConfigManager.m_oVignettingChanged -= UpdateVigneting;
        }
    }

    void Awake()
    {
        // The config is loaded before the first UpdateVigneting call, so that call reads the
        // loaded setting.
        Managers.m_oConfigManager.loadConfig();
        UpdateVigneting();

    }

    void UpdateVigneting()
    {
        foreach (MonoBehaviour monoComposant in m_oVignetingEffect)
        {
            monoComposant.enabled = Managers.m_oConfigManager.m_bVignettingEffect;
        }
    }
}
