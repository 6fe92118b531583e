/*
 * A trait that removes a fixed amount of life once per in-game period while life stays above a set
 * fraction of full life, showing a red floating message each time. m_fTimeDay marks where the
 * current period started. It is saved and restored through AddData and GetData, so the schedule
 * carries across a reload.
 */
using Newtonsoft.Json.Linq;
using UnityEngine;

public class TraitsAttributsDecaying : CharacterTraits
{
	float m_fStopDecayingLifePercentage;
	float m_fTimeDay;
	float m_fPeriodLengthInDay;

    /// <summary>
    /// One hit effect is reused for every drain; the constructor overwrites its hit amount with the
    /// per-period loss.
    /// </summary>
    EffectOn_Hit oDecayingEffectOnBegin = new EffectOn_Hit(1, 0, SoundName.FIGHT_HIT);

    string m_sMessageOnBecaying;

	public TraitsAttributsDecaying(TraitsType eTraitsType, LocalizeEnum oName, LocalizeEnum oDescription, float m_fStopDecayingLife, int iDecayingLifePerPeriod, float fPeriodLengthInDay, string sMessageOnBecaying)
		: base(eTraitsType, oName, oDescription)
	{
        oDecayingEffectOnBegin.m_fHit = iDecayingLifePerPeriod;
		m_fStopDecayingLifePercentage = m_fStopDecayingLife;
		m_fPeriodLengthInDay = fPeriodLengthInDay;
		// The schedule starts when the trait is constructed, so the DayNight singleton must exist
		// at that point.
		m_fTimeDay = DayNight.m_sDayNight.m_fTimeSinceGameStart;
		m_sMessageOnBecaying = sMessageOnBecaying;
	}

	public override string GetDescription()
	{
		// VALUE2 shows the stop fraction as a whole percent, for example 0.5 becomes "50%".
		return base.GetDescription()
			.Replace("[VALUE1]", oDecayingEffectOnBegin.m_fHit .ToString("##.##"))
			.Replace("[VALUE2]", ((int)(m_fStopDecayingLifePercentage * 100)).ToString("##.##") + "%");
	}

	public override void AddModifier()
	{
		base.AddModifier();
	}

	public override void Update(float fDeltaTime)
	{
		base.Update(fDeltaTime);
		if (m_oCharacter.m_oCharacterVital.m_fLife > m_oCharacter.m_oCharacterCarac.m_fFullLife.GetFloatValue() * m_fStopDecayingLifePercentage)
		{
			// The start moves forward by exactly one period per check, not up to the current time.
			// If three periods have passed, three successive updates each drain once.
			if((DayNight.m_sDayNight.m_fTimeSinceGameStart - m_fTimeDay) > DayNight.DayToInGameSecond(m_fPeriodLengthInDay))
			{
                m_fTimeDay += DayNight.DayToInGameSecond(m_fPeriodLengthInDay);
                TextFeedBack.m_sTextFeedBack.DisplayText(m_sMessageOnBecaying, m_oCharacter.m_oCharacterDisplay.m_oHead.transform.position + TextFeedBack.F_DECAL_ABOVE_HEAD, false, new Color(1f , 0, 0, 0.5f), 0.7f);
                oDecayingEffectOnBegin.EffectOnCharacter(null, m_oCharacter);
			}
		}
	}

	public override void AddData(JObject oData)
	{
		base.AddData(oData);
		oData["m_fTimeDay"] = m_fTimeDay;
	}

	public override void GetData(JObject oData)
	{
		base.GetData(oData);
		oData.GetDataVerif("m_fTimeDay", ref m_fTimeDay);
	}

	public override void RemoveModifier()
	{
		base.RemoveModifier();
	}
}
