using UnityEngine;

/// <summary>
/// Sits in each scene. On its first Update it calls, once, everything that subscribed to
/// m_oOnFirstUpdate while the scene woke (code that needs another manager which may not exist yet
/// in Awake or OnEnable), then clears the list.
/// </summary>
public class FirstUpdate : MonoBehaviour
{
	public static ToolExt.SimpleCallBack m_oOnFirstUpdate;

	private bool m_bDone = false;

	// ---------------------------------------------------------------------------------------------
	void Update()
	{
		if (m_bDone)
		{
			return;
		}
		m_bDone = true;

		// Taken out before the call, so a handler subscribing during the call waits for the next
		// scene's first update instead of being dropped.
		ToolExt.SimpleCallBack oOnFirstUpdate = m_oOnFirstUpdate;
		m_oOnFirstUpdate = null;

		if (oOnFirstUpdate != null)
		{
			oOnFirstUpdate();
		}
	}
}
