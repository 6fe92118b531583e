/*
 * Shows a duration given in hours with one decimal: values below 24 in hours, others in days, e.g.
 * 36 gives "1.5" plus the localized day suffix.
 */
using UnityEngine;
using UnityEngine.UI;

public class DurationGUI : MonoBehaviour {

    public Text m_oTextDuration;

    public void SetDuration(float fHour)
    {
        if (fHour < 24)
        {
            m_oTextDuration.text = fHour.ToString("0.0") + ScriptLocalization.GUI_HOURS_SHORT;
        }
        else
        {
            m_oTextDuration.text = (fHour / 24).ToString("0.0") + ScriptLocalization.GUI_DAYS_SHORT;
        }
    }
}
