/*
 * Shows the count of each rule type in a text field and refreshes whenever RulesManager reports a
 * new rule. If the map is not loaded yet, it subscribes only once the map load event fires.
 */
using UnityEngine;
using TMPro;

public class RulesDisplay : MonoBehaviour
{
    public TextMeshProUGUI[] m_oTextDisplay;

    private void OnEnable()
    {
        if (!MapManager.m_bIsMapLoaded)
        {
            MapManager.m_sOnMapLoaded += OnMapLoad;
        }
        else
        {
            RulesManager.m_sInstance.m_oRulesCallback += OnRulesPointchange;
            OnRulesPointchange();
        }
    }

    private void OnMapLoad()
    {
        RulesManager.m_sInstance.m_oRulesCallback += OnRulesPointchange;
        OnRulesPointchange();
    }

    private void OnDisable()
    {
        if (RulesManager.m_sInstance != null)
        {
            RulesManager.m_sInstance.m_oRulesCallback -= OnRulesPointchange;
        }
        MapManager.m_sOnMapLoaded -= OnMapLoad;
    }


    private void OnRulesPointchange()
    {
        for (int i = 0; i < m_oTextDisplay.Length; i++)
        {
            // Field i shows the count for RulesType i, so the array order must follow the enum
            // order.
            m_oTextDisplay[i].text = RulesManager.m_sInstance.m_oNbRulesDone[(RulesType)i].ToString();
        }
    }
}
