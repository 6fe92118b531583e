/*
 * Shows hint labels next to the left, right and middle mouse button images.
 */
using UnityEngine;

public class MouseInstruction : MonoBehaviour
{
    public GameObject m_oRightMouse;
    public GameObject m_oLeftMouse;
    public GameObject m_oMiddleMouse;

	void Start ()
    {
        HideAll();
	}

    public void HideAll()
    {
        m_oRightMouse.SetActive(false);
        m_oLeftMouse.SetActive(false);
        m_oMiddleMouse.SetActive(false);
    }

    public void ShowLeftClick(string sText)
    {
        // Showing one button does not hide the others, so several hints can be visible until
        // HideAll runs.
        m_oLeftMouse.SetActive(true);
        m_oLeftMouse.GetComponentInChildren<TMPro.TextMeshProUGUI>().text = sText;
    }

    public void ShowRightClick(string sText)
    {
        m_oRightMouse.SetActive(true);
        m_oRightMouse.GetComponentInChildren<TMPro.TextMeshProUGUI>().text = sText;
    }

    public void ShowMiddleClick(string sText)
    {
        m_oMiddleMouse.SetActive(true);
        m_oMiddleMouse.GetComponentInChildren<TMPro.TextMeshProUGUI>().text = sText;
    }
}
