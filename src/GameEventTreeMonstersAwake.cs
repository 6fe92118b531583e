/*
 * Turns a random set of map trees into tree monsters for m_fDurationDays, then back into trees.
 * AwakenTrees spawns a TREE_MONSTER at each chosen tree's centre, moves the tree far away and
 * records both unique IDs; ProgressEvent counts down and EndEvent calls ReturnToTreeForm. That
 * method places a recorded tree where each listed monster stands, hides those monsters and removes
 * leftover trees. The ID lists and remaining time are saved so ResumeEvent can restart the
 * countdown after loading.
 */
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using UnityEngine;

/// This is each event displayed to the player for events based on player behaviour (increase surveillance, reach limit...)
public class GameEventTreeMonstersAwake : GameEventMessage {
	/// <summary>
	/// Upper bound only; fewer awaken when the map has fewer trees.
	/// </summary>
	public int m_iNumberOfMonstersAwaken;

	/// <summary>
	/// Duration of the event
	/// </summary>
	public float m_fDurationDays;
	private float m_fDurationLeft;

	/// <summary>
	/// Localize some contextual advise for the player
	/// </summary>
	public LocalizeEnum m_eDescriptionDisplayed;

	/// <summary>
	/// Kept as unique IDs, which is what AddData saves and GetData restores.
	/// </summary>
	private List<string> m_oTreeMonsterIds = new List<string>();
	private List<string> m_oTreeIds = new List<string>();

	public override EventMessageBox.MessageBoxConfigEvent ConfigureMessage(bool bLinkCallback) {
		EventMessageBox.MessageBoxConfigEvent oResult = base.ConfigureMessage(bLinkCallback);
		oResult.m_sTitleDisplayed = ScriptLocalization.GeTerm(m_sTitleDisplayed);
		oResult.m_sDescriptionDisplayed = ScriptLocalization.GeTerm(m_eDescriptionDisplayed);
		oResult.m_oMessageBoxButtonTag = MessageBoxButton.MESSAGE_BUTTON_OK;
		oResult.m_bBackground = true;
		oResult.m_bDeactivateAllButton = true;

		oResult.m_bPause = true;

		return oResult;
	}

	public override void Happen() {
		m_fDurationLeft = DayNight.DayToInGameSecond(m_fDurationDays);

		AwakenTrees();

		// The countdown starts before base.Happen; with a duration of zero or less EndEvent runs
		// before base.Happen.
		StartCoroutine(ProgressEvent());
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
		StartCoroutine(ProgressEvent());

		base.ResumeEvent();
	}

	public override void EndEvent() {
		ReturnToTreeForm();

		base.EndEvent();
	}

	private void AwakenTrees() {
		m_oTreeMonsterIds.Clear();
		m_oTreeIds.Clear();

		List<ObjectOnMap> oTrees = ObjectOnMap.m_oObjectOnMapListByType[ObjectOnMapType.TREE];
		//sort random
		oTrees = oTrees.OrderBy(item => Random.Range(0, oTrees.Count)).ToList();

		// Example: 10 trees and 3 to awaken take the first 3 shuffled trees; with only 2 trees,
		// both are taken.
		List<ObjectOnMap> oTreesRandom = oTrees.GetRange(0, Mathf.Min(m_iNumberOfMonstersAwaken, oTrees.Count));

		foreach(ObjectOnMap oTree in oTreesRandom) {
			GameObject oGameObject = CharacterSpawn.m_sCharacterSpawn.SpawnForestCreature(CharacterType.TREE_MONSTER, oTree.GetCenterWorldPos(), false);

			ForestCreature oMonster = oGameObject.GetComponent<ForestCreature>();
			oMonster.m_vNestPosition = oTree.GetCenterWorldPos();
			oMonster.GetComponent<AnimateScale>().AppearAnim();

			m_oTreeMonsterIds.Add(oMonster.sUniqueID);

			// The tree is moved far away rather than removed, so ReturnToTreeForm can find it
			// again by ID.
			oTree.SetPosition(new Vector3(-100001, -100001, 0));
			m_oTreeIds.Add(oTree.m_sUniqueID);
		}
	}

	private void ReturnToTreeForm() {
		List<Character> oOldMonsters = new List<Character>();

		List<ObjectOnMap> oTrees = ObjectOnMap.m_oObjectOnMapListByType[ObjectOnMapType.TREE];

		List<ObjectOnMap> oTreesFound = new List<ObjectOnMap>();
		foreach(ObjectOnMap oTree in oTrees) {
			if(m_oTreeIds.Contains(oTree.m_sUniqueID)) {
				oTreesFound.Add(oTree);
			}
		}

		// Pairing goes by list order: the n-th matching monster gets the n-th found tree, not
		// necessarily its own.
		int iCount = 0;
		foreach(Character oCharacter in Character.m_oCharacterForCharacterType[CharacterType.TREE_MONSTER]) {

			if(m_oTreeMonsterIds.Contains(oCharacter.sUniqueID)) {
				oOldMonsters.Add(oCharacter);
				oTreesFound[iCount].SetPosition(oCharacter.transform.position);
				oTreesFound[iCount].gameObject.SetActive(true);
				iCount++;
			}
		}

		foreach(Character oMonster in oOldMonsters) {
			oMonster.gameObject.SetActive(false);
		}

		// Found trees left without a matching monster are removed from the map instead of
		// restored.
		for(int i = iCount; i < oTreesFound.Count; i++) {
			oTreesFound[i].RemoveOnMap();
		}
	}

	public override void AddData(JObject oData) {
		base.AddData(oData);
		// Null lists are replaced with empty ones so the saved arrays are never null.
		if(m_oTreeMonsterIds == null) {
			m_oTreeMonsterIds = new List<string>();
		}
		if(m_oTreeIds == null) {
			m_oTreeIds = new List<string>();
		}
		oData["m_fDurationLeft"] = m_fDurationLeft;
		oData["m_oTreeMonsterIds"] = JToken.FromObject(m_oTreeMonsterIds);
		oData["m_oTreeIds"] = JToken.FromObject(m_oTreeIds);
	}

	public override void GetData(JObject oData) {
		base.GetData(oData);
		oData.GetDataVerif("m_fDurationLeft", ref m_fDurationLeft);
		oData.GetDataVerif("m_oTreeMonsterIds", ref m_oTreeMonsterIds);
		oData.GetDataVerif("m_oTreeIds", ref m_oTreeIds);
	}
}
