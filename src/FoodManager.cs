/*
 * Computes food needs: each character eats its first preferred food at its daily ration,
 * non-perishable mode swaps fresh foods for smoked ones, and totals are scaled by the number of
 * days.
 */
using UnityEngine;
using static ToolExt;


public class FoodManager : Singleton<FoodManager>
{
	public int m_iFoodDayStart = 7;
	public int m_iFoodDayRefill = 3;

	public CraftList GetTeamFoodRation(int iNbDay, bool bPerichable)
	{
		CraftList oFoodRations = new CraftList();

		// Covers every active monster, one entry per monster.
		foreach (Monster oMonster in Monster.m_sMonsterActiveList)
		{
			if(bPerichable)
			{
				// Only the first preferred food counts; an empty preference list throws here.
				oFoodRations.Add(oMonster.m_oCharacterCarac.m_oFoodEatPrefer[0], oMonster.m_oCharacterCarac.m_iFoodRationEatPerDay.GetIntValue());
			}
			else
			{
				oFoodRations.Add(GetNotPerichable(oMonster.m_oCharacterCarac.m_oFoodEatPrefer[0]), oMonster.m_oCharacterCarac.m_iFoodRationEatPerDay.GetIntValue());
			}
		}
		// Each quantity is multiplied by the day count: a ration of 2 over 3 days becomes 6.
		oFoodRations.MultObjectOnMapType(iNbDay);
		return oFoodRations;
	}

	public CraftList GetCharacter(Character oCharacter, int iNbDay, bool bPerichable)
	{

		CraftList oFoodRations = new CraftList();

		if(bPerichable)
		{			
			oFoodRations.Add(oCharacter.m_oCharacterCarac.m_oFoodEatPrefer[0], oCharacter.m_oCharacterCarac.m_iFoodRationEatPerDay.GetIntValue());
		}
		else
		{
			oFoodRations.Add(GetNotPerichable(oCharacter.m_oCharacterCarac.m_oFoodEatPrefer[0]), oCharacter.m_oCharacterCarac.m_iFoodRationEatPerDay.GetIntValue());
		}
		oFoodRations.MultObjectOnMapType(iNbDay);
		return oFoodRations;
	}

	public ObjectOnMapType GetNotPerichable(ObjectOnMapType eFoodType)
	{
		switch (eFoodType)
		{
			// Bone keeps its own type; any other type not listed is returned unchanged.
			case ObjectOnMapType.FOOD_FLESH:
				return ObjectOnMapType.FLESH_FOOD_SMOKED;
			case ObjectOnMapType.FOOD_BONE:
				return ObjectOnMapType.FOOD_BONE;
			case ObjectOnMapType.FOOD_BLOOD:
				return ObjectOnMapType.BLOOD_FOOD_SMOKED;
			case ObjectOnMapType.FOOD_BRAIN:
				return ObjectOnMapType.BRAIN_FOOD_SMOKED;
			default:
				return eFoodType;
		}
	}

	/// <summary>
	/// Bone is not perishable, matching GetNotPerichable returning it as is.
	/// </summary>
	public bool IsPerichable(ObjectOnMapType eFoodType)
	{
		switch (eFoodType)
		{
			case ObjectOnMapType.FOOD_FLESH:
			case ObjectOnMapType.FOOD_BLOOD:
			case ObjectOnMapType.FOOD_BRAIN:
				return true;
			default:
				return false;
		}
	}	
}
