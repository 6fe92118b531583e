/*
 * Task subclass that adds nothing beyond base construction.
 */
using UnityEngine;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;


public class TaskReaction : Task {
		
	public TaskReaction(Character oCharacter) : base (oCharacter)
	{
		
	}
}
