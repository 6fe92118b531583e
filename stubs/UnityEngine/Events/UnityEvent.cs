// Stand-in of the engine's UnityEngine.Events (UnityAction, UnityEvent): a list of listeners that Invoke calls in order.
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	[System.Serializable]
	public class UnityEvent
	{
		private List<UnityAction> m_oListeners = new List<UnityAction>();

		public void AddListener(UnityAction call)
		{
			m_oListeners.Add(call);
		}

		// Removes every registration of this call (same target and method).
		public void RemoveListener(UnityAction call)
		{
			m_oListeners.RemoveAll(oListener => oListener == call);
		}

		// Calls the listeners registered when Invoke starts, in the order they were added.
		public void Invoke()
		{
			UnityAction[] oCalls = m_oListeners.ToArray();
			foreach (UnityAction oCall in oCalls)
			{
				oCall();
			}
		}
	}
}
