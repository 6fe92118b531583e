/*
 * A trait that burns its character during the day while the character sees the sun. UpdateSun runs
 * on each grid cell change through the CharacterMove callback and sets m_bSeeSun. Update adds up
 * time spent in the sun and resets it as soon as it is night or the sun is out of sight. It deals
 * a small hit each time the total crosses a multiple of the small-burn interval, and it applies a
 * fire effect once the total passes the big-burn threshold. When m_bBurningActive is false, time
 * still adds up but no effect is applied, and the name is shown in gray.
 */
using Newtonsoft.Json.Linq;
using UnityEngine;

public class TraitsAttributsSunBurn : CharacterTraits
{
	private float m_fTimeUnderSun;

	private float m_fDeltaTimeSmallBurn;

	private float m_TimeBeforBigBurn;

	private EffectOn_Hit oSunBurnEffectOnBegin = new EffectOn_Hit(1f, 0, SoundName.FIGHT_HIT);

	private EffectOn_Fire oFireEffect = new EffectOn_Fire();

	public bool m_bSeeSun;

	public bool m_bBurningActive = true;

	public TraitsAttributsSunBurn(TraitsType eTraitsType, LocalizeEnum oName, LocalizeEnum oDescription, int iLifeLostPerSmallBurn, int iLifeLostHardBurn, float fHourDeltaTimeSmallBurn, float m_fHourTimeBeforBigBurn)
		: base(eTraitsType, oName, oDescription)
	{
		// Hour values are converted to in-game seconds; the big-burn time is also used as the
		// fire's burning duration.
		m_fDeltaTimeSmallBurn = DayNight.HourToInGameSecond(fHourDeltaTimeSmallBurn);
		m_TimeBeforBigBurn = DayNight.HourToInGameSecond(m_fHourTimeBeforBigBurn);
		oFireEffect.m_fBurningDuration = m_TimeBeforBigBurn;
		oFireEffect.m_iBurningHit = iLifeLostHardBurn;
		oSunBurnEffectOnBegin.m_fHit = iLifeLostPerSmallBurn;
		m_bBurningActive = true;
	}

	public override string GetName()
	{
		if (m_bBurningActive)
		{
			return base.GetName();
		}
		return MonoExt.GetRichTextColor(ColorManager.Gray, base.GetName());
	}

	public override string GetDescription()
	{
		return base.GetDescription().Replace("[VALUE1]", oSunBurnEffectOnBegin.m_fHit.ToString("+##.##;-##.##;##.##")).Replace("[HOUR]", DayNight.IngameSecondToHour(m_fDeltaTimeSmallBurn).ToString());
	}

	public override void AddModifier()
	{
		base.AddModifier();
		m_oCharacter.m_oCharacterMove.m_oOnGridPosChangeCallback += UpdateSun;
	}

	public override void RemoveModifier()
	{
		base.RemoveModifier();
		m_oCharacter.m_oCharacterMove.m_oOnGridPosChangeCallback -= UpdateSun;
	}

	private void UpdateSun()
	{
		m_bSeeSun = false;
		foreach (IntVector2 oVisibilityCell in m_oCharacter.m_oCharacterVisibility.m_oVisibilityCellList)
		{
			// The character sees the sun if any visible cell has a negative floor type, no door
			// and is walkable.
			if ((int)GridMap.m_sGridMap.m_oFloorTypeGrid[oVisibilityCell.x, oVisibilityCell.y] < 0 && GridMap.m_sGridMap.m_oDoorTypeGrid[oVisibilityCell.x, oVisibilityCell.y] == DoorType.NO_DOOR && GridMap.m_sGridMap.IsWalkable(oVisibilityCell.x, oVisibilityCell.y))
			{
				m_bSeeSun = true;
				break;
			}
		}
	}

	public override void Update(float fDeltaTime)
	{
		base.Update(fDeltaTime);
		// Small burns are counted by integer division before and after the step: with an interval
		// of 10, going from 19 to 21 moves the count from 1 to 2 and triggers one burn.
		int iBurnsBefore = (int)(m_fTimeUnderSun / m_fDeltaTimeSmallBurn);
		if (DayNight.m_sDayNight.m_bIsDay && m_bSeeSun)
		{
			m_fTimeUnderSun += fDeltaTime;
		}
		else
		{
			m_fTimeUnderSun = 0f;
		}
		int iBurnsAfter = (int)(m_fTimeUnderSun / m_fDeltaTimeSmallBurn);
		// The big burn wins over a small burn in the same frame; subtracting the threshold keeps
		// the overflow, so with a threshold of 60 a total of 61 continues from 1.
		if (m_fTimeUnderSun > m_TimeBeforBigBurn)
		{
			m_fTimeUnderSun -= m_TimeBeforBigBurn;
			if (m_bBurningActive)
			{
				oFireEffect.EffectOnCharacter(m_oCharacter.gameObject, m_oCharacter);
			}
		}
		else if (iBurnsAfter > iBurnsBefore && m_bBurningActive)
		{
			oSunBurnEffectOnBegin.EffectOnCharacter(m_oCharacter.gameObject, m_oCharacter);
			TextFeedBack.m_sTextFeedBack.DisplayText(ScriptLocalization.BURNED, m_oCharacter.m_oCharacterDisplay.m_oHead.transform.position + TextFeedBack.F_DECAL_ABOVE_HEAD, false, new Color(1f, 0f, 0f, 0.5f), 0.4f);
		}
	}

	public override void AddData(JObject oData)
	{
		base.AddData(oData);
		oData["m_fTimeUnderSun"] = m_fTimeUnderSun;
		// m_bSeeSun is saved because it is only recomputed on a cell change, so a loaded character
		// standing still would otherwise lose it.
		oData["m_bSeeSun"] = m_bSeeSun;
	}

	public override void GetData(JObject oData)
	{
		base.GetData(oData);
		oData.GetDataVerif("m_fTimeUnderSun", ref m_fTimeUnderSun);
		oData.GetDataVerif("m_bSeeSun", ref m_bSeeSun);
	}
}
