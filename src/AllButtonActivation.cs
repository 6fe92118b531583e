using System.Collections.Generic;

/// <summary>
/// Blocks every button active now (while a dialog or full-screen panel is up) and later gives
/// input back to exactly those. Buttons are the Object2DInputEvent zones the input manager
/// updates; blocking clears their m_nInputActivate. Buttons shown after the call (the dialog's
/// own) are not touched.
/// </summary>
public class AllButtonActivation
{
	private List<Object2DInputEvent> m_oDeactivatedButtonList = new List<Object2DInputEvent>();

	// ---------------------------------------------------------------------------------------------
	public void DeactivateAllCurrentActiveButtons()
	{
		foreach (Object2DInputEvent oButton in Object2DInputEventManager.m_oObject2DInputEventList)
		{
			if (oButton != null && oButton.m_nInputActivate)
			{
				oButton.m_nInputActivate = false;
				m_oDeactivatedButtonList.Add(oButton);
			}
		}
	}

	// ---------------------------------------------------------------------------------------------
	public void ReactivateButtons()
	{
		foreach (Object2DInputEvent oButton in m_oDeactivatedButtonList)
		{
			if (oButton != null)
			{
				oButton.m_nInputActivate = true;
			}
		}
		m_oDeactivatedButtonList.Clear();
	}
}
