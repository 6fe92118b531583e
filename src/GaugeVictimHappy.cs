/*
 * Binds a gauge to a victim's happy level. SetCharacter drops the previous victim's change
 * callback, then either initialises straight away or waits for the map-loaded event. InitValue
 * sets the starting value and the maximum and subscribes to later changes. SetCharacter also fills
 * the suspicion label and a tooltip whose placeholder is replaced by a coloured threshold value.
 */
using TMPro;
using UnityEngine;

public class GaugeVictimHappy : GaugeCharacter
{
    private Victim m_oVictim;
    public TextMeshProUGUI m_oSuspicionPoint;
    public OverlayTargetInfo m_oTargetInfo;

    public override void SetCharacter(Character oCharacter)
    {
        if (m_oCharacter != null)
        {
            (m_oCharacter as Victim).m_oVictimVital.m_oVictimCallBacks.m_oHappyLevelChanged -= HappyCallback;
        }
        // The victim is cached before the base call, so InitValue and the callbacks read the new
        // character.
        m_oVictim = oCharacter as Victim;
        base.SetCharacter(oCharacter);

        if (MapManager.m_bIsMapLoaded)
        {
            InitValue();
        }
        else
        {
            // OnMapLoaded unsubscribes itself after one run, so the initialisation waits for the
            // map and happens once.
            MapManager.m_sOnMapLoaded += OnMapLoaded;
        }
        if (m_oSuspicionPoint != null)
        {
            // The format "+0;-#" shows a sign either way: 5 becomes "+5", -3 becomes "-3" and 0
            // becomes "+0".
            m_oSuspicionPoint.text = SuspicionManager.m_sSuspicionManager.m_fSuspicionDecreaseOnHappy.ToString("+0;-#");
        }

        // The threshold is cast to int, which drops any fraction before it goes into the tooltip
        // text.
        m_oTargetInfo.SetDynamicText(ScriptLocalization.GUI_VICTIM_HAPPY_LEVEL.Replace("[HAPPY_LEVEL_SUSPICION]", MonoExt.GetRichTextColor(Singleton<ColorManager>.m_sInstance.VICTIME_HAPPY, ((int)GamePlayDataBase.Instance.F_HAPPY_TO_PHONE._ValueF).ToString())));
    }

    private void OnMapLoaded()
    {
        InitValue();
        MapManager.m_sOnMapLoaded -= OnMapLoaded;
    }

    private void InitValue()
    {
        SetInitValue(m_oVictim.m_oVictimVital.m_fHappyLevel, m_oVictim.GetMaxHappy());
        m_oVictim.m_oVictimVital.m_oVictimCallBacks.m_oHappyLevelChanged += HappyCallback;
    }

    private void HappyCallback()
    {
        // Only the current value is pushed here; the maximum stays as set in InitValue.
        SetValue(m_oVictim.m_oVictimVital.m_fHappyLevel);
    }

    public override void OnDisable()
    {
        base.OnDisable();
        if (m_oCharacter != null)
        {
            m_oVictim.m_oVictimVital.m_oVictimCallBacks.m_oHappyLevelChanged -= HappyCallback;
        }
    }
}
