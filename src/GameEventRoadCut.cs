using Newtonsoft.Json.Linq;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// This is each event displayed to the player for events based on player behaviour (increase surveillance, reach limit...)
public class GameEventRoadCut : GameEventMessage {

	/// <summary>
	/// Caption
	/// </summary>
	public LocalizeEnum m_sDescriptionDisplayed;

	public VictimWaveManager m_oVictimWaveManager;

	/// <summary>
	/// During how many hour is the road is close
	/// </summary>
	public float m_fRoadCutDurationInHour = 48;

	/// <summary>
	/// How many time left to open the road in hour
	/// </summary>
	public float m_fRoadCutDurationTimLeft;
	/// <summary>
	/// We instantiate barriers to mimic the road being close so we keep them in a list for easy ride
	/// </summary>
	public List<GameObject> m_oRoadBlockList = new List<GameObject>();

	/// <summary>
	/// Builds the road-cut popup; the [HOUR] tag shows the configured full duration, not the time
	/// still left.
	/// </summary>
	public override EventMessageBox.MessageBoxConfigEvent ConfigureMessage(bool bLinkCallback) {
		EventMessageBox.MessageBoxConfigEvent oResult = base.ConfigureMessage(bLinkCallback);

		oResult.m_sTitleDisplayed = ScriptLocalization.GeTerm(m_sTitleDisplayed);
		oResult.m_sDescriptionDisplayed = ScriptLocalization.GeTerm(m_sDescriptionDisplayed).Replace("[HOUR]", m_fRoadCutDurationInHour.ToString());
		oResult.m_oMessageBoxButtonTag = MessageBoxButton.MESSAGE_BUTTON_OK;

		oResult.m_bBackground = true;
		oResult.m_bDeactivateAllButton = true;
		oResult.m_bPause = true;

		return oResult;
	}

	/// <summary>
	/// Barriers are hidden whenever this event component is disabled so none stay on the road
	/// without an active event.
	/// </summary>
	public override void OnDisable() {
		base.OnDisable();
		ClearRoadBlock();
	}

	public override void Happen() {
		base.Happen();
		// The countdown is kept in in-game seconds, so the hour setting is converted once here and
		// the coroutine subtracts frame time from it.
		m_fRoadCutDurationTimLeft = DayNight.HourToInGameSecond(m_fRoadCutDurationInHour);
		AdvertisingManager.m_sInstance.m_bRoadCut = true;
		// Barriers must be added after the time left is set, because each barrier countdown reads
		// it.
		AddRoadBlock();

		StartCoroutine(RoadWaitToOpen());
	}

	public override void EndEvent() {
		base.EndEvent();
		AdvertisingManager.m_sInstance.m_bRoadCut = false;
		m_fRoadCutDurationTimLeft = 0;
		ClearRoadBlock();
	}

	/// <summary>
	/// On resume the time left comes from saved data, so barriers and the countdown restart from
	/// that value, not the full duration.
	/// </summary>
	public override void ResumeEvent() {
		base.ResumeEvent();
		AdvertisingManager.m_sInstance.m_bRoadCut = true;
		AddRoadBlock();
		StartCoroutine(RoadWaitToOpen());
	}

	public override void MessageRead() {
		base.MessageRead();
		GameUserAlert.m_sInstance.AlertEvent(m_fRoadCutDurationTimLeft, ConfigureMessage(false));
	}

	/// <summary>
	/// Instantiate road block
	/// </summary>
	private void AddRoadBlock() {
		// One barrier is placed at each road entry point, so the number of barriers follows the
		// map.
		foreach(Vector3 oRoadBlock in GridMap.m_sGridMap.m_oRoadEnterPosition) {
			GameObject oGameObject = GUIProvider.m_sGUIProvider.GetGUIIngame(GUIProvider.GUIType.ROAD_BLOCK);
			oGameObject.transform.position = oRoadBlock;
			CountDownGameTime oCountDown = oGameObject.GetComponentInChildren<CountDownGameTime>();
			oCountDown.SetCountDown(DayNight.IngameSecondToHour(m_fRoadCutDurationTimLeft));
			m_oRoadBlockList.Add(oGameObject);
		}
	}

	/// <summary>
	/// Destroy barrier instantiate in the scene
	/// </summary>
	private void ClearRoadBlock() {
		foreach(GameObject oRoad in m_oRoadBlockList) {
			if(oRoad != null) {
				// Pooled barriers are only deactivated, not destroyed, so the GUI provider can
				// hand them out again.
				oRoad.gameObject.SetActive(false);	// AddRoadBlock needs cache but no need to destroy anymore
			}
		}
		// The list is emptied so a later AddRoadBlock does not track stale barriers twice.
		m_oRoadBlockList.Clear();
	}
	/// <summary>
	/// Progress of time left before reopening the road
	/// </summary>
	/// <returns></returns>
	private IEnumerator RoadWaitToOpen() {
		while(m_fRoadCutDurationTimLeft > 0) {
			m_fRoadCutDurationTimLeft -= Time.deltaTime;
			yield return null;
		}

		// The event may already have ended another way; this guard keeps EndEvent from running
		// twice.
		if(m_bEvenActive) {
			EndEvent();
		}
	}

	/// <summary>
	/// Only the time left is saved; the barriers are rebuilt from it in ResumeEvent.
	/// </summary>
	public override void AddData(JObject oData) {
		base.AddData(oData);
		oData["m_fRoadCutDurationTimLeft"] = m_fRoadCutDurationTimLeft;
	}

	public override void GetData(JObject oData) {
		base.GetData(oData);
		oData.GetDataVerif("m_fRoadCutDurationTimLeft", ref m_fRoadCutDurationTimLeft);
	}
}
