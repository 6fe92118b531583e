/// <summary>
/// Crafting bench that supplies the shared bench craft to-do list and, once built, opens the craft
/// panel for itself when selected, hiding it on deselection only if the panel still shows this
/// bench.
/// </summary>
public class ObjectOnMapBench : ObjectOnMapCrafter
{
	public override ToDoCraftWithMachine GetCraftTodo()
	{
		return ToDoCraftBench.m_sToDoCraftBench;
	}

	public override void OnSelected()
	{
		base.OnSelected();
		if (IsBuildFinish())
		{
			CraftPanel.m_sCraftPanel.Show();
			CraftPanel.m_sCraftPanel.SetCrafter(this);
		}
	}

	public override void OnUnselected()
	{
		base.OnUnselected();
		if (CraftPanel.m_sCraftPanel != null && CraftPanel.m_sCraftPanel.m_oCrafter == this)
		{
			CraftPanel.m_sCraftPanel.Hide();
		}
	}
}
