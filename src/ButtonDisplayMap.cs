/*
 * Toggle button for the full map display. The state starts off and each click flips it, either
 * showing the map with a solid button or hiding it with a half-transparent one.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonDisplayMap : MonoBehaviour
{
    public MapDisplay m_oMapDisplay;
    public Image m_oButtonImage;

    private bool m_bDisplay;

    private void OnEnable()
    {
        // Re-applies the current state on each enable, so the map matches the button.
        RefreshDisplay();
    }

    private void OnClick()
    {
        m_bDisplay = !m_bDisplay;
        RefreshDisplay();
    }

    private void RefreshDisplay()
    {
        if (m_bDisplay == true)
        {
            m_oMapDisplay.ShowMap(MapDisplay.MapDisplayType.FULL_DISPLAY_MAP);
            m_oButtonImage.color = Color.white;
        }
        else
        {
            m_oMapDisplay.HideMap(MapDisplay.MapDisplayType.FULL_DISPLAY_MAP);
            m_oButtonImage.color = new Color(1, 1, 1, 0.5f);
        }
    }
}
