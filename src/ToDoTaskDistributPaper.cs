/// <summary>
/// Whether it can be done depends only on whether advertising can be sent now.
/// </summary>
public class ToDoTaskDistributPaper : ToDoTask
{
	public ToDoTaskDistributPaper()
	{
	}

	public override bool CanBeDone(Character oCharacter)
	{
		return Singleton<AdvertisingManager>.m_sInstance.CanSendAdvertising();
	}
}
