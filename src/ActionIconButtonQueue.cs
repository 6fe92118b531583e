/*
 * Icon for one queued task of a character, drawn at 70% scale. Hovering shows a cancel cross,
 * clicking removes that queued order from the character's task pool, and the info text is the
 * task's title.
 */
using UnityEngine;

public class ActionIconButtonQueue : ActionIconButton {
	public TaskOrderQueue m_oTaskOrderQueue;
	public GameObject m_oCancelCross;
	Character m_oCharacter;

	public override void OnEnable() {
		base.OnEnable();
		// These handlers are added alongside the base hover hooks, so both run on each hover.
		m_oInputEvent.CallbackEnterOnOver += EnterOnOver;
		m_oInputEvent.CallbackLeaveOnOver += LeaveOnOver;
		m_oCancelCross.gameObject.SetActive(false);
	}

	public override void OnDisable() {
		base.OnDisable();
		m_oInputEvent.CallbackEnterOnOver 	-= EnterOnOver;
		m_oInputEvent.CallbackLeaveOnOver 	-= LeaveOnOver;
	}

	public void SetQueueAction(TaskOrderQueue oTaskOrderQueue, Character oCharacter) {
		m_oCharacter = oCharacter;
		m_oTaskOrderQueue = oTaskOrderQueue;
		// Scale is set after the base OnEnable has reset it to one, so the queue icon stays
		// smaller.
		transform.localScale = Vector3.one * 0.7f;
	}

	void EnterOnOver(Object2DInputEvent oInputEvent) {
		m_oCancelCross.gameObject.SetActive(true);
	}

	void LeaveOnOver(Object2DInputEvent oInputEvent) {
		m_oCancelCross.gameObject.SetActive(false);
	}

	public override void OnClick() {
		m_oCharacter.m_oCharaterAI.m_oTaskPool.RemoveTaskOrderQueue(m_oTaskOrderQueue);
	}

	public override string GetInfo(){	return m_oTaskOrderQueue.m_oTask.GetTaskTitle();}
}
