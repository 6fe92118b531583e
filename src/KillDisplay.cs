/*
 * Shows the kill manager's victim count in a text label and refreshes it on the manager's change
 * event.
 */
using UnityEngine;
using TMPro;

public class KillDisplay : MonoBehaviour
{
    public TextMeshProUGUI m_oKillText;

    private void Start()
    {
        KillManager.m_sKillManager.m_oOnKillVictimChange += OnKillChange;
        // Fill the label now instead of waiting for the first change.
        OnKillChange();
    }
    private void OnDestroy()
    {
        // Skip unsubscribing if the manager was already destroyed.
        if (KillManager.m_sKillManager != null)
            KillManager.m_sKillManager.m_oOnKillVictimChange -= OnKillChange;
    }

    private void OnKillChange()
    {
        m_oKillText.text = KillManager.m_sKillManager.m_iNbKillVictim.ToString();
    }

}
