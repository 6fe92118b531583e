/*
 * Hands out pooled Costume objects, using each CostumeType value as the pool index, and keeps one
 * costume on a character at a time. SetCostume always removes the current costume first, so
 * NO_COSTUME (-1) simply strips the character. Removal detaches the costume from the character one
 * frame later, unless the costume has been handed out again in the meantime.
 */
using System.Collections;
using UnityEngine;

public class CostumeManager : PoolManager
{
	public override void Awake()
	{
		base.Awake();
		CostumeManager.m_sCostumeManager = this;
	}

	public override void OnDestroy()
	{
		base.OnDestroy();
		CostumeManager.m_sCostumeManager = null;
	}

	public void SetCostume(Character oCharacter, CostumeManager.CostumeType ocostumeType, CostumePart eCostumePart)
	{
		this.RemoveCostume(oCharacter);
		if (ocostumeType != CostumeManager.CostumeType.NO_COSTUME)
		{
			Costume oCostume = this.GetFreeGameObject((int)ocostumeType).GetComponent<Costume>();
			// Clearing the flag stops a pending ResetParentNextFrame from detaching a costume that
			// was just taken from the pool again.
			oCostume.m_bResetParentHierarchy = false;
			oCostume.SetCostume(oCharacter, eCostumePart);
		}
	}

	public void RemoveCostume(Character oCharacter)
	{
		if (oCharacter != null)
		{
			// Finds the first Costume anywhere under the character.
			Costume componentInChildren = oCharacter.GetComponentInChildren<Costume>();
			if (componentInChildren != null)
			{
				componentInChildren.RemoveCostume(oCharacter);
				componentInChildren.m_bResetParentHierarchy = true;
				base.StartCoroutine(this.ResetParentNextFrame(componentInChildren));
			}
		}
	}

	private IEnumerator ResetParentNextFrame(Costume oCostume)
	{
		yield return null;
		if (oCostume.m_bResetParentHierarchy)
		{
			oCostume.transform.SetParent(null);
		}
	}

	public static CostumeManager m_sCostumeManager;

	public enum CostumeType
	{
		NO_COSTUME = -1,
		BUTCHER,
		NEWS_PAPER,
		CARRY_BUILD_MATERIAL,
		CLEANING,
		MINING,
		CUTTING_WOOD,
		INVOCATION,
		HIDE_LAMP,
		REPAIRING,
		ELECTROCUTE,
		BUILDING,
		RESEARCHING,
		CLEANING_UPGRADED,
		CUTTING_WOOD_UPGRADED,
		MINING_UPGRADED,
		DOCTOR,
		HEALING,
		PICK_MUSH_ROOM,
		WRITING,
		WEREWOLF,
		WEREWOLF_BLOOD,
		VAMPIRE_BAT,
		PHONE,
		SPORT
	}
}
