/*
 * Sends the assigned camera's output into a small off-screen texture made once at start, with
 * point filtering so pixels stay hard-edged when enlarged.
 */
using UnityEngine;
using static ToolExt;

public class FXCamera : MonoBehaviour {

	public Camera m_oCamera;
	public int iRenderSizeX = 320;
	public int iRenderSizeY = 240;
	RenderTexture oRenderTexture;
	public bool m_bAlphaBlend = true;
	// Use this for initialization
	void Start () {

		// 24-bit depth, ARGB32 colour; the size is read only here, so later changes to the size
		// fields have no effect.
		oRenderTexture = new RenderTexture(iRenderSizeX, iRenderSizeY, 24,RenderTextureFormat.ARGB32     );
		oRenderTexture.filterMode = FilterMode.Point;
		oRenderTexture.Create();
		m_oCamera.targetTexture = oRenderTexture;
	}
	
	// Update is called once per frame
	void Update () {

	}
}
