/*
 * Fills the kill and survived-day counters each time the screen is enabled, but only once the kill
 * manager exists; the day count is truncated to a whole number.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class GameOverScreen : MonoBehaviour
{
    public TextMeshProUGUI m_oNbKill;
    public TextMeshProUGUI m_oNbDays;

    private void OnEnable()
    {
        if (KillManager.m_sKillManager != null)
        {
            m_oNbKill.text = ScriptLocalization.GAME_OVER_NB_KILL + ": " + KillManager.m_sKillManager.m_iNbKillVictim;
            m_oNbDays.text = ScriptLocalization.GAME_OVER_NB_DAY + ": " + (int)DayNight.InGameSecondToDay(DayNight.m_sDayNight.m_fTimeSinceGameStart);
        }
    }
}
