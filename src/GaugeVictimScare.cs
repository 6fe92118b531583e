/*
 * Binds a gauge to a victim's scare level, with the same flow as the happy gauge: unsubscribe the
 * previous victim, cache the new one, initialise now or after the map loads, then follow scare
 * changes through a callback. The gauge's maximum is GetScarePhone, while the tooltip shows both
 * GetScarePhone and GetMaxScare in the victim-afraid colour.
 */
using TMPro;
using UnityEngine;

public class GaugeVictimScare : GaugeCharacter
{
    private Victim m_oVictim;
    public TextMeshProUGUI m_oSuspicionPoint;
    public OverlayTargetInfo m_oTargetInfo;

    public override void SetCharacter(Character oCharacter)
    {
        if (m_oCharacter != null)
        {
            (m_oCharacter as Victim).m_oVictimVital.m_oVictimCallBacks.m_oScareLevelChanged -= ScareCallback;
        }
        // The victim is stored before the base call and before the tooltip is built, because both
        // the initialisation and the text read m_oVictim.
        m_oVictim = oCharacter as Victim;
        base.SetCharacter(oCharacter);

        if (MapManager.m_bIsMapLoaded)
        {
            InitValue();
        }
        else
        {
            MapManager.m_sOnMapLoaded += OnMapLoaded;
        }

        // Each placeholder is swapped for a coloured number, so the tooltip is rebuilt on every
        // SetCharacter call.
        m_oTargetInfo.SetDynamicText(ScriptLocalization.GUI_VICTIM_SCARED_LEVEL.Replace("[SCARE_LEVEL_SUSPICION]", MonoExt.GetRichTextColor(Singleton<ColorManager>.m_sInstance.VICTIM_AFRAID, m_oVictim.GetScarePhone().ToString())).Replace("[SCARE_LEVEL_ESCAPE]", MonoExt.GetRichTextColor(Singleton<ColorManager>.m_sInstance.VICTIM_AFRAID, m_oVictim.GetMaxScare().ToString())));
        if (m_oSuspicionPoint != null)
        {
            // The suspicion label is also written in InitValue, so it is set again once a delayed
            // map load finishes.
            m_oSuspicionPoint.text = SuspicionManager.m_sSuspicionManager.m_fSuspicionIncreaseOnAfraid.ToString("+0;-#");
        }
    }

    private void OnMapLoaded()
    {
        InitValue();
        // Unsubscribing inside the handler makes the map-loaded hook fire only once for this
        // gauge.
        MapManager.m_sOnMapLoaded -= OnMapLoaded;
    }

    private void InitValue()
    {
        // The gauge's range ends at GetScarePhone, not GetMaxScare.
        SetInitValue(m_oVictim.m_oVictimVital.m_fScareLevel, m_oVictim.GetScarePhone());
        m_oVictim.m_oVictimVital.m_oVictimCallBacks.m_oScareLevelChanged += ScareCallback;
        if (m_oSuspicionPoint != null)
        {
            m_oSuspicionPoint.text = SuspicionManager.m_sSuspicionManager.m_fSuspicionIncreaseOnAfraid.ToString("+0;-#");
        }
    }

    private void ScareCallback()
    {
        SetValue(m_oVictim.m_oVictimVital.m_fScareLevel);
    }

    public override void OnDisable()
    {
        base.OnDisable();
        if (m_oCharacter != null)
        {
            m_oVictim.m_oVictimVital.m_oVictimCallBacks.m_oScareLevelChanged -= ScareCallback;
        }
    }
}
