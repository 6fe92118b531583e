/*
 * Shows or hides every registered TextZoom as the player camera zooms. At the first update it
 * hooks ZoomChange to the camera's zoom callback and applies it once, unless m_bHideTextZoom is
 * set, in which case all registered texts fade out instead. ZoomChange starts fades only when the
 * display state flips.
 */
using System.Collections.Generic;
using UnityEngine;

//-----------------------------------------------------------
// Description : Response to Zoom
//-----------------------------------------------------------
public class TextZoomManager : Singleton<TextZoomManager>
{
    private ZoomCamera m_oZoomCamera;
    /// <summary>
    /// Filled by TextZoom on enable and emptied here on disable.
    /// </summary>
    public static List<TextZoom> m_oTextZoom = new List<TextZoom>();

    public bool m_bHideTextZoom = false;
    public bool m_bDisplay = true;
    public float m_fZoomFactorTrasition = 0.1f;

    void OnEnable()
    {
        FirstUpdate.m_oOnFirstUpdate += OnFirstUpdate;
    }

    private void OnFirstUpdate()
    {
        // ZoomChange reads the minimum and maximum zoom from the stored camera, so it works only
        // after this hookup.
        if (MapBuilderInteraction.m_sMapEditorInteraction != null && MapBuilderInteraction.m_sMapEditorInteraction.m_oPlayerCamera != null && m_bHideTextZoom == false)
        {
            m_oZoomCamera = MapBuilderInteraction.m_sMapEditorInteraction.m_oPlayerCamera.GetComponent<ZoomCamera>();
            m_oZoomCamera.m_oZoomChangeCallback += ZoomChange;

            ZoomChange(m_oZoomCamera);
        }
        if (m_bHideTextZoom == true)
        {
            foreach (TextZoom oText in m_oTextZoom)
            {
                StartCoroutine(oText.Transition(false));
            }
        }

        FirstUpdate.m_oOnFirstUpdate -= OnFirstUpdate;
    }

    void OnDisable()
    {
        if (m_oZoomCamera != null)
        {
            m_oZoomCamera.m_oZoomChangeCallback -= ZoomChange;
        }
        
        m_oTextZoom.Clear();
    }

    public void ZoomChange(ZoomCamera oZoomCamera)
    {
        //0- Minimum Zoom 1- Maximum Zoom
        float fZoomFactor = (oZoomCamera.m_fCameraSize - m_oZoomCamera.m_fMinZoom) / (m_oZoomCamera.m_fMaxZoom - m_oZoomCamera.m_fMinZoom);

        if (m_bDisplay == false)
        {
            // The same threshold applies both ways. Fades start only on a change, so repeated zoom
            // events in one state do nothing.
            if (fZoomFactor <= m_fZoomFactorTrasition)
            {
                m_bDisplay = true; 

                foreach (TextZoom oText in m_oTextZoom)
                {
                    StartCoroutine(oText.Transition(m_bDisplay));
                }
            }
            else
            {
                return;
            }
        }
        else
        {
            if (fZoomFactor > m_fZoomFactorTrasition)
            {
                m_bDisplay = false;

                foreach (TextZoom oText in m_oTextZoom)
                {
                    StartCoroutine(oText.Transition(m_bDisplay));
                }
            }
            else
            {
                return;
            }
        }   
    }
}
