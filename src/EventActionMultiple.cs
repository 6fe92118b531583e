/*
 * Groups several event actions behind one text. Running it shows the base text, then runs each
 * child in list order, and it counts as possible only if every child is.
 */
using System.Collections.Generic;
using UnityEngine;

public class EventActionMultiple : EventActionText
{
	List<EventAction> m_oEventActionList;

	public EventActionMultiple(string sText) : base(sText)
	{

	}

	public EventActionMultiple(string sText, List<EventAction> oEventAction) : base(sText)
	{
		m_oEventActionList = oEventAction;
	}

	/// <summary>
	/// Creates the list on first add, which the text-only constructor needs, because DoAction,
	/// IsPossible and DisplayNoPossibleReason iterate the list directly.
	/// </summary>
	public void Add(EventAction oEventAction)
	{
		if( m_oEventActionList == null )
			m_oEventActionList = new List<EventAction>();

		m_oEventActionList.Add( oEventAction );
	}

	public override void DoAction(EventMessageBox oEventMessageBox)
	{
		base.DoAction(oEventMessageBox);
		foreach (EventAction oEventAction in m_oEventActionList)
		{
			oEventAction.DoAction(oEventMessageBox);
		}
	}

	public override bool IsPossible()
	{
		// An empty list yields true.
		foreach (EventAction oEventAction in m_oEventActionList)
		{
			if (oEventAction.IsPossible() == false)
				return false;
		}
		return true;
	}

	public override void DisplayNoPossibleReason(EventMessageBox oEventMessageBox)
	{
		base.DisplayNoPossibleReason( oEventMessageBox );
		foreach (EventAction oEventAction in m_oEventActionList)
		{
			oEventAction.DisplayNoPossibleReason( oEventMessageBox );
		}
	}
}
