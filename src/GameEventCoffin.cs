/*
 * Builds a pausing message with an accept choice and a refuse choice. Accepting pays
 * m_oAcceptPaquetCost, then runs one of two weighted outcomes. One is an empty coffin that gives
 * m_oResourceGivenWhenNoWampire; the other spawns a vampire at the front door. Both outcomes also
 * build a vampire bed. Refusing only shows text, reading the message ends the event, and saving
 * adds nothing beyond the base fields.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

public class GameEventCoffin : GameEventMessage
{
	public LocalizeEnum m_sDescriptionDisplayed;

	public LocalizeEnum m_sChoiceAccept;

	public LocalizeEnum m_sChoiceRefuse;

	public LocalizeEnum m_sChoiceAcceptResult;

	public LocalizeEnum m_sChoiceRefuseResult;

	public LocalizeEnum m_sChoiceAcceptCofinEmptyResult;

	public CraftList m_oAcceptPaquetCost;

	public CraftList m_oResourceGivenWhenNoWampire;

	/// <summary>
	/// Weight of the empty-coffin outcome in the random pick, set beside m_fProbaVampirePercentage,
	/// with defaults of 0.3 and 0.7.
	/// </summary>
	public float m_fProbaConfinEmptyPercentage = 0.3f;

	public float m_fProbaVampirePercentage = 0.7f;

	[AdvancedInspector.Inspect]
	[AdvancedInspector.Enum(true)]
	public AttackerAI.Behave m_oVampireAIBehave;

	public override EventMessageBox.MessageBoxConfigEvent ConfigureMessage(bool bLinkCallback)
	{
		EventMessageBox.MessageBoxConfigEvent messageBoxConfigEvent = base.ConfigureMessage(bLinkCallback);
		messageBoxConfigEvent.m_sTitleDisplayed = ScriptLocalization.GeTerm(m_sTitleDisplayed);
		messageBoxConfigEvent.m_sDescriptionDisplayed = ScriptLocalization.GeTerm(m_sDescriptionDisplayed).Replace("[NAME_PLAYER]", PlayerInfo.m_sPlayerName);
		List<EventChoice> oChoiceList = new List<EventChoice>();
		List<EventAction> oVampireActions = new List<EventAction>();
		EvenActionSpawnFrontDoor.CharacterSpawnConfig[] oCharacterSpawnConfig = new EvenActionSpawnFrontDoor.CharacterSpawnConfig[1]
		{
			new EvenActionSpawnFrontDoor.CharacterSpawnConfig(CharacterType.VAMPIRE_DRACULA, ObjectOnMapType.HEAD_UMBRELLA_VAMPIRE, ObjectOnMapType.NO_OBJECT, m_oVampireAIBehave)
		};
		// The spawn takes one character config: the Dracula vampire with its umbrella head object
		// and the behaviour from m_oVampireAIBehave. When there is no door, it appears at the road
		// border.
		EvenActionSpawnFrontDoor oSpawnVampire = new EvenActionSpawnFrontDoor(null, oCharacterSpawnConfig, false, EvenActionSpawnFrontDoor.PositionSpawnIfNoDoor.ROAD_BORDER);
		oVampireActions.Add(oSpawnVampire);
		// This single bed action object goes into both outcome lists, so either branch builds the
		// bed.
		EvenActionBuildObject oBuildBed = new EvenActionBuildObject(null, ObjectOnMapType.BED_VAMPIRE);
		oVampireActions.Add(oBuildBed);
		EventActionMultiple oVampireOutcome = new EventActionMultiple(ScriptLocalization.GeTerm(m_sChoiceAcceptResult), oVampireActions);
		List<EventAction> oEmptyCoffinActions = new List<EventAction>();
		// The cost list here is empty, so the empty coffin only rewards and charges nothing.
		EventActionResources oGiveResources = new EventActionResources(null, new CraftList(), m_oResourceGivenWhenNoWampire, EventActionResources.PositionDropIfNoDoor.ROAD_BORDER);
		oEmptyCoffinActions.Add(oGiveResources);
		oEmptyCoffinActions.Add(oBuildBed);
		EventActionMultiple oEmptyCoffinOutcome = new EventActionMultiple(ScriptLocalization.GeTerm(m_sChoiceAcceptCofinEmptyResult), oEmptyCoffinActions);
		List<EventAction> oAcceptActions = new List<EventAction>();
		// The cost is placed before the random pick, so the player pays whichever outcome comes
		// up.
		EventActionResources oPayCost = new EventActionResources(null, m_oAcceptPaquetCost, new CraftList(), EventActionResources.PositionDropIfNoDoor.MIDDLE_MONSTER);
		oAcceptActions.Add(oPayCost);
		List<EvenActionRandom.EventActionPickUpRandom> oOutcomePicks = new List<EvenActionRandom.EventActionPickUpRandom>();
		oOutcomePicks.Add(new EvenActionRandom.EventActionPickUpRandom(oEmptyCoffinOutcome, m_fProbaConfinEmptyPercentage));
		oOutcomePicks.Add(new EvenActionRandom.EventActionPickUpRandom(oVampireOutcome, m_fProbaVampirePercentage));
		EvenActionRandom oRandomOutcome = new EvenActionRandom(oOutcomePicks);
		oAcceptActions.Add(oRandomOutcome);
		// The outer accept action shows no result text of its own; each branch carries its own
		// text inside the random pick.
		EventActionMultiple oAcceptAction = new EventActionMultiple(null, oAcceptActions);
		// The accept label puts the cost text on a second line: the accept term, a line break,
		// then the cost in parentheses.
		oChoiceList.Add(new EventChoice(ScriptLocalization.GeTerm(m_sChoiceAccept) + "\n(" + m_oAcceptPaquetCost.ToText(CraftList.CraftTextSign.FORCE_COST) + ")", oAcceptAction));
		oChoiceList.Add(new EventChoice(ScriptLocalization.GeTerm(m_sChoiceRefuse), new EventActionText(ScriptLocalization.GeTerm(m_sChoiceRefuseResult))));
		messageBoxConfigEvent.m_oChoiceList = oChoiceList;
		messageBoxConfigEvent.m_bPause = true;
		messageBoxConfigEvent.m_bBackground = true;
		messageBoxConfigEvent.m_bDeactivateAllButton = true;
		return messageBoxConfigEvent;
	}

	public override void MessageRead()
	{
		base.MessageRead();
		// The event ends right after the base handling, so the base IsPossible no longer refuses
		// it.
		EndEvent();
	}

	public override void AddData(JObject oData)
	{
		base.AddData(oData);
	}

	public override void GetData(JObject oData)
	{
		base.GetData(oData);
	}
}
