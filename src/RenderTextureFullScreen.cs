/*
 * Each frame matches the camera's aspect to the screen and scales this object to cover the
 * camera's orthographic view: size 5 on 1920x1080 gives an aspect of about 1.78 and a scale of
 * about 17.8 by 10.
 */
using UnityEngine;

public class RenderTextureFullScreen : MonoBehaviour {

	public Camera m_oCameraToAdjustSize;
	// Update is called once per frame
	void Update () {
		m_oCameraToAdjustSize.aspect = Screen.width / (float)Screen.height;
			this.transform.localScale = 
				new Vector3(m_oCameraToAdjustSize.orthographicSize * 2 * m_oCameraToAdjustSize.aspect ,  
				            m_oCameraToAdjustSize.orthographicSize * 2,
				            1);

	}
}
