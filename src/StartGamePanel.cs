/*
 * Runs the new-game setup once the map is loaded. For a new game it shows the panel and plays the
 * intro picture, then handlers move it through the config screen, the intro text, a difficulty
 * choice and a starting-team choice, each step reached through an event subscription that is
 * dropped after use. When setup finishes it drops starting resources and food at the character
 * start position and sets normal speed. For a loaded game the panel is only hidden. While the
 * panel is shown, GameOver.bActivate is false.
 */
using UnityEngine;

public class StartGamePanel : InGamePanel 
{
	public GameObject m_oConfigGame;
	public GameObject m_oIntroText;
	public IntroGame m_oIntroPicture;
	public GameObject m_oBackgroundConfig;
	public TMPro.TMP_InputField m_oInputField;
	public TMPro.TextMeshProUGUI m_oNameText;
	public LocalizeEnum m_eInputEnter;
	public LocalizeEnum m_eDefaultName;
	public DifficultyPanel m_oChooseDifficultyPanel;
	public ChooseCharacterPanel m_oChooseCharacterPanel;
	public int m_iMonsterChoice; 
	[SerializeField]
	public CraftList m_oCraftlistStart;
	public int m_iNbDayOfFood;

	public override void OnEnable()
	{
		base.OnEnable();

		if(MapManager.m_bIsMapLoaded)
		{
			Init();
		}
		else
		{
			// Waits for the map to load; Init unsubscribes itself, so each subscription runs it
			// only once.
			MapManager.m_sOnMapLoaded += Init;
		}
	}

	private void Init()
	{
		MapManager.m_sOnMapLoaded -= Init;
		
		if(MapManager.m_bNewGame)
		{
			Show();
			
			m_oIntroPicture.gameObject.SetActive(true);
			m_oIntroPicture.m_oOnFinished += OnIntroPictureFinished;
			m_oBackgroundConfig.SetActive(true);
			
			m_oConfigGame.SetActive(false);
			m_oIntroText.SetActive(false);	
			// Shortcuts stay off through the intro and config steps until OnOkConfigGame turns
			// them back on.
			Shortcut.m_sInstance.enabled = false;
			
			// With Steam running, the persona name fills both the field and the stored player
			// name. Otherwise the field shows the localized input prompt; SetName also stores that
			// prompt, so the next line overwrites it with the localized default name.
			if(SteamManager.Initialized)
			{
				string sSteamName = Steamworks.SteamFriends.GetPersonaName();
				
				SetName(sSteamName);
				
				PlayerInfo.m_sPlayerName = sSteamName;
			}
			else
			{
				SetName(ScriptLocalization.GeTerm(m_eInputEnter));
				PlayerInfo.m_sPlayerName = ScriptLocalization.GeTerm(m_eDefaultName);
			}
		}
		else
		{
			Hide();
		}
	}
	
	public override void OnDisable()
	{
		base.OnDisable();
		m_oChooseCharacterPanel.m_oOnChooseDone -= OnCharacterChoosen;
		
		m_oIntroPicture.m_oOnFinished -= OnIntroPictureFinished;
		
		m_oChooseDifficultyPanel.m_oOnChooseDone -= OnDifficultyChosen;
	}
	
	public override void Show()
	{
		base.Show();
		
		GameOver.bActivate = false;
	}
	
	public override void Hide()
	{
		base.Hide();
		
		m_oChooseCharacterPanel.m_oOnChooseDone -= OnCharacterChoosen;
		
		m_oChooseDifficultyPanel.m_oOnChooseDone -= OnDifficultyChosen;
		
		GameOver.bActivate = true;
	}
	
	public void OnVillainNameChange()
	{
		SetName( m_oNameText.text );
	}

	public void SetName(string sVillainName)
	{
		m_oNameText.text =  sVillainName;
		m_oInputField.text = sVillainName;
		
		PlayerInfo.m_sPlayerName = sVillainName;
	}

	private void OnIntroPictureFinished()
	{
		m_oConfigGame.SetActive(true);
		m_oIntroPicture.gameObject.SetActive(false);
		m_oIntroPicture.m_oOnFinished -= OnIntroPictureFinished;
	}

	private void OnOkConfigGame()
	{
		m_oConfigGame.SetActive(false);
		m_oIntroText.SetActive(true);
		Shortcut.m_sInstance.enabled = true;
	}

	private void OnCloseIntroText()
	{
		m_oConfigGame.SetActive(false);
		m_oIntroText.SetActive(false);
		
		m_oChooseDifficultyPanel.Show();
		// Removing before adding keeps the handler from being subscribed twice if this step runs
		// again.
		m_oChooseDifficultyPanel.m_oOnChooseDone -= OnDifficultyChosen;
		m_oChooseDifficultyPanel.m_oOnChooseDone += OnDifficultyChosen;
	}
	
	private void OnDifficultyChosen()
	{
		m_oChooseDifficultyPanel.Hide();
		m_oChooseDifficultyPanel.m_oOnChooseDone -= OnDifficultyChosen;
		
		m_oChooseCharacterPanel.ShowChooseStartTeam(m_iMonsterChoice, CryptBase.Instance.GRYPT_CONFIG._DefaultMonster);
		m_oChooseCharacterPanel.m_oOnChooseDone -= OnCharacterChoosen;
		m_oChooseCharacterPanel.m_oOnChooseDone += OnCharacterChoosen;
	}
	
	private void OnCharacterChoosen()
	{
		m_oBackgroundConfig.SetActive(false);
		m_oChooseCharacterPanel.m_oOnChooseDone -= OnCharacterChoosen;
		Hide();
		
		AddResources();
		AddFood();
		
		// Returns to normal speed once setup is done.
		Time.timeScale = 1.0f;
	}
	
	private void AddResources()
	{
		Inventory.m_sInventory.Drop(m_oCraftlistStart, GridMap.m_sGridMap.m_oCharacterStartPosition, 100.0f);
	}
	
	private void AddFood()
	{
		CraftList oFoodList = 
			FoodManager.m_sInstance.GetTeamFoodRation
				( 
				 FoodManager.m_sInstance.m_iFoodDayStart, 
				 false 
				);
		Inventory.m_sInventory.Drop(oFoodList, GridMap.m_sGridMap.m_oCharacterStartPosition, 100.0f);
	}
}
