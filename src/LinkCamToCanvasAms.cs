/*
 * Assigns the chosen camera to this object's Canvas on Awake, in edit mode as well.
 */
using UnityEngine;

[ExecuteInEditMode]
public class LinkCamToCanvasAms : MonoBehaviour 
{
	public Camera m_oLinkedCamera;

	void Awake() 
	{
		GetComponent<Canvas>().worldCamera = m_oLinkedCamera;
	}

}
