/*
 * List entry for one file. Clicking notifies the listener with this button and highlights the
 * label, and enabling or disabling restores the default color.
 */
using UnityEngine;
using System.IO;
using TMPro;

public class ButtonFile : MonoBehaviour
{
    public TextMeshProUGUI m_oLabel;
    public TextMeshProUGUI m_oDate;
    private Color m_oDefaultColor;
    public Color m_oLabelSelectedColor;
    public FileInfo m_oFileInfo;
    public delegate void EventClick(ButtonFile oButtonfile);
    public EventClick m_oButtonFileCallback;

    public void OnEnable()
    {
        // The default color is captured on each enable, before Unselect; because OnDisable already
        // reset the label, this captures the unselected color.
        m_oDefaultColor = m_oLabel.color;
        Unselect();
    }

    public void OnDisable()
    {
        Unselect();
    }

    public void OnClick()
    {
        if (m_oButtonFileCallback != null)
        {
            m_oButtonFileCallback(this);
        }
        Select();
    }

    public void Select()
    {
        m_oLabel.color = m_oLabelSelectedColor;
    }

    public void Unselect()
    {
        m_oLabel.color = m_oDefaultColor;
    }
}
