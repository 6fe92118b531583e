/*
 * Saves a screenshot to the first free numbered file when the configured key is pressed.
 */
using UnityEngine;
using System.IO;

public class TakeScreenshot : MonoBehaviour {

	public string sPathWhenInEditor;
	public string sPrefix;
	public int m_iSuperSizeResolutionFactor = 2;
	public KeyCode m_oScreenshotkeyCode = KeyCode.F8;
	
	void Start () {
	}
	
	void Update () {
		
		if (Input.GetKeyDown(m_oScreenshotkeyCode))
		{
			TakeScreenshotInFile();
		}
	}

	public virtual void TakeScreenshotInFile()
    {
		int i = 0;
		// Probes prefix0.png, prefix1.png and so on, stopping at the first name with no existing
		// file.
		for (i = 0; File.Exists(GetScreenshotFileName(i)); i++) { }
		// The factor multiplies the screen resolution: 2 on a 1920x1080 screen gives 3840x2160.
		ScreenCapture.CaptureScreenshot(GetScreenshotFileName(i), m_iSuperSizeResolutionFactor);

	}

	private string GetScreenshotFileName(int iIndex)
	{
		// Outside the editor the prefix is appended directly to Application.dataPath, so any
		// separator must be part of the prefix.
		if (Application.isEditor)
			return sPathWhenInEditor + sPrefix + iIndex.ToString() + ".png";
		else
			return Application.dataPath + sPrefix + iIndex.ToString() + ".png";
	}
}
