using Newtonsoft.Json.Linq;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Sends one monster away for some days; subclasses decide success and rewards through GiveReward
/// and HasMissionSucceed.
/// </summary>
public class GameEventSendMonster : GameEventMessage {

	public ChooseMonsterPanel m_oMonsterChoosePanel;
	public MonsterGUIList m_oMainMonsterGUIList;

	/// <summary>
	/// Message to start the event
	/// </summary>
	public LocalizeEnum m_eDescriptionDisplayed;
	/// <summary>
	/// Message shown when the mission succeeds
	/// </summary>
	public LocalizeEnum m_eSuccessTextDisplayed;

	/// <summary>
	/// The monster is stored by unique id, not reference, so it can be found again after a save is
	/// loaded.
	/// </summary>
	protected string m_oChosenMonsterId;

	public float m_fDurationDays;
	protected float m_fDurationLeft;

	/// <summary>
	/// Whether the chosen monster came back from the mission
	/// </summary>
	protected bool m_bHasMonsterReturned;


	public override EventMessageBox.MessageBoxConfigEvent ConfigureMessage(bool bLinkCallback) {
		EventMessageBox.MessageBoxConfigEvent oResult = base.ConfigureMessage(bLinkCallback);
		oResult.m_sTitleDisplayed = ScriptLocalization.GeTerm(m_sTitleDisplayed);


		// While time is left the popup offers the mission; once it runs out the same popup serves
		// as the return notice with only OK.
		if(m_fDurationLeft > 0) {
			oResult.m_sDescriptionDisplayed = ScriptLocalization.GeTerm(m_eDescriptionDisplayed);

			List<EventChoice> oEventChoiceList = new List<EventChoice>();
			string sDesc;

			// At least two monsters are needed, so the mansion is never emptied by the mission.
			if(Monster.GetNumberOfMonstersInMansion() > 1) {
				sDesc = m_oMonsterChoosePanel.m_oChosenMonster == null ? ScriptLocalization.GeTerm(LocalizeEnum.GAME_EVENT_SEND_MONSTER_CHOOSE) : m_oMonsterChoosePanel.m_oChosenMonster.GetName();
			} else {
				sDesc = ScriptLocalization.GeTerm(LocalizeEnum.GAME_EVENT_SEND_MONSTER_NOT_ENOUGH_MONSTERS);
			}

			oEventChoiceList.Add(new EventChoice(sDesc, new EventActionOpenMonsterChooser(sDesc, m_oMonsterChoosePanel, this)));

			//Abort this event
			oEventChoiceList.Add(new EventChoice(ScriptLocalization.GeTerm(LocalizeEnum.GAME_EVENT_NOT_INTERESTED), new EventActionNotInterested()));

			// The confirm choice appears only once a monster has been picked in the chooser panel.
			if(m_oMonsterChoosePanel.m_oChosenMonster != null) {
				oEventChoiceList.Add(new EventChoice(ScriptLocalization.GeTerm(LocalizeEnum.GAME_EVENT_SEND_MONSTER_CONFIRM), new EventActionSentMonsterOnMission(
					ScriptLocalization.GeTerm(LocalizeEnum.GAME_EVENT_SEND_MONSTER_CONFIRM),
					this)));
			}

			oResult.m_oChoiceList = oEventChoiceList;
		} else {
			oResult.m_oMessageBoxButtonTag = MessageBoxButton.MESSAGE_BUTTON_OK;
		}

		return oResult;
	}

	public override void Happen() {
		// A previous pick is cleared so an old chosen monster is not shown for a new event.
		m_oMonsterChoosePanel.m_oChosenMonster = null;
		m_oChosenMonsterId = null;

		if(m_fDurationDays < 1) {
			Debug.LogError("The event has to be at least 1 day long!");
		}
		// The duration is set before base.Happen so the popup built there sees time left and shows
		// the mission choices.
		m_fDurationLeft = DayNight.DayToInGameSecond(m_fDurationDays);

		base.Happen();
	}

	public IEnumerator ProgressEvent() {
		while(m_fDurationLeft > 0) {
			m_fDurationLeft -= Time.deltaTime;
			yield return null;
		}

		EndEvent();
	}

	public override void ResumeEvent() {
		// The monster situation is not saved, so the monster is put back on mission when the event
		// resumes.
		Monster oMonster = GetMonsterOnMission();
		if(oMonster != null) {
			oMonster.SetSituation(Character.CharacterSituation.MISSION);
		}
		// A pending offer has no chosen monster yet; its countdown starts when the monster is sent.
		if(m_oChosenMonsterId != null) {
			StartCoroutine(ProgressEvent());
		}

		base.ResumeEvent();
	}

	public override void EndEvent() {
		// The monster must return before the base ends the event, so its reward and message come
		// first.
		ReturnMonsterFromMission();

		base.EndEvent();
	}

	public void SendMonsterOnMission() {
		Monster oMonster = m_oMonsterChoosePanel.m_oChosenMonster;
		m_oChosenMonsterId = oMonster.sUniqueID;
		oMonster.SetSituation(Character.CharacterSituation.MISSION);

		StartCoroutine(ProgressEvent());
	}

	/// <summary>
	/// Override to bind rewards with a specific monster
	/// </summary>
	/// <param name="oMonster">The monster in charge of the event</param>
	public virtual void GiveReward(Monster oMonster) { }

	/// <summary>
	/// Override to add custom condition to succeed
	/// </summary>
	/// <param name="oMonster">The monster in charge of the event</param>
	public virtual bool HasMissionSucceed(Monster oMonster) { return true; }

	public void ReturnMonsterFromMission() {
		Monster oMonster = GetMonsterOnMission();
		// If the monster no longer exists, nothing is returned, rewarded or displayed.
		m_bHasMonsterReturned = oMonster != null;
		if(oMonster != null) {
			oMonster.SetSituation(Character.CharacterSituation.ON_MAP);
			Vector3 vReturn = new Vector3();
			vReturn = GetReturnPositionOnMap();
			oMonster.transform.position = vReturn;
			oMonster.m_oCharacterMove.InitGridPosition(vReturn);
			oMonster.GetComponent<CharacterVisibility>().Refresh();
			oMonster.GetComponent<CharacterDisplay>().RefreshSpriteDepth();
			GiveReward(oMonster);
			DisplayMessage();
		}
	}

	/// <summary>
	/// Return a good place to spawn monster
	/// </summary>
	/// <returns>Return a Vector3 for position of the character</returns>
	public Vector3 GetReturnPositionOnMap() {
		Vector3 vCharacterPosition;
		if(ObjectOnMapDoor.m_oFrontDoor != null) {
			vCharacterPosition = ObjectOnMapDoor.m_oFrontDoor.GetCenterWorldPos();
		} else {
			// With no front door the monster appears under the camera, at depth 0.
			vCharacterPosition = new Vector3(MapBuilderInteraction.m_sMapEditorInteraction.m_oPlayerCamera.transform.position.x, MapBuilderInteraction.m_sMapEditorInteraction.m_oPlayerCamera.transform.position.y, 0f);
		}

		return vCharacterPosition;
	}

	/// <summary>
	/// Try to make monster bleeds
	/// </summary>
	/// <param name="oMonster">The target monster</param>
	/// <param name="fDuration">Time of bleeding</param>
	/// <param name="fDamagePerHit">Percentage of life reduction every second, ex:0.2f = 1 second == -20%</param>
	public void MakeMonsterBleed(Monster oMonster, float fDuration, float fDamagePerHit) {
		// The chance is set to 1 so the bleed always applies when this is called.
		EffectOn_Bleed oBleeding = new EffectOn_Bleed();
		oBleeding.m_fDuration = fDuration;
		oBleeding.m_fDamagePerHit = fDamagePerHit;
		oBleeding.m_fChanceSuccess = 1.0f; // Gauranteed to succeed

		oBleeding.EffectOnCharacter(oMonster.gameObject, oMonster);
	}

	/// <summary>
	/// Returns null when no monster has the saved id; with duplicate ids the last match wins.
	/// </summary>
	public Monster GetMonsterOnMission() {
		Monster oMonster = null;
		foreach(Monster oMonsterTest in Monster.m_sMonsterList) {
			if(oMonsterTest.sUniqueID == m_oChosenMonsterId) {
				oMonster = oMonsterTest;
			}
		}
		return oMonster;
	}

	public override void AddData(JObject oData) {
		base.AddData(oData);
		oData["m_fDurationLeft"] = m_fDurationLeft;
		oData["m_oChosenMonsterId"] = m_oChosenMonsterId;
	}

	public override void GetData(JObject oData) {
		base.GetData(oData);
		oData.GetDataVerif("m_fDurationLeft", ref m_fDurationLeft);
		oData.GetDataVerif("m_oChosenMonsterId", ref m_oChosenMonsterId);
	}
}
