/*
 * Extends screenshot capture by hiding the pause effect, the vignette and, when m_bHideInterface
 * is set, every HideForVideoCapture object, then capturing on a later frame and restoring them.
 */
using System.Collections;
using UnityEngine;
using UnityStandardAssets.ImageEffects;

public class TakeScreenshotExtra : TakeScreenshot
{
	public PauseFX						m_oPauseFX;
	public VignetteAndChromaticAberration m_oVignetingEffectCombine;

	public bool m_bHideInterface = true;

	public override void TakeScreenshotInFile()
	{
		m_oPauseFX.HidePauseFX();

		HideForVideoCapture[] oHideForVideoCaptureList = Resources.FindObjectsOfTypeAll(typeof(HideForVideoCapture)) as HideForVideoCapture[];
		foreach(HideForVideoCapture oHideForVideoCapture in oHideForVideoCaptureList)
		{
			oHideForVideoCapture.SetShow( ! m_bHideInterface );
		}

		m_oVignetingEffectCombine.enabled = false;


		StartCoroutine(RestoreState());
	} 

	IEnumerator RestoreState()
	{
		// Waits one frame so the hidden state is rendered before capture, then two more after it
		// before showing the interface and vignette again.
		yield return null;

		base.TakeScreenshotInFile();

		yield return null;
		yield return null;

		m_oVignetingEffectCombine.enabled = true;

		HideForVideoCapture[] oHideForVideoCaptureList = Resources.FindObjectsOfTypeAll(typeof(HideForVideoCapture)) as HideForVideoCapture[];
		foreach(HideForVideoCapture oHideForVideoCapture in oHideForVideoCaptureList)
		{
			oHideForVideoCapture.SetShow( true );
		}
		
	}
}
