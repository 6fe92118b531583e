/*
 * Text action with an empty DoAction, so even the base text step never runs.
 */
using UnityEngine;

public class EventActionUnavaliable : EventActionText
{
	public EventActionUnavaliable(string sText):base(sText)
	{

	}

	public override void DoAction(EventMessageBox oEventMessageBox)
	{

	}
}
