/// <summary>
/// Desk on which letters are written; its crafting goes through the press desk task.
/// </summary>
public class ObjectOnMapPressDesk : ObjectOnMapCrafter
{
	public override ToDoCraftWithMachine GetCraftTodo()
	{
		return ToDoCraftPressDesk.m_sToDoCraftPressDesk;
	}
}
