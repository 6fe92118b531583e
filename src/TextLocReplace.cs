/// <summary>
/// Localized text that replaces every occurrence of m_oReplaceToken with a live value, the player
/// name for PLAYER_NAME; while enabled it listens for player name changes and redraws through
/// RefreshText, and any other type substitutes an empty string.
/// </summary>
public class TextLocReplace : TextLoc
{
	public enum ReplaceType
	{
		PLAYER_NAME
	}

	public ReplaceType m_oReplaceType;

	public string m_oReplaceToken;

	public void OnEnable()
	{
		switch (m_oReplaceType)
		{
		case ReplaceType.PLAYER_NAME:
			PlayerInfo.m_oPlayerNameChangeCallback += OnPlayerNameChage;
			break;
		}
	}

	public void OnDisable()
	{
		switch (m_oReplaceType)
		{
		case ReplaceType.PLAYER_NAME:
			PlayerInfo.m_oPlayerNameChangeCallback -= OnPlayerNameChage;
			break;
		}
	}

	public override string GetText()
	{
		return base.GetText().Replace(m_oReplaceToken, GetReplacement());
	}

	public string GetReplacement()
	{
		switch (m_oReplaceType)
		{
		case ReplaceType.PLAYER_NAME:
			return PlayerInfo.m_sPlayerName;
		default:
			return string.Empty;
		}
	}

	private void OnPlayerNameChage()
	{
		RefreshText();
	}
}
