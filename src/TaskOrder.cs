/// <summary>
/// Base class for order tasks; adds only a constructor over TaskReaction.
/// </summary>
public class TaskOrder: TaskReaction
{
	public TaskOrder(Character oCharacter):base(oCharacter)
	{
		
	}
}
