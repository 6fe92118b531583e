// Stand-in of the engine's UnityEngine.UI.Selectable and Button: a control that can be turned off, and a button whose onClick calls its listeners.
using UnityEngine.EventSystems;
using UnityEngine.Events;

namespace UnityEngine.UI
{
	[RequireComponent(typeof(RectTransform))]
	public class Selectable : UIBehaviour
	{
		private bool m_bInteractable = true;

		public bool interactable
		{
			get { return m_bInteractable; }
			set { m_bInteractable = value; }
		}
	}

	public class Button : Selectable
	{
		[System.Serializable]
		public class ButtonClickedEvent : UnityEvent
		{
		}

		private ButtonClickedEvent m_oOnClick = new ButtonClickedEvent();

		public ButtonClickedEvent onClick
		{
			get { return m_oOnClick; }
			set { m_oOnClick = value; }
		}

		// A copy made by Instantiate has its own event: listeners added from code stay with the original.
		internal override void ResetForCopy()
		{
			base.ResetForCopy();
			m_oOnClick = new ButtonClickedEvent();
		}
	}
}
