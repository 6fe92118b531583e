/*
 * Lists what a character yields by merging the loot of its head type and its body type into one
 * CraftList. It then shows the list horizontally, left-aligned, under a localized caption.
 */
using UnityEngine;
using TMPro;
using System.Collections.Generic;

public class CharacterFoodInfo : CharacterInfo {

	public TextMeshProUGUI m_oFoodProduce;
	public CraftListGUI m_oGUIList;

	public override void SetCharacter(Character oCharacter)
	{
		base.SetCharacter(oCharacter);

		CraftList oCraftList = new CraftList();
		// Each loot entry passes element 1 as the object type and element 0 as the second argument
		// to Add.
		List<int[]> oHeadData = BodyDataBase.Instance.Rows[CharacterDataBase.Instance.Rows[oCharacter.m_eCharacterType]._HeadType]._Loot;
		foreach (int[] _Loot in oHeadData)
		{
			oCraftList.Add((ObjectOnMapType)_Loot[1], _Loot[0]);
		}
		
		// Body loot goes into the same list after the head loot.
		List<int[]> oBodyData = BodyDataBase.Instance.Rows[CharacterDataBase.Instance.Rows[oCharacter.m_eCharacterType]._BodyType]._Loot;
		foreach (int[] _Loot in oBodyData)
		{
			oCraftList.Add((ObjectOnMapType)_Loot[1], _Loot[0]);
		}
		
		m_oGUIList.SetList(oCraftList, false, CraftListGUI.DisplayType.HORIZONTAL_LEFT_ALIGN);
		m_oFoodProduce.text = ScriptLocalization.GUI_VICTIM_PRODUCE;
	}
}
