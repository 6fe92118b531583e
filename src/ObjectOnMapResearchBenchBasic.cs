/// <summary>
/// Bench that produces basic research points; its crafting goes through the basic research points
/// task.
/// </summary>
public class ObjectOnMapResearchBenchBasic : ObjectOnMapCrafter
{
	public override ToDoCraftWithMachine GetCraftTodo()
	{
		return ToDoCraftResearchPointsBasic.m_sToDoCraftResearchPointsBasic;
	}
}
