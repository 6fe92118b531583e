/*
 * While enabled, adds this panel's Object2DInputEvent to the map editor's full-screen input mask
 * list, and to the pressed-input list when that flag is set; it removes it from both on disable.
 * If BasicPanelManager has no instance yet, registration waits for the first-update event.
 */
using UnityEngine;

public class MaskGameInput : MonoBehaviour {

    public Object2DInputEvent              m_oObject2DInputEventEntirePanel;
    public bool                            m_bOverrideInputOnGame = true;
    public bool                            m_bOverridePressedInputOnGame = false;



    public virtual void OnEnable()
    {
        // Falls back to the Object2DInputEvent on the same GameObject.
        if (m_oObject2DInputEventEntirePanel == null)
            m_oObject2DInputEventEntirePanel = GetComponent<Object2DInputEvent>();
        if (BasicPanelManager.m_sInstance == null)
            FirstUpdate.m_oOnFirstUpdate += AddMask;
        else
            AddMask();
    }

    void AddMask()
    {
        if (m_oObject2DInputEventEntirePanel == null)
            m_oObject2DInputEventEntirePanel = GetComponent<Object2DInputEvent>();
        // Nothing is added unless the override flag is set and both the input event and the map
        // interaction instance exist.
        if (m_bOverrideInputOnGame && m_oObject2DInputEventEntirePanel != null && MapBuilderInteraction.m_sMapEditorInteraction != null)
        {
            if (m_bOverrideInputOnGame)
                MapBuilderInteraction.m_sMapEditorInteraction.m_oInputFullScreen.m_oMaskList.Add(m_oObject2DInputEventEntirePanel);
            if (m_bOverridePressedInputOnGame)
                MapBuilderInteraction.m_sMapEditorInteraction.m_oInputFullScreenPRess.m_oMaskList.Add(m_oObject2DInputEventEntirePanel);
        }
    }

    public virtual void OnDisable()
    {
        if (m_bOverrideInputOnGame && MapBuilderInteraction.m_sMapEditorInteraction != null && m_oObject2DInputEventEntirePanel != null)
        {
            // Both lists are cleared regardless of the pressed flag; removing an entry that is
            // absent leaves a list unchanged.
            MapBuilderInteraction.m_sMapEditorInteraction.m_oInputFullScreen.m_oMaskList.Remove(m_oObject2DInputEventEntirePanel);
            MapBuilderInteraction.m_sMapEditorInteraction.m_oInputFullScreenPRess.m_oMaskList.Remove(m_oObject2DInputEventEntirePanel);
        }
        // Unsubscribes in case a deferred registration never fired.
        FirstUpdate.m_oOnFirstUpdate -= AddMask;
    }
}
