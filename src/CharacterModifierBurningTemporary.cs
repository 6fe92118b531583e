/*
 * Deals damage over time while the modifier lasts. Update adds frame time to a hit timer. Each
 * time the timer reaches one second, the character plays a hit animation, shows a floating "-N"
 * above its head and loses m_iHit life. The listener callback gets m_fDuration every frame before
 * the base update runs. Adding the modifier starts a fire effect on the head and a fire status
 * icon, and removing it hides both. The hit timer and the damage amount are written to JSON and
 * read back.
 */
using UnityEngine;

public class CharacterModifierBurningTemporary : CharacterModifierTemporary
{
	public delegate void OnBurningDurationChange(float fTimeLeft);

	/// <summary>
	/// Time gathered toward the next hit; the part past one second is kept after each hit.
	/// </summary>
	private float m_fDurationLeftBetweenHit;

	public const float F_DELTA_TIME_BETWEEN_FIRE_HIT = 1f;

	public OnBurningDurationChange m_oOnBurningDurationChangeCallback;

	private GaugeTemporaryModifier m_oGaugeBurning;

	private GameObject m_oFxBurning;

	public int m_iHit;

	public CharacterModifierBurningTemporary()
	{
	}

	public CharacterModifierBurningTemporary(float fDuration, int iHit)
		: base(fDuration)
	{
		m_fDurationLeftBetweenHit = 0f;
		m_iHit = iHit;
	}

	public override void Update(float fDeltaTime)
	{
		// The step is capped at m_fDuration, so a 0.5 s frame with 0.3 left adds only 0.3.
		m_fDurationLeftBetweenHit += Mathf.Min(m_fDuration, fDeltaTime);
		// At most one hit per call: frames of 0.4 s give 0.4, 0.8, then 1.2, which hits and keeps
		// 0.2; a 2.5 s frame hits once and leaves 1.5 for the next call.
		if (m_fDurationLeftBetweenHit >= F_DELTA_TIME_BETWEEN_FIRE_HIT)
		{
			m_fDurationLeftBetweenHit -= F_DELTA_TIME_BETWEEN_FIRE_HIT;
			m_oCharacter.m_oCharacterDisplay.SetAnimOnHit(m_oCharacter.transform.position);
			TextFeedBack.m_sTextFeedBack.DisplayText("-" + m_iHit, m_oCharacter.m_oCharacterDisplay.m_oHead.transform.position + TextFeedBack.F_DECAL_ABOVE_HEAD, false, Character.GetColorType(m_oCharacter.m_eCharacterFamily, m_oCharacter.m_oCharaterAI.IsControlled()), 0.5f);
			m_oCharacter.m_oCharacterVital.m_fLife -= m_iHit;
		}
		if (m_oOnBurningDurationChangeCallback != null)
		{
			m_oOnBurningDurationChangeCallback(m_fDuration);
		}
		base.Update(fDeltaTime);
	}

	public override void AddModifier()
	{
		base.AddModifier();
		// The effect object is kept so RemoveModifier can deactivate it.
		m_oFxBurning = FXSystem.m_sFXSystem.StartFX(23, m_oCharacter.m_oCharacterDisplay.m_oHead.gameObject, new Vector3(0f, -5f, -2f));
		m_oCharacter.m_oCharacterDisplay.AddStatusText(MonoExt.GetSpriteRichText("ICON_Status_Fire"));
	}

	public override void RemoveModifier()
	{
		base.RemoveModifier();
		m_oFxBurning.SetActive(false);
		m_oCharacter.m_oCharacterDisplay.RemoveStatusText(MonoExt.GetSpriteRichText("ICON_Status_Fire"));
	}

	public override void AddData(Newtonsoft.Json.Linq.JObject oData)
	{
		base.AddData(oData);
		// These keys must match the ones GetData reads below.
		oData["DurationLeftBetweenHit"] = m_fDurationLeftBetweenHit;
		oData["m_iHit"] = m_iHit;
	}

	public override void GetData(Newtonsoft.Json.Linq.JObject oData)
	{
		base.GetData(oData);
		oData.GetDataVerif("DurationLeftBetweenHit", ref m_fDurationLeftBetweenHit);
		oData.GetDataVerif("m_iHit", ref m_iHit);
	}
}
