using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class MapObjectTests : ChainTests
{
	public MapObjectTests() : base("mapobjects") { }

	// The stacks of eType the inventory counts.
	static List<ObjectOnMap> Stacks(ObjectOnMapType eType)
	{
		return Inventory.m_sInventory.GetListOfObjectOnMapTye(eType) ?? new List<ObjectOnMap>();
	}

	// A stack of iQuantity units of eType dropped at the start cell (Inventory.Drop, from the
	// scene's pool).
	static ObjectOnMapQuantityType DropStack(ObjectOnMapType eType, int iQuantity)
	{
		List<ObjectOnMap> oBefore = Stacks(eType).ToList();
		Inventory.m_sInventory.Drop(iQuantity, eType, GridMap.m_sGridMap.m_oCharacterStartPosition, 0f);
		return (ObjectOnMapQuantityType)Stacks(eType).Except(oBefore).Single();
	}

	// Storage merges a stack into another up to the maximum: the scene's gold stacks
	// hold 20, so 15 + 10 leaves 20 and 5, a full stack takes no more, a stack of another type
	// never merges, and a stack emptied by a merge leaves the map; the inventory counts each unit
	// once throughout.
	[Fact]
	public void StacksMergeUpToTheMaximumAndTheInventoryKeepsItsTotal()
	{
		NewGame();
		int iGold = InInventory(ObjectOnMapType.GOLD), iStacks = Stacks(ObjectOnMapType.GOLD).Count;
		ObjectOnMapQuantityType oStack = DropStack(ObjectOnMapType.GOLD, 15);
		ObjectOnMapQuantityType oOther = DropStack(ObjectOnMapType.GOLD, 10);
		ObjectOnMapQuantityType oLast = DropStack(ObjectOnMapType.GOLD, 2);
		ObjectOnMapQuantityType oStone = DropStack(ObjectOnMapType.STONE, 3);
		Assert.Equal(iGold + 27, InInventory(ObjectOnMapType.GOLD));

		Assert.False(oStack.CanAddObjectOnMapQuantity(oStone));
		Assert.True(oStack.CanAddObjectOnMapQuantity(oOther));
		oStack.AddObjectOnMapQuantity(oOther);
		Assert.Equal(20, oStack.m_iQuantity);
		Assert.Equal(5, oOther.m_iQuantity);
		Assert.False(oStack.CanAddObjectOnMapQuantity(oLast));

		oOther.AddObjectOnMapQuantity(oLast);
		Assert.Equal(7, oOther.m_iQuantity);
		Assert.False(oLast.gameObject.activeSelf);
		Assert.Equal(iGold + 27, InInventory(ObjectOnMapType.GOLD));
		Assert.Equal(iStacks + 2, Stacks(ObjectOnMapType.GOLD).Count);
		Assert.Empty(EngineHost.Errors);
	}

	// A worker refills the scene's skeleton turret (20 stones, the trap table's refill) from
	// what it carries, one unit at a time and never past the store's size; using the store up
	// fires the empty callback once, and below 40% the below-percent setting posts a refill task.
	[Fact]
	public void ARefillTakesFromTheCarriedListAndIsAskedForBelowItsThreshold()
	{
		NewGame();
		ResearchManager.SetResearchDone(ResearchType.SKELETON_TURRET);
		IntVector2 oCell = BuildingTests.FreeArea(1, 1, ObjectOnMapType.TURRET_SKELETON);
		ObjectOnMapFuncRefill oRefill = Build<ObjectOnMapBuild>(ObjectOnMapType.TURRET_SKELETON, oCell).GetComponent<ObjectOnMapFuncRefill>();
		int iNbEmpty = 0;
		oRefill.m_oOnEmptyCallBack += () => iNbEmpty++;

		Assert.Equal(20, oRefill.GetRefillNeeds().GetNbOnjectOnMap(ObjectOnMapType.STONE));
		CraftList oCarried = new CraftList(ObjectOnMapType.STONE, 27);
		while (!oRefill.IsFull())
		{
			oRefill.RefillResource(ref oCarried, 1);
		}
		oRefill.RefillResource(ref oCarried, 1);
		Assert.Equal(20, oRefill.m_iQuantityContain);
		Assert.Equal(7, oCarried.GetNbOnjectOnMap(ObjectOnMapType.STONE));

		oRefill.SetActiveRefill(ObjectOnMapFuncRefill.RefillActive.BELOW_PERCENT);
		for (int i = 0; i < 12; i++) oRefill.ConsumeResource();
		Assert.Equal(-1, ToDoRefill.m_sToDoRefill.GetTaskIDForRefill(oRefill));
		oRefill.ConsumeResource();
		Assert.NotEqual(-1, ToDoRefill.m_sToDoRefill.GetTaskIDForRefill(oRefill));

		for (int i = 0; i < 7; i++) oRefill.ConsumeResource();
		Assert.True(oRefill.IsEmpty());
		Assert.Equal(1, iNbEmpty);
		Assert.Empty(EngineHost.Errors);
	}

	// A wood club's hit, as weaponBase configures it, stuns the victim it lands on for the row's
	// duration, keeping a longer stun that is already running.
	[Fact]
	public void AWoodClubFromTheWeaponTableStunsTheCharacterItHits()
	{
		NewGame();
		Victim oVictim = CharacterSpawn.m_sCharacterSpawn.SpawnVictim(CharacterType.FIRST_VICTIM, GridMap.m_sGridMap.GetCenterCell(GridMap.m_sGridMap.m_oCharacterStartPosition)).GetComponent<Victim>();

		EffectOn oClubHit = UnityEngine.Object.FindObjectOfType<EquipementManager>().GetWeaponEffectType(ObjectOnMapType.WOOD_NORMAL);
		Assert.IsType<EffectOn_Stunned>(oClubHit);
		oClubHit.EffectOnCharacter(null, oVictim);
		Assert.Equal(1f, oVictim.m_oCharacterVital.m_fStunnedTimeLeft);

		oVictim.m_oCharacterVital.m_fStunnedTimeLeft = 3f;
		oClubHit.EffectOnCharacter(null, oVictim);
		Assert.Equal(3f, oVictim.m_oCharacterVital.m_fStunnedTimeLeft);
		Assert.Empty(EngineHost.Errors);
	}

	// A hit on a team monster in its default colours flashes its sprites red through copies of
	// their material (GameSpriteColor.ColorAnimHit); once the 0.3 s flash is over the shared one is
	// back.
	[Fact]
	public void AHitFlashesTheMonstersSpritesAndTheirSharedMaterialComesBack()
	{
		NewGame();
		Monster oMonster = Monster.m_sMonsterActiveList.First();
		Renderer oBody = oMonster.m_oCharacterDisplay.m_oBody.GetComponent<Renderer>();
		Material oShared = oBody.sharedMaterial;

		oMonster.m_oCharacterDisplay.SetAnimOnHit(oMonster.transform.position);
		m_oChain.RunFrames(2);
		Assert.NotSame(oShared, oBody.sharedMaterial);
		Assert.True(oBody.sharedMaterial.GetColor("_HitColor").r > 0.5f);

		m_oChain.RunFrames(30);
		Assert.Same(oShared, oBody.sharedMaterial);
		Assert.Empty(EngineHost.Errors);
	}

	// Invincibility cast on a cursed character makes it invincible beside the curse; when it ends,
	// the curse's hit factor is back.
	[Fact]
	public void InvincibilityOnACursedCharacterZeroesItsHitsUntilItEnds()
	{
		NewGame();
		Victim oVictim = CharacterSpawn.m_sCharacterSpawn.SpawnVictim(CharacterType.FIRST_VICTIM, GridMap.m_sGridMap.GetCenterCell(GridMap.m_sGridMap.m_oCharacterStartPosition)).GetComponent<Victim>();
		CharacterModifierCurse oCurse = new CharacterModifierCurse(100f);
		oCurse.m_fAddedHitTakenModifier = 1f;
		oCurse.AddToCharacter(oVictim);
		float fCursed = oVictim.m_oCharacterCarac.m_fHitTakenFactor.GetFloatValue();

		EffectOn_Invincible oInvincible = new EffectOn_Invincible();
		oInvincible.m_fDuration = 5f;
		oInvincible.EffectOnCharacter(oVictim.gameObject, oVictim);
		Assert.Equal(0f, oVictim.m_oCharacterCarac.m_fHitTakenFactor.GetFloatValue());
		Assert.Equal(100f, oCurse.m_fDuration);

		oVictim.m_oCharacterTempModifierList.OfType<CharacterModifierHitTakenFactor>().Single(o => o.m_bInvinsible).Update(6f);
		Assert.Equal(fCursed, oVictim.m_oCharacterCarac.m_fHitTakenFactor.GetFloatValue());
		Assert.Empty(EngineHost.Errors);
	}
}
