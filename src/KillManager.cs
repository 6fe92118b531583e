/*
 * Counts the victims and hunters killed, saves and loads both counts through PlayerData, and
 * reports each kill to the achievement manager. While the component is enabled,
 * Character.m_sSomeOneDie delivers each death to CharacterKilled. The property setters clamp the
 * counts at zero and fire a change callback. OnLoad and OnSave stay hooked to the PlayerData
 * events from Awake until OnDestroy.
 */
using UnityEngine;

public class KillManager : MonoBehaviour
{
	public static KillManager m_sKillManager;

	public ToolExt.SimpleCallBack m_oOnKillVictimChange;
	[SerializeField] private int m_iNbKillInter;
	/// <summary>
	/// Negative values are stored as 0, and the callback fires on every set, even when the value is
	/// unchanged.
	/// </summary>
	public int m_iNbKillVictim { get { return m_iNbKillInter; } set
															{
																m_iNbKillInter = value;
																if ( m_iNbKillInter < 0 )
																	m_iNbKillInter = 0;

																if ( m_oOnKillVictimChange != null )
																	m_oOnKillVictimChange();
															}
							   }

	public ToolExt.SimpleCallBack m_oOnKillHunterChange;
	[SerializeField] private int m_iNbKillHunterInter;
	public int m_iNbKillHunter { get { return m_iNbKillHunterInter; } set
															{
																m_iNbKillHunterInter = value;
																if ( m_iNbKillHunterInter < 0 )
																	m_iNbKillHunterInter = 0;

																if ( m_oOnKillHunterChange != null )
																	m_oOnKillHunterChange();
															}
							   }

	// Use this for initialization
	void Awake()
	{
		m_sKillManager = this;

		PlayerData.m_oAfterGetData += OnLoad;
		PlayerData.m_oBeforeAddData += OnSave;
	}

	void OnDestroy()
	{
		m_sKillManager = null;


		PlayerData.m_oAfterGetData -= OnLoad;
		PlayerData.m_oBeforeAddData -= OnSave;
	}

	void OnEnable()
	{
		// Enabling resets only the victim count; the hunter count keeps its value.
		m_iNbKillVictim = 0;
		Character.m_sSomeOneDie += CharacterKilled;
	}

	void OnDisable()
	{
		Character.m_sSomeOneDie -= CharacterKilled;
	}

	void Update()
	{
	}

	void OnSave()
	{
		// Saved under NbKill and NbKillHunter, the same keys OnLoad reads back with a default of
		// 0.
		PlayerData.m_sPlayerData.SetValue( "NbKill", m_iNbKillVictim );
		PlayerData.m_sPlayerData.SetValue( "NbKillHunter", m_iNbKillHunter );
	}

	void OnLoad()
	{
		m_iNbKillVictim = PlayerData.m_sPlayerData.GetValue( "NbKill", 0 );
		m_iNbKillHunter = PlayerData.m_sPlayerData.GetValue( "NbKillHunter", 0 );
	}

	public void CharacterKilled( Character oCharacter )
	{
		if ( oCharacter is Victim )
		{
			// The increment goes through the setter, so the change callback fires.
			m_iNbKillVictim++;

			Singleton<AchievementManager>.m_sInstance.ProgressKillVictims();
		}

		if ( oCharacter is Hunter )
		{
			m_iNbKillHunter++;

			Singleton<AchievementManager>.m_sInstance.ProgressKillHunter();
		}
	}
}
