/*
 * A panel whose visible part is a child root that Show and Hide switch on and off. Registration
 * with BasicPanelManager also happens in Show and Hide rather than on enable. For full-screen
 * panels, Show turns off the buttons that are currently active, can freeze time while remembering
 * the old scale, marks the speed menu paused, and stops camera panning and smooth zoom. Hide
 * reverses each of these steps. Escape closes a shown panel and stops the event from reaching
 * other panels.
 */
using UnityEngine;
using AdvancedInspector;
using UnityEngine.Events;

public class InGamePanel : BasicPanel
{
    public GameObject m_oPanelDisplayRoot;
    public bool m_bPauseOnFullScreen = true;
    public bool m_bFullScreen;
    /// <summary>
    /// Time scale saved by Show before it freezes time. Hide restores it only when
    /// m_bTimeHasBeenPause is set.
    /// </summary>
    private float m_fOldTimeScale;
    private bool m_bTimeHasBeenPause;

    
    AllButtonActivation m_oAllButtonActivation = new AllButtonActivation();

    public override void OnEnable()
    {
        base.OnEnable();     
        m_oEscapeCallback.AddListener(OnEscape);
        // With the flag cleared on enable and disable, a Hide that follows no pausing Show leaves
        // Time.timeScale unchanged.
        m_bTimeHasBeenPause = false;
    }

    public override void OnDisable()
    {
        base.OnDisable();
        if (m_oEscapeCallback != null)
        {
            m_oEscapeCallback.RemoveListener(OnEscape);
        }
        m_bTimeHasBeenPause = false;
    }


    /// <summary>
    /// Consumes escape only while the root is visible. Otherwise the event carries on to other
    /// listeners.
    /// </summary>
    public virtual void OnEscape()
    {
        if (m_oPanelDisplayRoot.activeInHierarchy)
        {
            Hide();

            BasicPanelManager.m_sInstance.StopPropagate();
        }
    }

    public override void OnEnterPress()
    {
        base.OnEnterPress();
        if (m_oPanelDisplayRoot.activeInHierarchy)
        {
            BasicPanelManager.m_sInstance.StopPropagate();
        }
    }

    /// <summary>
    /// The Application.isPlaying check means that, outside play mode, Show only activates the root
    /// and registers the panel.
    /// </summary>
    [Inspect]
    public virtual void Show()
    {
        if (m_bFullScreen && Application.isPlaying)
        {
            m_oAllButtonActivation.DeactivateAllCurrentActiveButtons();
            if (m_bPauseOnFullScreen)

            {
                m_fOldTimeScale = Time.timeScale;
                Time.timeScale = 0;
                m_bTimeHasBeenPause = true;
            }

            SpeedMenu.m_sInstance.SetPauseInPanelScreen();

            // The camera may not exist yet, for example during map loading. Hide applies the
            // same check.
            if (MapBuilderInteraction.m_sMapEditorInteraction != null && MapBuilderInteraction.m_sMapEditorInteraction.m_oPlayerCamera != null)
            {
                MapBuilderInteraction.m_sMapEditorInteraction.m_oPlayerCamera.GetComponent<CameraPanning>().SetPanning(false);
                MapBuilderInteraction.m_sMapEditorInteraction.m_oPlayerCamera.GetComponent<ZoomCamera>().SetSmooth(false);
            }         
        }     
        m_oPanelDisplayRoot.SetActive(true);
        
        if (BasicPanelManager.m_sInstance != null)
        {
            // Registration happens here and is undone in Hide, because the two manager overrides
            // below are left empty.
            BasicPanelManager.m_sInstance.m_oBasicPanelList.Add(this);
        }
    }

    public bool IsShown()
    {
        return m_oPanelDisplayRoot.activeInHierarchy;
    }

    public override void AddToPanelManagerOnEnable()
    {
        // Will be done inside Show(). Remove on Hide().
    }

    public override void RemoveToPanelManagerDisable()
    {
        // Will be done inside Show(). Remove on Hide().
    }

    [Inspect]
    public virtual void Hide()
    {
        m_oPanelDisplayRoot.SetActive(false);

        if (m_bFullScreen)
        {
            // Uses the same AllButtonActivation instance as Show, which is how it knows which
            // buttons to turn back on.
            m_oAllButtonActivation.ReactivateButtons();
            if (m_bPauseOnFullScreen && m_bTimeHasBeenPause)
            {
                Time.timeScale = m_fOldTimeScale;
            }

            SpeedMenu.m_sInstance.RemovePauseInPanelScreen();
            if (MapBuilderInteraction.m_sMapEditorInteraction != null && MapBuilderInteraction.m_sMapEditorInteraction.m_oPlayerCamera != null)
            {
                MapBuilderInteraction.m_sMapEditorInteraction.m_oPlayerCamera.GetComponent<CameraPanning>().SetPanning(true);
                MapBuilderInteraction.m_sMapEditorInteraction.m_oPlayerCamera.GetComponent<ZoomCamera>().SetSmooth(true);
            }
        }

        if (BasicPanelManager.m_sInstance != null)
        {
            BasicPanelManager.m_sInstance.m_oBasicPanelList.Remove(this);
        }
    }
}
