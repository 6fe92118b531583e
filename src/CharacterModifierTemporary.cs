/*
 * Counts a duration down by each frame's delta time and detaches the modifier once it drops below
 * zero. Any duration-change callback hears about every tick, and the remaining time is saved under
 * "Duration".
 */
using Newtonsoft.Json.Linq;
using UnityEngine;

public abstract class CharacterModifierTemporary : CharacterModifierAutoAdd
{
	public CharacterModifierTemporary()
	{
	}

	public CharacterModifierTemporary(float fDuration)
	{
		this.m_fDuration = fDuration;
	}

	/// <summary>
	/// Performed every frame to check if the modifier is still active or not
	/// </summary>
	public override void Update(float fDeltaTime)
	{
		// The callback gets the value before clamping, so 0.1 left with a 0.3 delta reports -0.2.
		// Expiry needs a strictly negative value, so exactly 0 lasts one more call. EndTimer runs
		// before RemoveFromCharacter, while the modifier is still attached.
		this.m_fDuration -= fDeltaTime;
		if (this.m_oOnDurationChangeCallback != null)
		{
			this.m_oOnDurationChangeCallback(this.m_fDuration);
		}
		if (this.m_fDuration < 0f)
		{
			this.m_fDuration = 0f;
			this.EndTimer();
			this.RemoveFromCharacter();
		}
	}

	public virtual void EndTimer()
	{
	}

	public override void AddData(JObject oData)
	{
		base.AddData(oData);
		oData["Duration"] = this.m_fDuration;
	}

	public override void GetData(JObject oData)
	{
		base.GetData(oData);
		oData.GetDataVerif("Duration", ref this.m_fDuration);
	}

	public float m_fDuration = 10f;

	public CharacterModifierTemporary.OnDurationChange m_oOnDurationChangeCallback;

	public delegate void OnDurationChange(float fTimeLeft);
}
