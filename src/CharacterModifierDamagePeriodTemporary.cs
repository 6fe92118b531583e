/*
 * Deals a fixed amount of life damage to the character about once per second while the modifier
 * lasts, and saves both the damage and the partial time built up toward the next hit.
 */
using UnityEngine;
using Newtonsoft.Json.Linq;


public class CharacterModifierDamagePeriodTemporary : CharacterModifierTemporary {
	
	public const float F_DELTA_TIME_BETWEEN_HIT = 1f;
	
	public float m_fDamagePerHit;
	private float m_fDurationLeftBetweenHit;
	
	GaugeTemporaryModifier m_oGaugePoison;

	public CharacterModifierDamagePeriodTemporary() : base()
	{
	}
	
	public CharacterModifierDamagePeriodTemporary(float fDuration, float fDamagePerHit) : base(fDuration)
	{
		m_fDurationLeftBetweenHit = 0f;
		m_fDamagePerHit = fDamagePerHit;
	}
	
	public override void Update (float fDeltaTime)
	{
		base.Update(fDeltaTime);
		// Time accumulates even while no character is attached. At most one hit happens per call:
		// with 0.4 s frames the counter goes 0.4, 0.8, 1.2, then hits and keeps 0.2 toward the
		// next hit.
		m_fDurationLeftBetweenHit += fDeltaTime;
		
		if (m_oCharacter != null)
		if (m_fDurationLeftBetweenHit > F_DELTA_TIME_BETWEEN_HIT)
		{
			Vector3 vPosition = m_oCharacter.m_oCharacterDisplay.m_oHead.transform.position + TextFeedBack.F_DECAL_ABOVE_HEAD;
			
			m_oCharacter.m_oCharacterVital.m_fLife -= m_fDamagePerHit;
			// The displayed number is truncated, so 2.7 damage shows as 2.
			DisplayDamage((int)m_fDamagePerHit, vPosition);

			m_fDurationLeftBetweenHit -= F_DELTA_TIME_BETWEEN_HIT;
		}
	}

	public virtual void DisplayDamage(int iHit, Vector3 vPosition)
	{}	
	
	public override void AddData(JObject oData)
	{
		base.AddData(oData);
		oData["DamagePerHit"] = (JToken)m_fDamagePerHit;
		oData["DurationLeftBetweenHit"] = (JToken)m_fDurationLeftBetweenHit;
	}
	
	public override void GetData(JObject oData)
	{
		base.GetData(oData);
		oData.GetDataVerif<float>("DamagePerHit", ref m_fDamagePerHit);
		oData.GetDataVerif<float>("DurationLeftBetweenHit", ref m_fDurationLeftBetweenHit );
	}
	
}
