/*
 * Watches keyboard input each frame and, when the player finishes typing the lowercase name of one
 * of the cheat entries, runs the effect for that entry. Start builds one target string per entry
 * and zeroes a matching progress counter. Update advances or resets each counter on every key
 * press and dispatches the first entry whose counter reaches its string's length. DoCheatCode then
 * mostly drops items at the grid cell under the player camera through the shared inventory, flips
 * debug flags, or edits global game state; a few effects reuse other entries by calling
 * DoCheatCode recursively.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Listens for typed key sequences named after CheatCodeType values and runs the matching effect.
/// The loop bound nb_cheacode (35) is the count of real entries, so nb_cheacode itself is never matched.
/// </summary>
public class CheatCode : MonoBehaviour
{
	/// <summary>
	/// Fills both arrays in enum order, so index i in each array always refers to the same cheat
	/// entry.
	/// </summary>
	private void Start()
	{
		for (int i = 0; i < (int)CheatCodeType.nb_cheacode; i++)
		{
			this.m_iIndexArray[i] = 0;
			// Lowercasing means names such as Addmoney or SetCapture are typed entirely in
			// lowercase letters.
			this.m_iStringArray[i] = ((CheatCode.CheatCodeType)i).ToString().ToLower();
		}
	}

	private void Update()
	{
		// Progress is frozen while the feedback panel is visible, so text typed there cannot
		// trigger a cheat.
		if (!this.m_oSendFeedbackPanel.m_oPanelDisplayRoot.activeInHierarchy && Input.anyKeyDown)
		{
			for (int i = 0; i < (int)CheatCodeType.nb_cheacode; i++)
			{
				// The -97 and +97 cancel, leaving the expected character's code; Unity's KeyCode
				// values for lowercase letters equal those character codes. This index is always
				// below the string length, because reaching the length resets every counter in the
				// same frame.
				KeyCode keyCode = (KeyCode)(this.m_iStringArray[i][this.m_iIndexArray[i]] - 97 + 97);
				if (Input.GetKeyDown(keyCode))
				{
					this.m_iIndexArray[i]++;
				}
				else
				{
					// A wrong key sets progress back to 0, and that key is not counted as a new
					// first character.
					this.m_iIndexArray[i] = 0;
				}
			}
			// Worked example for "dbg": pressing d, b and g moves the counter 0 to 1 to 2 to 3,
			// which equals the length 3, so the entry fires.
			for (int j = 0; j < (int)CheatCodeType.nb_cheacode; j++)
			{
				if (this.m_iIndexArray[j] == this.m_iStringArray[j].Length)
				{
					// Every counter is cleared before the effect runs, so a partial match of
					// another code cannot carry over into the next key press.
					for (int k = 0; k < (int)CheatCodeType.nb_cheacode; k++)
					{
						this.m_iIndexArray[k] = 0;
					}
					this.DoCheatCode((CheatCode.CheatCodeType)j);
					// If several entries complete on the same key, only the one with the lowest
					// enum value runs.
					break;
				}
			}
		}
	}

	/// <summary>
	/// Public and recursive: SetCapture calls back into this method for other entries. Drop
	/// positions come from the player camera's world position, converted to a grid cell.
	/// </summary>
	public void DoCheatCode(CheatCode.CheatCodeType eCheatCodeType)
	{
		switch (eCheatCodeType)
		{
		case CheatCode.CheatCodeType.Addmoney:
			// Drops the inspector-set gold amount, spread by m_fSpreadResourceImpulse, and plays a
			// money sound at the camera.
			Inventory.m_sInventory.Drop(this.m_iCheatCodeMoneyEarned, ObjectOnMapType.GOLD, GridMap.m_sGridMap.GetGridPositionFromWorldPos(MapBuilderInteraction.m_sMapEditorInteraction.m_oPlayerCamera.transform.position), this.m_fSpreadResourceImpulse);
			SoundManager.m_sSoundManager.PlayGameSound(SoundName.MONEY_SPEND, MapBuilderInteraction.m_sMapEditorInteraction.m_oPlayerCamera.transform.position);
			break;
		case CheatCode.CheatCodeType.AddEvilPoint:
		{
			CraftList craftList = new CraftList();
			// Drops 1000 EVILIUM items with a fixed spread of 10, unlike addevilium, which raises
			// a counter directly.
			craftList.Add(ObjectOnMapType.EVILIUM, 1000);
			Inventory.m_sInventory.Drop(craftList, GridMap.m_sGridMap.GetGridPositionFromWorldPos(MapBuilderInteraction.m_sMapEditorInteraction.m_oPlayerCamera.transform.position), 10f);
			break;
		}
		case CheatCode.CheatCodeType.Addwood:
			Inventory.m_sInventory.Drop(this.m_iCheatCodeResourceEarned, ObjectOnMapType.WOOD_NORMAL, GridMap.m_sGridMap.GetGridPositionFromWorldPos(MapBuilderInteraction.m_sMapEditorInteraction.m_oPlayerCamera.transform.position), this.m_fSpreadResourceImpulse);
			break;
		case CheatCode.CheatCodeType.AddEvilwood:
			Inventory.m_sInventory.Drop(this.m_iCheatCodeResourceEarned, ObjectOnMapType.WOOD_EVIL, GridMap.m_sGridMap.GetGridPositionFromWorldPos(MapBuilderInteraction.m_sMapEditorInteraction.m_oPlayerCamera.transform.position), this.m_fSpreadResourceImpulse);
			break;
		case CheatCode.CheatCodeType.Addstone:
			Inventory.m_sInventory.Drop(this.m_iCheatCodeResourceEarned, ObjectOnMapType.STONE, GridMap.m_sGridMap.GetGridPositionFromWorldPos(MapBuilderInteraction.m_sMapEditorInteraction.m_oPlayerCamera.transform.position), this.m_fSpreadResourceImpulse);
			break;
		// Runs five separate drops, each recomputing the camera cell: stone, evil wood, normal
		// wood and metal use the resource amount, and gold uses the money amount.
		case CheatCode.CheatCodeType.AddAll:
			Inventory.m_sInventory.Drop(this.m_iCheatCodeResourceEarned, ObjectOnMapType.STONE, GridMap.m_sGridMap.GetGridPositionFromWorldPos(MapBuilderInteraction.m_sMapEditorInteraction.m_oPlayerCamera.transform.position), this.m_fSpreadResourceImpulse);
			Inventory.m_sInventory.Drop(this.m_iCheatCodeResourceEarned, ObjectOnMapType.WOOD_EVIL, GridMap.m_sGridMap.GetGridPositionFromWorldPos(MapBuilderInteraction.m_sMapEditorInteraction.m_oPlayerCamera.transform.position), this.m_fSpreadResourceImpulse);
			Inventory.m_sInventory.Drop(this.m_iCheatCodeResourceEarned, ObjectOnMapType.WOOD_NORMAL, GridMap.m_sGridMap.GetGridPositionFromWorldPos(MapBuilderInteraction.m_sMapEditorInteraction.m_oPlayerCamera.transform.position), this.m_fSpreadResourceImpulse);
			Inventory.m_sInventory.Drop(this.m_iCheatCodeMoneyEarned, ObjectOnMapType.GOLD, GridMap.m_sGridMap.GetGridPositionFromWorldPos(MapBuilderInteraction.m_sMapEditorInteraction.m_oPlayerCamera.transform.position), this.m_fSpreadResourceImpulse);
			Inventory.m_sInventory.Drop(this.m_iCheatCodeResourceEarned, ObjectOnMapType.METAL, GridMap.m_sGridMap.GetGridPositionFromWorldPos(MapBuilderInteraction.m_sMapEditorInteraction.m_oPlayerCamera.transform.position), this.m_fSpreadResourceImpulse);
			break;
		case CheatCode.CheatCodeType.addfood:
		{
			CraftList craftList = new CraftList();
			// Seven food types, each receiving m_iCheatCodeFoodEarned; with the default 10 that
			// drops 70 items.
			craftList.Add(ObjectOnMapType.FOOD_FLESH, this.m_iCheatCodeFoodEarned);
			craftList.Add(ObjectOnMapType.FOOD_BRAIN, this.m_iCheatCodeFoodEarned);
			craftList.Add(ObjectOnMapType.FOOD_BONE, this.m_iCheatCodeFoodEarned);
			craftList.Add(ObjectOnMapType.FOOD_BLOOD, this.m_iCheatCodeFoodEarned);
			craftList.Add(ObjectOnMapType.FLESH_FOOD_SMOKED, this.m_iCheatCodeFoodEarned);
			craftList.Add(ObjectOnMapType.BRAIN_FOOD_SMOKED, this.m_iCheatCodeFoodEarned);
			craftList.Add(ObjectOnMapType.BLOOD_FOOD_SMOKED, this.m_iCheatCodeFoodEarned);
			Inventory.m_sInventory.Drop(craftList, GridMap.m_sGridMap.GetGridPositionFromWorldPos(MapBuilderInteraction.m_sMapEditorInteraction.m_oPlayerCamera.transform.position), 10f);
			break;
		}
		case CheatCode.CheatCodeType.addbasic:
		{
			CraftList craftList = new CraftList();
			craftList.Add(ObjectOnMapType.FLESH_FOOD_SMOKED, 60);
			craftList.Add(ObjectOnMapType.BRAIN_FOOD_SMOKED, 60);
			craftList.Add(ObjectOnMapType.BLOOD_FOOD_SMOKED, 60);
			craftList.Add(ObjectOnMapType.FOOD_BONE, 2);
			craftList.Add(ObjectOnMapType.WOOD_NORMAL, 500);
			craftList.Add(ObjectOnMapType.WOOD_EVIL, 200);
			craftList.Add(ObjectOnMapType.GOLD, 1000);
			craftList.Add(ObjectOnMapType.STONE, 10);
			craftList.Add(ObjectOnMapType.METAL, 10);
			Inventory.m_sInventory.Drop(craftList, GridMap.m_sGridMap.GetGridPositionFromWorldPos(MapBuilderInteraction.m_sMapEditorInteraction.m_oPlayerCamera.transform.position), 100f);
			break;
		}
		case CheatCode.CheatCodeType.adddemo:
		{
			CraftList craftList = new CraftList();
			craftList.Add(ObjectOnMapType.BRAIN_FOOD_SMOKED, 50);
			craftList.Add(ObjectOnMapType.FLESH_FOOD_SMOKED, 50);
			craftList.Add(ObjectOnMapType.WOOD_EVIL, 160);
			craftList.Add(ObjectOnMapType.WOOD_NORMAL, 600);
			craftList.Add(ObjectOnMapType.GOLD, 1000);
			Inventory.m_sInventory.Drop(craftList, GridMap.m_sGridMap.GetGridPositionFromWorldPos(MapBuilderInteraction.m_sMapEditorInteraction.m_oPlayerCamera.transform.position), 100f);
			break;
		}
		case CheatCode.CheatCodeType.switchFr:
			// Only writes the stored preference under the "I2 Language" key; nothing here
			// reapplies the language.
			PlayerPrefs.SetString("I2 Language", "French (France)");
			break;
		case CheatCode.CheatCodeType.switchen:
			PlayerPrefs.SetString("I2 Language", "English");
			break;
		case CheatCode.CheatCodeType.dbg:
			this.m_oDebugPanel.Show();
			break;
		case CheatCode.CheatCodeType.addfresh:
		{
			CraftList craftList = new CraftList();
			craftList.Add(ObjectOnMapType.FOOD_BRAIN, 20);
			craftList.Add(ObjectOnMapType.FOOD_FLESH, 20);
			craftList.Add(ObjectOnMapType.FOOD_BLOOD, 20);
			Inventory.m_sInventory.Drop(craftList, GridMap.m_sGridMap.GetGridPositionFromWorldPos(MapBuilderInteraction.m_sMapEditorInteraction.m_oPlayerCamera.transform.position), 100f);
			break;
		}
		case CheatCode.CheatCodeType.build:
			// A toggle: typing the code again turns instant build back off.
			DebugManager.m_sDebugManager.m_sDebugInstantBuild = !DebugManager.m_sDebugManager.m_sDebugInstantBuild;
			break;
		case CheatCode.CheatCodeType.nomusic:
		{
			GameObject[] oMusicObjects = this.m_oMusicObjects;
			for (int i = 0; i < oMusicObjects.Length; i++)
			{
				oMusicObjects[i].SetActive(false);
			}
			break;
		}
		case CheatCode.CheatCodeType.addstartFurniture:
		{
			CraftList craftList = new CraftList();
			craftList.Add(ObjectOnMapType.BENCH_BASIC, 1);
			craftList.Add(ObjectOnMapType.DOOR_VICTIM, 1);
			Inventory.m_sInventory.Drop(craftList, GridMap.m_sGridMap.GetGridPositionFromWorldPos(MapBuilderInteraction.m_sMapEditorInteraction.m_oPlayerCamera.transform.position), 100f);
			break;
		}
		case CheatCode.CheatCodeType.addsmallfood:
		{
			CraftList craftList = new CraftList();
			craftList.Add(ObjectOnMapType.FLESH_FOOD_SMOKED, 10);
			craftList.Add(ObjectOnMapType.BRAIN_FOOD_SMOKED, 10);
			Inventory.m_sInventory.Drop(craftList, GridMap.m_sGridMap.GetGridPositionFromWorldPos(MapBuilderInteraction.m_sMapEditorInteraction.m_oPlayerCamera.transform.position), 100f);
			break;
		}
		case CheatCode.CheatCodeType.addxppoint:
			// Adds 5 fight XP points to every monster in m_sMonsterList, not just the active list,
			// and marks each one as needing assignment.
			foreach (Monster monster in Monster.m_sMonsterList)
			{
				monster.m_oCharacterVital.m_iNbFightXPPointLeft += 5;
				monster.m_oCharacterVital.m_bNeedToAssignFightXPPoint = true;
			}
			break;
		case CheatCode.CheatCodeType.sendvictim:
			// Does nothing unless an advertisement is currently selected; the wave then uses that
			// advertisement type.
			if (Singleton<AdvertisingManager>.m_sInstance.IsAdvSelected())
			{
				Singleton<AdvertisingManager>.m_sInstance.SendVictimWave(Singleton<AdvertisingManager>.m_sInstance.m_oCurrentAdvertisementType);
			}
			break;
		case CheatCode.CheatCodeType.killeverymonster:
		{
			// Iterates over a copy, so the loop is not affected if the active list changes while
			// lives are set to zero.
			foreach (Monster monster2 in new HashSet<Monster>(Monster.m_sMonsterActiveList))
			{
				monster2.m_oCharacterVital.m_fLife = 0f;
			}
			break;
		}
		case CheatCode.CheatCodeType.killeveryvictim:
		{
			foreach (Victim victim in new HashSet<Victim>(Victim.m_sVictimeActiveList))
			{
				victim.m_oCharacterVital.m_fLife = 0f;
			}
			break;
		}
		case CheatCode.CheatCodeType.allweapon:
		{
			CraftList craftList = new CraftList();
			// One of each weapon row in the item database; this matches Spawn with quantity 1 and
			// the same spread of 300.
			foreach (KeyValuePair<ObjectOnMapType, ItemsDataRow> keyValuePair in ItemsDataBase.Instance.Rows)
			{
				if (keyValuePair.Value._ITEM_CATEGORY == ItemCategory.WEAPON)
				{
					craftList.Add(keyValuePair.Key, 1);
				}
			}
			Inventory.m_sInventory.Drop(craftList, GridMap.m_sGridMap.GetGridPositionFromWorldPos(MapBuilderInteraction.m_sMapEditorInteraction.m_oPlayerCamera.transform.position), 300f);
			break;
		}
		case CheatCode.CheatCodeType.allwearable:
			this.Spawn(ItemCategory.WEARABLE, 1);
			break;
		case CheatCode.CheatCodeType.allCosumable:
			this.Spawn(ItemCategory.CONSUMABLE, 2);
			break;
		case CheatCode.CheatCodeType.healall:
			// Sets each active monster's life to the current value of its full-life stat.
			foreach (Monster monster3 in Monster.m_sMonsterActiveList)
			{
				monster3.m_oCharacterVital.m_fLife = monster3.m_oCharacterCarac.m_fFullLife.GetFloatValue();
			}
			break;
		case CheatCode.CheatCodeType.addresearchpoint:
			ResearchManager.m_sResearchManager.m_iResearchPointsBasic += 20;
			ResearchManager.m_sResearchManager.m_iResearchPointsAdvanced += 20;
			break;
		case CheatCode.CheatCodeType.addevilium:
			// Adds 500000 directly to the rules manager's evilium count; no items are dropped.
			Singleton<RulesManager>.m_sInstance.m_iNbEvilium += 500000;
			break;
		case CheatCode.CheatCodeType.allprecious:
			this.Spawn(ItemCategory.PRECIOUS, 10);
			break;
		case CheatCode.CheatCodeType.allother:
			this.Spawn(ItemCategory.OTHER_MATERIAL, 10);
			break;
		case CheatCode.CheatCodeType.unlockall:
			// Marks every research type from 0 up to NB_RESEARCH - 1 as done.
			for (int j = 0; j < (int)ResearchType.NB_RESEARCH; j++)
			{
				ResearchManager.SetResearchDone((ResearchType)j);
			}
			break;
		case CheatCode.CheatCodeType.nofogofwar:
			// Adds a fog watcher to every cell of the width by height subdivision grid, then turns
			// the fog flag off.
			for (int k = 0; k < GridMap.m_sGridMap.m_iNbWidthSubdiv; k++)
			{
				for (int l = 0; l < GridMap.m_sGridMap.m_iNBHeightSubdiv; l++)
				{
					GridMap.m_sGridMap.AddWatcherFogOfWar(k, l);
				}
			}
			MapManager.m_sMapManager.m_bFogOfWar = false;
			// Refreshes each character's visibility so it takes the cleared fog into account.
			foreach (Character character in Character.m_oCharacterList)
			{
				character.m_oCharacterVisibility.Refresh();
			}
			break;
		case CheatCode.CheatCodeType.removesaveversion:
			// Sets the lowest compatible save version to 0.
			MapSaveLoad.m_oLowestCompatibleVersion = 0;
			break;
		case CheatCode.CheatCodeType.norecycle:
			ObjectOnMapBuild.m_bRecycling = !ObjectOnMapBuild.m_bRecycling;
			break;
		// Combines four effects in sequence; norecycle and build are toggles, so running
		// SetCapture twice switches those two back.
		case CheatCode.CheatCodeType.SetCapture:
			this.DoCheatCode(CheatCode.CheatCodeType.nofogofwar);
			this.DoCheatCode(CheatCode.CheatCodeType.norecycle);
			this.DoCheatCode(CheatCode.CheatCodeType.build);
			this.DoCheatCode(CheatCode.CheatCodeType.unlockall);
			break;
		}
	}

	/// <summary>
	/// Drops iQuantity of every item-database row in the given category at the camera's cell,
	/// spread with an impulse of 300.
	/// </summary>
	private void Spawn(ItemCategory oItemCategory, int iQuantity)
	{
		CraftList craftList = new CraftList();
		foreach (KeyValuePair<ObjectOnMapType, ItemsDataRow> keyValuePair in ItemsDataBase.Instance.Rows)
		{
			if (keyValuePair.Value._ITEM_CATEGORY == oItemCategory)
			{
				craftList.Add(keyValuePair.Key, iQuantity);
			}
		}
		Inventory.m_sInventory.Drop(craftList, GridMap.m_sGridMap.GetGridPositionFromWorldPos(MapBuilderInteraction.m_sMapEditorInteraction.m_oPlayerCamera.transform.position), 300f);
	}

	/// <summary>
	/// Objects that nomusic deactivates.
	/// </summary>
	public GameObject[] m_oMusicObjects;

	public DebugPanel m_oDebugPanel;

	/// <summary>
	/// Its display root's active state blocks cheat input in Update.
	/// </summary>
	public SendFeedbackPanel m_oSendFeedbackPanel;

	/// <summary>
	/// Gold dropped by Addmoney and AddAll.
	/// </summary>
	public int m_iCheatCodeMoneyEarned = 7000;

	public int m_iCheatCodeReputationAdd = 1000;

	/// <summary>
	/// Per-type amount for the stone, wood and metal drops.
	/// </summary>
	public int m_iCheatCodeResourceEarned = 50;

	public int m_iCheatCodeFoodEarned = 10;

	/// <summary>
	/// Spread passed to the single-type drops; the CraftList drops use fixed values instead.
	/// </summary>
	public float m_fSpreadResourceImpulse = 5f;

	/// <summary>
	/// Characters matched so far for each entry.
	/// </summary>
	private int[] m_iIndexArray = new int[(int)CheatCodeType.nb_cheacode];

	private string[] m_iStringArray = new string[(int)CheatCodeType.nb_cheacode];

	/// <summary>
	/// Order matters: each value indexes both arrays and sets the tie-break order in Update.
	/// nb_cheacode must remain last, because it sizes the arrays and bounds every loop.
	/// </summary>
	public enum CheatCodeType
	{
		Addmoney,
		AddEvilPoint,
		extenddemo,
		Addstone,
		Addwood,
		AddEvilwood,
		AddAll,
		switchFr,
		switchen,
		addfood,
		addbasic,
		adddemo,
		build,
		dbg,
		addfresh,
		nomusic,
		addstartFurniture,
		addsmallfood,
		addxppoint,
		sendvictim,
		killeverymonster,
		killeveryvictim,
		allweapon,
		allwearable,
		allCosumable,
		healall,
		addresearchpoint,
		addevilium,
		allprecious,
		allother,
		unlockall,
		nofogofwar,
		removesaveversion,
		norecycle,
		SetCapture,
		nb_cheacode
	}
}
