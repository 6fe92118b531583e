/*
 * Makes a grabbed character struggle against the characters holding it. A timer, m_fGrabDuration,
 * is set from the grabbers' combined strength and counts down in Struggle; when it runs out while
 * still struggling, each grabber is pushed back and stunned and the task stops. Two more
 * coroutines shake the display root: RandomPositionMove picks random offsets around the resting
 * position and struggleMove eases the root toward them. Grabbers are tracked in the action
 * target's list and watched through their life callbacks, so a dead grabber is dropped and losing
 * all grabbers ends the task.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Newtonsoft;
using Newtonsoft.Json.Linq;


public class TaskOnEventBeGrabbed : TaskOnEvent
{
	private enum state
	{
		STOP,
		STRUGGLE
	}

	private state m_eBeGrabbedState;
    /// <summary>
    /// Grab timers in seconds: the higher one applies while the grabbers' combined strength matches
    /// or beats the grabbed character's.
    /// </summary>
    public const float GRABB_STRENGTH_LOWER  = 2f;
	public const float GRABB_STRENGTH_HIGHER = 20f;
	/// <summary>
	/// X and Y spans of the random shake offset; X also sets how fast struggleMove closes the gap.
	/// </summary>
	private const float GRABBING_MOVE_STRUGGLEX       = 10f;
	private const float GRABBING_MOVE_STRUGGLEY       = 3f;
	/// <summary>
	/// Upper bound in seconds for how long each random shake target is held.
	/// </summary>
	private const float GRABBING_MOVE_STRUGGLE_DELTA_TIME = 0.3f;
	/// <summary>
	/// Sent as m_fData1 and m_fData2 with each grabber's PUSHED_BY_OTHER event when the struggle
	/// succeeds.
	/// </summary>
	private const float F_PUSH_BACK_DISTANCE = 25f;
	private const float F_STUNNED_DURATION = 2f;

	private float m_fGrabDuration;
	private Vector3 m_oDefaultPosition;
	private Vector3 m_oTargetPosition;
	private float m_fCheckGrabDuration;

	public TaskOnEventBeGrabbed(Character oCharacter) : base(oCharacter)
	{

	}

	public override void     StartTask()
	{
		base.StartTask ();

		Init ();

		AddGrabber (m_oActionInfo.m_oActionTarget.m_oCharacterTargeted);
		m_eBeGrabbedState = state.STRUGGLE;
		// Captured before the coroutines start, so shake offsets and the restore in
		// OnTaskInterrupt are relative to the root's resting local position.
		m_oDefaultPosition = m_oCharacter.m_oCharacterDisplay.m_oRoot.transform.localPosition;
		m_oTargetPosition = m_oCharacter.m_oCharacterDisplay.m_oRoot.transform.localPosition;
		m_oCharacter.StartCoroutine (Struggle ());
		m_oCharacter.StartCoroutine (struggleMove ());
		m_oCharacter.StartCoroutine (RandomPositionMove ());
	}

	/// <summary>
	/// Raises BE_GRABBED on this character's own AI with an empty ActionInfo; ResumeEndLoad calls
	/// it again after a load.
	/// </summary>
	public void Init()
	{
		m_oCharacter.m_oCharaterAI.ActionOnEvent(CharacterEvent.BE_GRABBED, new ActionInfo());
	}


	/// <summary>
	/// A grabber already in the list is ignored. Each new grabber resets the timer rather than
	/// extending it. Example: own strength 10 with grabbers of 4 then 7 gives 2 s after the first
	/// (4 &lt; 10) and 20 s after the second (11 &gt;= 10).
	/// </summary>
	public void AddGrabber(Character oCharacter)
	{
		if (!m_oActionInfo.m_oActionTarget.m_oCharacterTargetedList.Contains (oCharacter))
		{
			m_oActionInfo.m_oActionTarget.m_oCharacterTargetedList.Add (oCharacter);
			oCharacter.m_oCharacterVital.m_oCallBacks.m_oLifeCallBack += LifeCallback;

			if (HasGrabberMoreOrEqualStrengh())
			{
				m_fGrabDuration = GRABB_STRENGTH_HIGHER;
			}
			else
			{
				m_fGrabDuration = GRABB_STRENGTH_LOWER;
			}
		}
	}

	/// <summary>
	/// Removing the last grabber sets the timer to zero, which ends Struggle's loop on its next
	/// frame; if the remaining grabbers are weaker, the time left is held to at most 20 s.
	/// </summary>
	public void  RemoveGrabber(Character oCharacter)
	{
		m_oActionInfo.m_oActionTarget.m_oCharacterTargetedList.Remove (oCharacter);
		oCharacter.m_oCharacterVital.m_oCallBacks.m_oLifeCallBack -= LifeCallback;

		if (m_oActionInfo.m_oActionTarget.m_oCharacterTargetedList.Count > 0)
		{
			if (!HasGrabberMoreOrEqualStrengh())
			{
				m_fGrabDuration = Mathf.Min(m_fGrabDuration, GRABB_STRENGTH_HIGHER);
			}
		}
		else
		{
			m_fGrabDuration = 0;
		}
	}

	/// <summary>
	/// Sums the integer strength of all listed grabbers; an empty list sums to 0.
	/// </summary>
	private bool HasGrabberMoreOrEqualStrengh()
	{
		int iCharacterStrength = 0;

		foreach(Character oCharacter in m_oActionInfo.m_oActionTarget.m_oCharacterTargetedList)
		{
			iCharacterStrength += oCharacter.m_oCharacterCarac.m_oStrength.GetIntValue ();
		}

		return iCharacterStrength >= m_oCharacter.m_oCharacterCarac.m_oStrength.GetIntValue ();
	}

	/// <summary>
	/// Counts the timer down each frame while grabbed. If it ran out or the grabbers left without
	/// an interrupt, every remaining grabber is pushed back and stunned and the task stops; after
	/// an interrupt the state is STOP and nothing is sent.
	/// </summary>
	private IEnumerator Struggle()
	{
		while (m_fGrabDuration > 0 && m_eBeGrabbedState == state.STRUGGLE && m_oActionInfo.m_oActionTarget.m_oCharacterTargetedList.Count > 0)
		{
			m_fGrabDuration -= Time.deltaTime;
			yield return null;
		}

		if (m_eBeGrabbedState == state.STRUGGLE)
		{
			foreach(Character oCharacter in m_oActionInfo.m_oActionTarget.m_oCharacterTargetedList)
			{
				ActionInfo oActionInfo = new ActionInfo(oCharacter, m_oCharacter);
				oActionInfo.m_fData1 = F_PUSH_BACK_DISTANCE;
				oActionInfo.m_fData2 = F_STUNNED_DURATION;
				oCharacter.m_oCharaterAI.ActionOnEvent(CharacterEvent.PUSHED_BY_OTHER, oActionInfo);
			}

			StopTask();
		}
	}

	private void RandomPosition()
	{
		// Random.value lies in [0, 1], so X falls in [-5, 5] and Y in [-1.5, 1.5] around the
		// default.
		m_oTargetPosition = m_oDefaultPosition + 
							new Vector3 (UnityEngine.Random.value * GRABBING_MOVE_STRUGGLEX - GRABBING_MOVE_STRUGGLEX / 2f, 
										 UnityEngine.Random.value * GRABBING_MOVE_STRUGGLEY - GRABBING_MOVE_STRUGGLEY / 2f, 
										 m_oDefaultPosition.z);
	}

	private IEnumerator RandomPositionMove()
	{
		while (m_eBeGrabbedState == state.STRUGGLE) 
		{
			RandomPosition ();
			// Each target is held for a random 0 to 0.3 s before a new one is picked.
			float fDuration = UnityEngine.Random.value * GRABBING_MOVE_STRUGGLE_DELTA_TIME;
			while (m_eBeGrabbedState == state.STRUGGLE && fDuration > 0)
			{
				fDuration -= Time.deltaTime;
				yield return null;
			}
		}
	}

	private IEnumerator struggleMove()
	{
		while (m_eBeGrabbedState == state.STRUGGLE)
		{
			// Moves the root a fraction of the remaining gap each frame, clamped to at most all of
			// it: at 60 fps about 0.167 of the gap, and with frames of 0.1 s or longer it snaps to
			// the target.
			m_oCharacter.m_oCharacterDisplay.m_oRoot.transform.localPosition +=
				(m_oTargetPosition - m_oCharacter.m_oCharacterDisplay.m_oRoot.transform.localPosition) * Mathf.Clamp(Time.deltaTime * GRABBING_MOVE_STRUGGLEX, 0, 1);
			yield return null;
		}
	}

	public override float GetEventTaskPriority ()
	{
		return 310f;
	}

	public override bool IsTaskStoped ()
	{
		return m_eBeGrabbedState == state.STOP;
	}

	public override void AddData(JObject oData)
	{
		base.AddData (oData);

		oData["m_fCheckGrabDuration"] = JToken.FromObject (m_fCheckGrabDuration);
		oData["m_oDefaultPosition"] = JToken.FromObject (m_oDefaultPosition);
		oData["m_oTargetPosition"] = JToken.FromObject (m_oTargetPosition);
		oData["m_eBeGrabbedState"] = JToken.FromObject (m_eBeGrabbedState);
		oData["m_fGrabDuration"] = JToken.FromObject (m_fGrabDuration);
	}

	public override void GetData(JObject oData)
	{
		base.GetData (oData);

		oData.GetDataVerif ("m_fCheckGrabDuration", ref m_fCheckGrabDuration);
		oData.GetDataVerif ("m_oDefaultPosition", ref m_oDefaultPosition);
		oData.GetDataVerif ("m_oTargetPosition", ref m_oTargetPosition);
		oData.GetDataVerif ("m_eBeGrabbedState", ref m_eBeGrabbedState);
		oData.GetDataVerif ("m_fGrabDuration", ref m_fGrabDuration);
	}

	public override void ResumeEndLoad ()
	{
		base.ResumeEndLoad ();
		// Coroutines are not saved, so after a load the event is raised again and all three loops
		// restart from the restored state and timer.
		Init ();
		ResumeStruggle ();
	}

	void ResumeStruggle()
	{
		m_oCharacter.StartCoroutine (struggleMove());
		m_oCharacter.StartCoroutine (RandomPositionMove());
		m_oCharacter.StartCoroutine (Struggle());
	}

	public override void OnTaskInterrupt ()
	{
		base.OnTaskInterrupt ();

		// STOP is set first so the three coroutines leave their loops. The list is copied because
		// RemoveGrabber edits the original while looping.
		m_eBeGrabbedState = state.STOP;
		List<Character> oCharacterList = new List<Character>(m_oActionInfo.m_oActionTarget.m_oCharacterTargetedList);
		foreach(Character oCharacter in oCharacterList)
		{
			RemoveGrabber(oCharacter);
		}
		// Puts the root back where StartTask captured it, undoing the shake.
		m_oCharacter.m_oCharacterDisplay.m_oRoot.transform.localPosition = m_oDefaultPosition;
	}

	/// <summary>
	/// Subscribed on each grabber's life changes. Removes at most one dead grabber per call and
	/// then breaks, since RemoveGrabber changes the list being enumerated; with no grabbers left
	/// the task stops.
	/// </summary>
	private void LifeCallback(float fOldLife, float fNewLife)
	{
		if (m_oActionInfo != null)
		{
			foreach (Character oCharacter in m_oActionInfo.m_oActionTarget.m_oCharacterTargetedList) {
				if (oCharacter.m_oCharacterVital.m_fLife.Equals (0)) {
						RemoveGrabber (oCharacter);
						break;
					}
			} 
			if (m_oActionInfo.m_oActionTarget.m_oCharacterTargetedList.Count == 0) {
					StopTask ();
				}
		}
		else
		{
			Debug.LogError("LifeCallback");
		}
	}
}
