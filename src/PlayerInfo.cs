/// <summary>
/// Keeps the player's name in a static field and runs a static callback on every assignment through
/// the property. It hooks into PlayerData to write the name under "PlayerName" before data is added
/// and to read it back after data is fetched, keeping the current name when the key is absent. The
/// loaded name goes through the property, so it also runs the callback.
/// </summary>
public class PlayerInfo : Singleton<PlayerInfo>
{
	private static string m_sPlayerNameIntern;

	public static ToolExt.SimpleCallBack m_oPlayerNameChangeCallback;

	public static string m_sPlayerName
	{
		get
		{
			return m_sPlayerNameIntern;
		}
		set
		{
			m_sPlayerNameIntern = value;
			if (m_oPlayerNameChangeCallback != null)
			{
				m_oPlayerNameChangeCallback();
			}
		}
	}

	public override void Awake()
	{
		base.Awake();
		PlayerData.m_oAfterGetData += OnLoad;
		PlayerData.m_oBeforeAddData += OnSave;
	}

	public override void OnDestroy()
	{
		base.OnDestroy();
		PlayerData.m_oAfterGetData -= OnLoad;
		PlayerData.m_oBeforeAddData -= OnSave;
		m_oPlayerNameChangeCallback = null;
	}

	private void OnSave()
	{
		PlayerData.m_sPlayerData.SetValue("PlayerName", m_sPlayerNameIntern);
	}

	private void OnLoad()
	{
		m_sPlayerName = PlayerData.m_sPlayerData.GetValue("PlayerName", m_sPlayerNameIntern);
	}
}
