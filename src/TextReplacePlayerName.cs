/// <summary>
/// Looks up the localized term and swaps its token for the player name.
/// </summary>
public class TextReplacePlayerName : TextLoc
{
	public string m_oPlayerNameToken;

	public override string GetText()
	{
		return ScriptLocalization.GeTerm(m_oLocalizeEnum).Replace(m_oPlayerNameToken, PlayerInfo.m_sPlayerName);
	}
}
