/*
 * Shared base for tasks that react to character events.
 */
using UnityEngine;
using Newtonsoft;
using Newtonsoft.Json.Linq;

public class TaskOnEvent : TaskReaction
{
	public TaskOnEvent(Character oCharacter) : base(oCharacter)
	{

	}
}
