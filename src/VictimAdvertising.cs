/// <summary>
/// Adverts printed by the press to draw victims. Each group is one press recipe, in the order of
/// the newspaper types (NEWS_PAPER_JOK, NEWS_PAPER_BANKER, NEWS_PAPER_GEEK), so a group cast to
/// int is the recipe index.
/// </summary>
public static class VictimAdvertising
{
	public enum AdvertisingGroup
	{
		JOK = 0,
		BANKER = 1,
		GEEK = 2
	}

	/// <summary>
	/// Fired each time an advert is published.
	/// </summary>
	public static ToolExt.SimpleCallBack	m_oAdvertPublish;
}
