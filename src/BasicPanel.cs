/*
 * Base for UI panels that register with the panel manager while enabled and can block game input
 * beneath them. On enable, the panel adds its input zone to the map editor's full-screen input
 * masks and joins the manager's list. If the manager does not exist yet, this waits for the
 * first-update event. Escape presses relayed by the manager invoke the configured callback.
 */
using UnityEngine;
using UnityEngine.Events;

public class BasicPanel : MonoBehaviour
{
    public Object2DInputEvent m_oObject2DInputEventEntirePanel;
    public bool m_bOverrideInputOnGame = true;
    public bool m_bOverridePressedInputOnGame = true;

    public bool m_bEscapeKey = true;
    [SerializeField]
    public UnityEvent m_oEscapeCallback = new UnityEvent();

    public BasicPanel() { }

    public virtual void OnEnable()
    {
        if(Singleton<BasicPanelManager>.m_sInstance == null)
        {
            // attendre que le manager ce soit lui meme rajouter a la liste pour être au premier plan
            FirstUpdate.m_oOnFirstUpdate += AddMask;
        }
        else
        {
            AddMask();
        }
    }

    private void AddMask()
    {
        if (m_oObject2DInputEventEntirePanel == null)
        {
            // Falls back to an input component on the same object when none is assigned.
            m_oObject2DInputEventEntirePanel = GetComponent<Object2DInputEvent>();
        }
        // Masks are added only when the map editor interaction exists; because the outer check
        // already needs m_bOverrideInputOnGame, the pressed-input mask needs it too.
        if (m_bOverrideInputOnGame && m_oObject2DInputEventEntirePanel != null && MapBuilderInteraction.m_sMapEditorInteraction != null)
        {
            if( m_bOverrideInputOnGame )
            {
                MapBuilderInteraction.m_sMapEditorInteraction.m_oInputFullScreen.m_oMaskList.Add(m_oObject2DInputEventEntirePanel);
            }
            if( m_bOverridePressedInputOnGame )
            {
                MapBuilderInteraction.m_sMapEditorInteraction.m_oInputFullScreenPRess.m_oMaskList.Add(m_oObject2DInputEventEntirePanel);
            }
        }
        AddToPanelManagerOnEnable();
    }

    public virtual void OnDisable()
    {
        // Both mask lists are cleared of this entry; removing an absent entry from a List does
        // nothing.
        if (m_bOverrideInputOnGame && MapBuilderInteraction.m_sMapEditorInteraction != null && m_oObject2DInputEventEntirePanel != null)
        {
            MapBuilderInteraction.m_sMapEditorInteraction.m_oInputFullScreen.m_oMaskList.Remove(m_oObject2DInputEventEntirePanel);
            MapBuilderInteraction.m_sMapEditorInteraction.m_oInputFullScreenPRess.m_oMaskList.Remove(m_oObject2DInputEventEntirePanel);
        }
        RemoveToPanelManagerDisable();
        // Unhook the deferred AddMask in case the panel is disabled before the first update.
        FirstUpdate.m_oOnFirstUpdate -= AddMask;
    }

    public void OnEscapePRess()
    {
        if (m_bEscapeKey)
        {
            m_oEscapeCallback.Invoke();
        }
    }

    public virtual void AddToPanelManagerOnEnable()
    {
        // Expects the manager to exist; OnEnable defers AddMask until it does.
        Singleton<BasicPanelManager>.m_sInstance.m_oBasicPanelList.Add(this);
    }

    public virtual void RemoveToPanelManagerDisable()
    {
        if (Singleton<BasicPanelManager>.m_sInstance != null)
        {
            Singleton<BasicPanelManager>.m_sInstance.m_oBasicPanelList.Remove(this);
        }
    }

    public virtual void OnEnterPress()
    {

    }
}
