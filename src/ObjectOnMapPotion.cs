/// <summary>
/// Laboratory table that brews potions; its crafting goes through the potion task.
/// </summary>
public class ObjectOnMapPotion : ObjectOnMapCrafter
{
	public override ToDoCraftWithMachine GetCraftTodo()
	{
		return ToDoCraftPotion.m_sToDoCraftPotion;
	}
}
