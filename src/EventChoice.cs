/*
 * Pairs a title with an event action, and picking the choice runs that action through TryDoAction.
 * The base class always reports itself as available, and the title, availability and choice action
 * are all virtual.
 */
using TMPro;
using UnityEngine;

[System.Serializable]
public class EventChoice
{
	public string m_oEventTitle;
	EventAction m_oEventAction;

	public EventChoice(string oEventTitle, EventAction oEventAction)
	{		
		m_oEventTitle = oEventTitle;
		m_oEventAction = oEventAction;
	}

	public virtual string GetTitle()
	{
		return m_oEventTitle;
	}

	public virtual bool IsAvailable()
	{
		return true;
	}

	public virtual void DoChoiceAction(EventMessageBox oEventMessageBox)
	{
		m_oEventAction.TryDoAction( oEventMessageBox );
	}

}
