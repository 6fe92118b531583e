/*
 * Base for temporary modifiers that apply an effect supplied by the subclass to the character at a
 * fixed interval, with a separate delay before the first application. Both timer values are saved
 * and restored.
 */
using UnityEngine;
using Newtonsoft.Json.Linq;

public abstract class CharacterModifierEffectPeriodicly : CharacterModifierTemporary
{
	private float m_fDeltaTimeBetweenEffect;
	/// <summary>
	/// Counts down to the next application and starts at fFirstPeriodStart.
	/// </summary>
	private float m_fCurrentDeltaTimeBetweenEffect;

	public abstract EffectOn GetEffect();
	
	public CharacterModifierEffectPeriodicly() : base()
	{
	}
	
	public CharacterModifierEffectPeriodicly(float fDuration, float fFirstPeriodStart, float fDeltaTimeBetweenEffect) : base(fDuration)
	{
		m_fDeltaTimeBetweenEffect = fDeltaTimeBetweenEffect;
		m_fCurrentDeltaTimeBetweenEffect = fFirstPeriodStart;
	}
	
	public override void Update (float fDeltaTime)
	{
		base.Update(fDeltaTime);
		
		// Example: a first delay of 0.5, an interval of 2 and 0.3 s frames give 0.2, then -0.1,
		// which fires the effect and leaves 1.9. Adding the interval instead of resetting keeps
		// leftover time, and at most one effect fires per call.
		m_fCurrentDeltaTimeBetweenEffect-=fDeltaTime;
		
		if (m_oCharacter != null)
		if (m_fCurrentDeltaTimeBetweenEffect < 0f)
		{
			GetEffect().EffectOnCharacter(null, m_oCharacter);

			m_fCurrentDeltaTimeBetweenEffect += m_fDeltaTimeBetweenEffect;
		}
	}

	public virtual void DisplayDamage(int iHit, Vector3 vPosition)
	{}	
	
	public override void AddData(JObject oData)
	{
		base.AddData(oData);
		oData["m_fDeltaTimeBetweenEffect"] = (JToken)m_fDeltaTimeBetweenEffect;
		oData["m_fCurrentDeltaTimeBetweenEffect"] = (JToken)m_fCurrentDeltaTimeBetweenEffect;
	}
	
	public override void GetData(JObject oData)
	{
		base.GetData(oData);
		oData.GetDataVerif<float>("m_fDeltaTimeBetweenEffect", ref m_fDeltaTimeBetweenEffect);
		oData.GetDataVerif<float>("m_fCurrentDeltaTimeBetweenEffect", ref m_fCurrentDeltaTimeBetweenEffect);
	}
}
