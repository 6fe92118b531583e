/// <summary>
/// Bench variant whose crafting uses the shared advanced-bench to-do list instead.
/// </summary>
public class ObjectOnMapBenchAdvanced : ObjectOnMapBench
{
	public override ToDoCraftWithMachine GetCraftTodo()
	{
		return ToDoCraftBenchAdvanced.m_sToDoCraftBenchAdvanced;
	}
}
