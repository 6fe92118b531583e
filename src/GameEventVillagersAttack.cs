/*
 * A hunter-group event that can trigger only when the suspicion manager reports that maximum
 * suspicion calls for an attack.
 */
using UnityEngine;
using Newtonsoft.Json;

[ExecuteInEditMode, JsonObject(MemberSerialization.OptOut)]
[RequireComponent(typeof(GameEventMessage))]
public class GameEventVillagersAttack : GameEventHunterGroup {
	public GameEventVillagersAttack() : base() { }

	public override bool IsPossible() {
		return SuspicionManager.m_sSuspicionManager.MaxSuspicionAttack();
	}
}
