/// <summary>
/// Printing press: each recipe prints the newspaper of one advertising group. It is driven from
/// the press advertising panel instead of the craft panel, and each print publishes an advert.
/// </summary>
public class ObjectOnMapPress : ObjectOnMapCrafter
{
	public override ToDoCraftWithMachine GetCraftTodo()
	{
		return ToDoCraftPress.m_sToDoCraftPress;
	}

	public override void ShowCraftPanel()
	{
		// SetPress comes first: the panel reads the press when it shows.
		if (PressAdvertisingPanel.m_oPressAdvertisingPanel != null)
		{
			PressAdvertisingPanel.m_oPressAdvertisingPanel.SetPress(this);
			PressAdvertisingPanel.m_oPressAdvertisingPanel.Show();
		}
	}

	public override void HideCraftPanel()
	{
		if (PressAdvertisingPanel.m_oPressAdvertisingPanel != null)
		{
			PressAdvertisingPanel.m_oPressAdvertisingPanel.Hide();
		}
	}

	public override void Producing()
	{
		base.Producing();

		if (VictimAdvertising.m_oAdvertPublish != null)
		{
			VictimAdvertising.m_oAdvertPublish();
		}
	}
}
