/*
 * Shows an info object while the pointer is over any registered 2D input. It remembers which input
 * opened it, so a leave event from a different input does not hide it.
 */
using UnityEngine;

public class OverlayAuto : Overlay
{
	private Object2DInputEvent m_oCurrent2DInput;
	public GameObject m_oGameObjectInfo;

	public void AddObjectInput (Object2DInputEvent o2DInput)
	{
		o2DInput.CallbackEnterOnOver += Display;
		o2DInput.CallbackLeaveOnOver += Hide;
	}
	
	public void RemoveObjectInput (Object2DInputEvent o2DInput)
	{
		o2DInput.CallbackEnterOnOver -= Display;
		o2DInput.CallbackLeaveOnOver -= Hide;
		// Hide only acts when this input is the current one, so removing some other input leaves
		// the shown info alone.
		Hide(o2DInput);
	}

	private void OnEnable () 
	{
		m_oGameObjectInfo.SetActive(false);
	}


	public void Display (Object2DInputEvent o2DInput) 
	{
		m_oGameObjectInfo.SetActive(true);

		m_oCurrent2DInput = o2DInput;

		UpdateOverlay(m_oCurrent2DInput);
	}
	
	public void Hide (Object2DInputEvent o2DInput) 
	{
		if (m_oCurrent2DInput == o2DInput)
		{
			m_oGameObjectInfo.SetActive(false);
		}
		
	}

	/// <summary>
	/// Empty hook that subclasses override to fill the info for the hovered input. Display calls it
	/// after activating the info object.
	/// </summary>
	public virtual void UpdateOverlay (Object2DInputEvent o2DInput)
	{

	}
}
