/*
 * Keeps a character out of action while any of three timers on its vital component (stun, cocoon,
 * stone) is above zero, counting them down each frame and stopping the task once all reach zero.
 * StartTask and ResumeEndLoad each launch three coroutines on the character: the countdown, a
 * wobble that eases the display root toward m_oTargetPosition, and a picker that moves that target
 * randomly around m_oDefaultPosition. The countdown captures m_iProcessID at start, so an older
 * run stops looping once the ID changes. OnTaskInterrupt undoes the visuals, zeroes all three
 * timers and marks the task finished.
 */
#define USE_COROUTINE
#define LOG_ALL

using System.Collections;
using Newtonsoft.Json.Linq;
using UnityEngine;

public class TaskOnEventIncapacitate : TaskOnEvent
{
	/// <summary>
	/// Set only when the stun timer is above zero at start; hidden again in OnTaskInterrupt.
	/// </summary>
	GameObject m_oFXStars = null;

	/// <summary>
	/// The two struggle ranges are full widths centred on the default position: X offsets fall in
	/// [-2.5, 2.5] and Y offsets in [-0.5, 0.5].
	/// </summary>
	private const float MOVE_STRUGGLEX = 5.0f;
	private const float MOVE_STRUGGLEY = 1.0f;
	/// <summary>
	/// Upper bound in seconds for how long one random target is held before a new one is picked.
	/// </summary>
	private const float MOVE_STRUGGLE_DELTA_TIME = 0.3f;

	Vector3 m_oDefaultPosition;
	Vector3 m_oTargetPosition;

	/// <summary>
	/// Starts true so IsTaskStoped reports stopped until StartTask clears it.
	/// </summary>
	bool m_bIncapacitateFinished = true;

	public TaskOnEventIncapacitate(Character oCharacter) : base(oCharacter)
	
	{
		
	}

	public override void StartTask()
	{
		base.StartTask();
		// Must be cleared before the countdown starts, because its loop checks IsTaskStoped and
		// the coroutine runs up to its first yield inside StartCoroutine.
		m_bIncapacitateFinished = false;
		m_oCharacter.StartCoroutine(StartIncapacitate(m_iProcessID));
		// Both positions start at the current root position, so the wobble begins at rest.
		m_oDefaultPosition = m_oCharacter.m_oCharacterDisplay.m_oRoot.transform.localPosition;
		m_oTargetPosition = m_oCharacter.m_oCharacterDisplay.m_oRoot.transform.localPosition;
		m_oCharacter.StartCoroutine(StruggleInCocoon());
		m_oCharacter.StartCoroutine(StruggleInCocoonRandomPositionMove());
	}

	IEnumerator StartIncapacitate(int iProcessID)
	{
		// remove from group
		CharacterAIGroup.m_sInstance.RemoveFromGroup(m_oCharacter.m_oCharaterAI);

		// The three checks are independent, so a character can get stars, cocoon and stone at
		// once.
		if (m_oCharacter.m_oCharacterVital.m_fStunnedTimeLeft > 0.0f)
		{
			// Stars sit on the head, raised by the head's bounds height.
			m_oFXStars = FXSystem.m_sFXSystem.StartFX((int)FXSystem.FX_TYPE.ST_STAR,m_oCharacter.m_oCharacterDisplay.m_oHead.gameObject,new Vector3(0.0f,m_oCharacter.m_oCharacterDisplay.m_oHead.GetBounds().size.y));

			m_oCharacter.m_oCharacterDisplay.AddStatusText(MonoExt.GetSpriteRichText("ICON_Status_Stun"));
		}

		if (m_oCharacter.m_oCharacterVital.m_fCocconTimeLeft > 0.0f)
		{
			m_oCharacter.m_oCharacterDisplay.SetCocoon();

            m_oCharacter.m_oCharacterDisplay.AddStatusText(MonoExt.GetSpriteRichText("ICON_Status_Restrain"));
		}

		if (m_oCharacter.m_oCharacterVital.m_fFreezeInStoneTimeLeft > 0.0f)
		{
			m_oCharacter.m_oCharacterDisplay.SetInStone();

            m_oCharacter.m_oCharacterDisplay.AddStatusText(MonoExt.GetSpriteRichText("ICON_Status_Stone"));
		}

		while (IsTaskStoped() != true && IsIncapacitate() && m_iProcessID == iProcessID)
		{
			// Yields first, so the first decrement happens on the next frame.
			yield return 0;

			if (m_oCharacter.m_oCharacterVital.m_fStunnedTimeLeft > 0.0f)
			{
				m_oCharacter.m_oCharacterVital.m_fStunnedTimeLeft -= Time.deltaTime;

				// Clamps overshoot so IsIncapacitate sees exactly zero; for example 0.01 left with
				// a 0.016 frame gives -0.006, which becomes 0.
				if (m_oCharacter.m_oCharacterVital.m_fStunnedTimeLeft < 0.0f)
				{
					m_oCharacter.m_oCharacterVital.m_fStunnedTimeLeft = 0.0f;
				} 
			}
			
			if (m_oCharacter.m_oCharacterVital.m_fCocconTimeLeft > 0.0f)
			{
				m_oCharacter.m_oCharacterVital.m_fCocconTimeLeft -= Time.deltaTime;
				
				if (m_oCharacter.m_oCharacterVital.m_fCocconTimeLeft < 0.0f)
				{
					m_oCharacter.m_oCharacterVital.m_fCocconTimeLeft = 0.0f;
				}
			}

			if (m_oCharacter.m_oCharacterVital.m_fFreezeInStoneTimeLeft > 0.0f)
			{
				m_oCharacter.m_oCharacterVital.m_fFreezeInStoneTimeLeft -= Time.deltaTime;
				
				if (m_oCharacter.m_oCharacterVital.m_fFreezeInStoneTimeLeft < 0.0f)
				{
					m_oCharacter.m_oCharacterVital.m_fFreezeInStoneTimeLeft = 0.0f;
				}
			}
		}

		// A stale run or an interrupted task leaves without calling StopTask again.
		if (IsTaskStoped() != true && m_iProcessID == iProcessID)
		{
			StopTask();
		}
	}

	private void RandomPosition()
	{
		// Example: Random.value 0.8 for X gives 0.8*5 - 2.5 = 1.5; 0.2 for Y gives 0.2*1 - 0.5 =
		// -0.3.
		m_oTargetPosition = m_oDefaultPosition + new Vector3( ((Random.value * MOVE_STRUGGLEX) - (MOVE_STRUGGLEX / 2)) ,((Random.value * MOVE_STRUGGLEY) - (MOVE_STRUGGLEY / 2)),0.0f);

	}

	IEnumerator StruggleInCocoonRandomPositionMove()
	{
		while (m_oCharacter.m_oCharacterVital.m_fCocconTimeLeft > 0.0f)
		{
			RandomPosition();
			
			// Each target is held for a random time in [0, 0.3] seconds.
			float fDuration = Random.value * MOVE_STRUGGLE_DELTA_TIME;

			while (IsTaskStoped() != true && fDuration > 0.0f)
			{
				fDuration -= Time.deltaTime;
				yield return 0;
			}
		}
	}

	IEnumerator StruggleInCocoon()
	{
		while (m_oCharacter.m_oCharacterVital.m_fCocconTimeLeft > 0.0f)
		{
			// Moves a share of the remaining distance each frame: at a 0.016 s frame that is 16%;
			// the clamp caps the share at 1 for frames of 0.1 s or more so the root never
			// overshoots the target.
			m_oCharacter.m_oCharacterDisplay.m_oRoot.transform.localPosition += (m_oTargetPosition-m_oCharacter.m_oCharacterDisplay.m_oRoot.transform.localPosition)*Mathf.Clamp(Time.deltaTime*10.0f,0.0f,1.0f);

			yield return 0;
		}
	}

	private bool IsIncapacitate()
	{
		return (m_oCharacter.m_oCharacterVital.m_fStunnedTimeLeft > 0.0f || m_oCharacter.m_oCharacterVital.m_fCocconTimeLeft > 0.0f || m_oCharacter.m_oCharacterVital.m_fFreezeInStoneTimeLeft > 0.0f);
	}

	public override float GetEventTaskPriority()
	{
		return 320.0f;
	}

	public override bool IsTaskStoped()
	{
		return m_bIncapacitateFinished;
	}

	public override void AddData(JObject oData)
	{
		base.AddData(oData);

		oData["m_bIncapacitateFinished"] = JToken.FromObject(m_bIncapacitateFinished);
		oData["m_oDefaultPosition"] = JToken.FromObject(m_oDefaultPosition);
		oData["m_oTargetPosition"] = JToken.FromObject(m_oTargetPosition);
	}

	public override void GetData(Newtonsoft.Json.Linq.JObject oData)
	{
		base.GetData(oData);

		oData.GetDataVerif("m_bIncapacitateFinished", ref m_bIncapacitateFinished);
		oData.GetDataVerif("m_oDefaultPosition", ref m_oDefaultPosition);
		oData.GetDataVerif("m_oTargetPosition", ref m_oTargetPosition);
	}

	/// <summary>
	/// Positions come from GetData; StartIncapacitate re-applies effects and status text from the
	/// restored timers.
	/// </summary>
	public override void ResumeEndLoad()
	{
		base.ResumeEndLoad();
		m_oCharacter.StartCoroutine(StartIncapacitate(m_iProcessID));
		m_oCharacter.StartCoroutine(StruggleInCocoon());
		m_oCharacter.StartCoroutine(StruggleInCocoonRandomPositionMove());
	}

	public override void OnTaskInterrupt()
	{
		base.OnTaskInterrupt();

		if(m_oFXStars != null)
		{
			m_oFXStars.SetActive(false);
		}

		// Snaps the root back so no wobble offset remains.
		m_oCharacter.m_oCharacterDisplay.m_oRoot.transform.localPosition = m_oDefaultPosition;
		m_oCharacter.m_oCharacterDisplay.ReleaseCocoon();
		m_oCharacter.m_oCharacterDisplay.ReleaseInStone();
		// Zeroing the timers also ends both struggle coroutines at their next loop check.
		m_oCharacter.m_oCharacterVital.m_fStunnedTimeLeft = 0.0f;
		m_oCharacter.m_oCharacterVital.m_fCocconTimeLeft = 0.0f;
		m_oCharacter.m_oCharacterVital.m_fFreezeInStoneTimeLeft = 0.0f;
		m_bIncapacitateFinished = true;

		m_oCharacter.m_oCharacterDisplay.RemoveStatusText(MonoExt.GetSpriteRichText("ICON_Status_Stun"));
		m_oCharacter.m_oCharacterDisplay.RemoveStatusText(MonoExt.GetSpriteRichText("ICON_Status_Restrain"));
		m_oCharacter.m_oCharacterDisplay.RemoveStatusText(MonoExt.GetSpriteRichText("ICON_Status_Stone"));
	}
}
