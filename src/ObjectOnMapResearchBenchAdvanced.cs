/// <summary>
/// Bench that produces advanced research points; its crafting goes through the advanced research
/// points task. Not a subclass of the basic bench, so type tests tell the two apart.
/// </summary>
public class ObjectOnMapResearchBenchAdvanced : ObjectOnMapCrafter
{
	public override ToDoCraftWithMachine GetCraftTodo()
	{
		return ToDoCraftResearchPointsAdvanced.m_sToDoCraftResearchPointsAdvanced;
	}
}
