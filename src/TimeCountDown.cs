/*
 * Shows a float time rounded to one decimal: 12.36 gives "12.4".
 */
using UnityEngine;

public class TimeCountDown : MonoBehaviour
{
	public TMPro.TextMeshProUGUI m_oTextTime;

    public void SetTime(float ftime)
    {
		m_oTextTime.text = ftime.ToString("0.0");
    }
}
