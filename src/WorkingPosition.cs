/*
 * Marks a spot where a character family works, showing a translucent foot circle tinted with that
 * family's color. Enabled instances join a static list and leave it on disable, so ShowAll and
 * HideAll reach only enabled ones. The grid cell is recomputed from the transform each time it is
 * requested. The circle can be turned red for a forbidden spot or back to the family color.
 */
using UnityEngine;
using System.Collections.Generic;

public class WorkingPosition : MonoBehaviour
{
    public CharacterFamily          eCharacterType;
    private IntVector2              m_oGridpos;
    public UnityEngine.UI.Image     m_oFootGUI;

    const float F_CIRCLE_ALPHA = 0.4f;
    
    /// <summary>
    /// Shared by all instances, in enable order.
    /// </summary>
    public static List<WorkingPosition> m_oWorkingPositionList = new List<WorkingPosition>();

    void OnEnable()
    {
        DisplayGUI();

        m_oWorkingPositionList.Add(this);
    }

    void OnDisable()
    {
        Hide();

        m_oWorkingPositionList.Remove(this);
    }

    public static void ShowAll()
    {
        foreach(var oWorkingpos in m_oWorkingPositionList)
            oWorkingpos.Show();
    }

    public static void HideAll()
    {
        foreach (var oWorkingpos in m_oWorkingPositionList)
            oWorkingpos.Hide();
    }

    public IntVector2 GetGridPos()
    {
        // Recomputed on each call so a moved object reports its current cell. With no GridMap, the
        // last computed cell (or the default) is returned.
        RefreshGridPos();
        return m_oGridpos;
    }

    private void RefreshGridPos()
    {
        if (GridMap.m_sGridMap != null)
        {
            m_oGridpos = GridMap.m_sGridMap.GetGridPositionFromWorldPos(transform.position);
        }
    }

    private void DisplayGUI()
    {
        if (m_oFootGUI != null)
        {
            m_oFootGUI.gameObject.SetActive(true);
            // Color is a struct, so its alpha cannot be set through the property; the family color
            // is applied first and then rewritten with alpha 0.4.
            m_oFootGUI.color = Character.GetColorType(eCharacterType, true);
            m_oFootGUI.color = new Color(m_oFootGUI.color.r, m_oFootGUI.color.g, m_oFootGUI.color.b, F_CIRCLE_ALPHA);
        }
        else
        {
            // The missing image is logged with the object name rather than thrown.
            Debug.LogWarning("m_oFootGUI == null" + gameObject.name);
        }
    }

    public void Show()
    {
        DisplayGUI();
    }

    public void Hide()
    {
        if (m_oFootGUI != null)
        {
            m_oFootGUI.gameObject.SetActive(false);
        }
    }

    public void SetForbiddenColor()
    {
        if (m_oFootGUI != null)
        {
            m_oFootGUI.color = Color.red;
            m_oFootGUI.color = new Color(m_oFootGUI.color.r, m_oFootGUI.color.g, m_oFootGUI.color.b, F_CIRCLE_ALPHA);

        }
    }

    public void SetAllowedColor()
    {
        if (m_oFootGUI != null)
        {
            m_oFootGUI.color = Character.GetColorType(eCharacterType, true);
            m_oFootGUI.color = new Color(m_oFootGUI.color.r, m_oFootGUI.color.g, m_oFootGUI.color.b, F_CIRCLE_ALPHA);

        }
    }
}
