/*
 * Lets the player edit the Twitch channel name, the minutes between votes and a voting on/off
 * switch, and writes each change to the config manager at once. Awake publishes the instance
 * through a static field. OnEnable and SetTwitchMenu read the config back into the widgets. The
 * connect button stores the channel, asks TwitchManager to connect and shows a "connecting" label.
 * ShowConnectionStatusMessage restores that label once a result arrives.
 */
using TMPro;
using UnityEngine;

public class TwitchSettingsMenu : InGamePanel
{

	#region Singleton

	private int m_iMinutesBetweenVotes;
	public TMP_InputField m_oChannelNameInput;
	public TextMeshProUGUI m_oMinutesText;
	public TextMeshProUGUI m_oConnectButtonText;
	public GameObject m_oEnableVotingCross;

	public static TwitchSettingsMenu m_sTwitchSettingsMenu;
    public int m_iDefaultMinutesBetweenEvents;
    public int m_iMinMinutesBetweenEvents;
    public int m_iMaxMinutesBetweenEvents;
    public InGamePanel m_oMessageBoxPanel;
	public MessageBox m_oMessageBox;

	public void Awake()
	{
		m_sTwitchSettingsMenu = this;
	}

	#endregion

	public override void OnEnable()
	{
		base.OnEnable();
		UpdateVotingEnabled();
	}

	public void MinutesIncrease()
	{
		// The += inside the call already changes the field, and the clamped result then overwrites
		// it. With max 10 and value 10, the field briefly becomes 11 and settles back at 10. The
		// new value is saved on every click.
		m_iMinutesBetweenVotes = Mathf.Clamp(m_iMinutesBetweenVotes += 1, m_iMinMinutesBetweenEvents, m_iMaxMinutesBetweenEvents);
		Managers.m_oConfigManager.m_iMinutesBetweenVotes = m_iMinutesBetweenVotes;
	    Managers.m_oConfigManager.saveConfig();
		UpdateMinutesText();
	}

	public void MinutesDecrease()
	{
		// The same pattern applies at the lower bound: with min 1 and value 1, the field goes to 0
		// and is clamped back to 1.
		m_iMinutesBetweenVotes = Mathf.Clamp(m_iMinutesBetweenVotes -= 1, m_iMinMinutesBetweenEvents, m_iMaxMinutesBetweenEvents);
		Managers.m_oConfigManager.m_iMinutesBetweenVotes = m_iMinutesBetweenVotes;
		Managers.m_oConfigManager.saveConfig();
		UpdateMinutesText();
	}

	public void UpdateMinutesText()
	{
		m_oMinutesText.text = m_iMinutesBetweenVotes.ToString();
	}

	public void SwitchVotingEnabled()
	{
		// The flag is read from the config both before and after the call. The cross therefore
		// shows whatever value the config holds once SetVotingEnabled returns.
		TwitchManager.m_sInstance.SetVotingEnabled(!Managers.m_oConfigManager.m_bIsVotingEnabled);
		UpdateVotingEnabled();
	}

	private void UpdateVotingEnabled()
	{
		if (Managers.m_oConfigManager.m_bIsVotingEnabled)
		{
			m_oEnableVotingCross.SetActive(true);
		}
		else
		{
			m_oEnableVotingCross.SetActive(false);
		}
	}

	public void OnConnectButtonPressed()
	{
		Debug.Log("on button pressed to connect");
		Managers.m_oConfigManager.m_oChannelName = m_oChannelNameInput.text;
		Managers.m_oConfigManager.saveConfig();
		TwitchManager.m_sInstance.ConnectToChannel();
		// This label stays until ShowConnectionStatusMessage sets it back to the connect term.
		m_oConnectButtonText.text = ScriptLocalization.GeTerm(LocalizeEnum.TWITCH_CONNECTING);
	}

	public void ShowConnectionStatusMessage(bool bIsConnected)
	{
		// When the panel root is hidden, no message box is shown and the "connecting" label is not
		// reset.
		if (m_oPanelDisplayRoot.activeSelf)
		{
			m_oMessageBoxPanel.Show();
			MessageBox.MessageBoxConfig oConfig = new MessageBox.MessageBoxConfig();
			oConfig.m_oOnClose += CancelMessageBox;
			oConfig.m_sDescriptionDisplayed = bIsConnected ? ScriptLocalization.TWITCH_CONNECTION_SUCCESS : ScriptLocalization.TWITCH_CONNECTION_FAIL;
			oConfig.m_oMessageBoxButtonTag = MessageBoxButton.MESSAGE_BUTTON_OK;
			m_oMessageBox.StartMessageBox(oConfig);
			m_oConnectButtonText.text = ScriptLocalization.GeTerm(LocalizeEnum.TWITCH_CONNECT);
		}
	}

	private void SetTwitchMenu()
	{
		Show();
		m_oChannelNameInput.text = Managers.m_oConfigManager.m_oChannelName;
		// A stored value below the minimum falls back to the default. With min 1 and a stored 0,
		// the default is used. Only the lower bound is checked here.
		m_iMinutesBetweenVotes = Managers.m_oConfigManager.m_iMinutesBetweenVotes >= m_iMinMinutesBetweenEvents ? Managers.m_oConfigManager.m_iMinutesBetweenVotes : m_iDefaultMinutesBetweenEvents;
		UpdateMinutesText();
		UpdateVotingEnabled();
	}

	private void CancelMessageBox()
	{
		m_oMessageBoxPanel.Hide();
	}
}
