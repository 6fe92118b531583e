/*
 * Adds the Object2DInputEvent on this GameObject to the map editor's full-screen and pressed input
 * mask lists while enabled, and removes it on disable. If BasicPanelManager has no instance yet,
 * registration waits for the first-update event.
 */
using UnityEngine;

public class MaskMapInteraction : MonoBehaviour 
{
    Object2DInputEvent              m_oObject2DInputEvent;
    public bool                     m_bOverrideInputOnGame = true;
    public bool                     m_bOverridePressedInputOnGame = true;


    public virtual void OnEnable()
    {
        if (BasicPanelManager.m_sInstance == null)
            FirstUpdate.m_oOnFirstUpdate += AddMask;
        else
            AddMask();
    }

    void AddMask()
    {
        // AddMask does no null checks, so the map interaction instance and an Object2DInputEvent
        // component must exist when it runs.
        if (m_oObject2DInputEvent == null)
            m_oObject2DInputEvent = GetComponent<Object2DInputEvent>();
        if (m_bOverrideInputOnGame)
            MapBuilderInteraction.m_sMapEditorInteraction.m_oInputFullScreen.m_oMaskList.Add(m_oObject2DInputEvent);
        if (m_bOverridePressedInputOnGame)
            MapBuilderInteraction.m_sMapEditorInteraction.m_oInputFullScreenPRess.m_oMaskList.Add(m_oObject2DInputEvent);
    }

    public virtual void OnDisable()
    {
        if (m_bOverrideInputOnGame && MapBuilderInteraction.m_sMapEditorInteraction != null && m_oObject2DInputEvent != null)
        {
            MapBuilderInteraction.m_sMapEditorInteraction.m_oInputFullScreen.m_oMaskList.Remove(m_oObject2DInputEvent);
            MapBuilderInteraction.m_sMapEditorInteraction.m_oInputFullScreenPRess.m_oMaskList.Remove(m_oObject2DInputEvent);
        }
        // Drops a pending deferred registration if the first update never came.
        FirstUpdate.m_oOnFirstUpdate -= AddMask;
    }
}
