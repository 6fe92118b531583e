/// <summary>
/// Announces a group of characters, spawns it after a short warning, plays a sound, resets
/// fast-forward and ends at once. It can be limited so that it is only possible at maximum
/// suspicion.
/// </summary>
public class GameEventHunterGroup : GameEvent
{
	public GroupComingDisplay m_oHunterAnnounceDisplay;

	public CharacterType[] m_oCharacterTypeList;

	public SoundName m_oSoundName = SoundName.USER_ALERT_ATTACK;

	public LocalizeEnum m_oUserMessageTitle = LocalizeEnum.USER_MESSAGE_HERO;

	public LocalizeEnum m_oUserMessageInfo = LocalizeEnum.USER_MESSAGE_HERO_INFO;

	private UserAlertManager.AlertMessage m_oAlertMessage;

	private float m_fWarningBeforeArriveInDays = 0.1f;

	public CharacterGroup m_oCharacterGroup;

	public bool m_bOnlyAtMaxSuspicion;

	public override void Happen()
	{
		base.Happen();
		// The warning is given in hours: 0.1 days times 24 is 2.4 hours, while the group delay
		// gets the same span in in-game seconds.
		m_oAlertMessage = Singleton<GameUserAlert>.m_sInstance.AlertHero(m_oCharacterTypeList, m_fWarningBeforeArriveInDays * 24f, m_oUserMessageTitle, m_oUserMessageInfo);
		m_oCharacterGroup.m_fDelay = DayNight.DayToInGameSecond(m_fWarningBeforeArriveInDays);
		// The arriving list is filled from child position markers only while it is empty, so it is
		// built once, on the first Happen.
		if (m_oCharacterGroup.m_oCharacterArriving.Count == 0)
		{
			foreach (GameEventGroupCharacterPos gameEventGroupCharacterPos in GetComponentsInChildren<GameEventGroupCharacterPos>())
			{
				gameEventGroupCharacterPos.m_oArriving.m_vPositionInGroup = gameEventGroupCharacterPos.transform.localPosition;
				m_oCharacterGroup.m_oCharacterArriving.Add(gameEventGroupCharacterPos.m_oArriving);
			}
		}
		// A clone is spawned, which leaves m_oCharacterGroup as a template for later runs.
		Singleton<SpawnGroupManager>.m_sInstance.Spawn(m_oCharacterGroup.Clone());
		SoundManager.m_sSoundManager.PlayGameSound(m_oSoundName, MapBuilderInteraction.m_sMapEditorInteraction.m_oPlayerCamera.transform.position);
		if (UnityEngine.Time.timeScale > 1f)
		{
			UnityEngine.Time.timeScale = 1f;
		}
		EndEvent();
	}

	public override bool IsPossible()
	{
		return base.IsPossible() && (!m_bOnlyAtMaxSuspicion || (m_bOnlyAtMaxSuspicion && SuspicionManager.m_sSuspicionManager.MaxSuspicionAttack()));
	}
}
