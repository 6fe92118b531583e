/*
 * Toggles the map editor object, the button label and the camera's extra-space factor together, so
 * that all three always match one flag.
 */
using UnityEngine;

public class MapEditorActivate : MonoBehaviour {

    public GameObject m_oMapEditor;
    public ZoomCameraMap m_oZoomCameraMap;
    public tk2dTextMesh m_oButtonLabel;

	// Use this for initialization
	void Start () 
    {
        UpdateDisplay();
	}

    void ShowHideEditor()
    {
        m_bShowMapEditor = !m_bShowMapEditor;
        UpdateDisplay();
    }


    void UpdateDisplay()
    {
        if (m_bShowMapEditor)
        {
            m_oButtonLabel.text = "Deactivate Editor";
            m_oMapEditor.SetActive(true);
            m_oZoomCameraMap.m_fExtrasSpaceFactor = 3;
        }
        else
        {
            m_oButtonLabel.text = "Activate Editor";
            m_oMapEditor.SetActive(false);
            m_oZoomCameraMap.m_fExtrasSpaceFactor = 1;
        }

        
    }
	

    /// <summary>
    /// The flag is static, so every instance shares it, and a newly started instance shows the last
    /// chosen state.
    /// </summary>
    static bool m_bShowMapEditor = false;

}
