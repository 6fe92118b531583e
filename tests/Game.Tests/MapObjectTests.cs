using UnityEngine;
using Xunit;

public class MapObjectTests : ChainTests
{
	public MapObjectTests() : base("mapobjects") { }

	// A stack of iQuantity units of eType, counted in the inventory as the pool would make it:
	// enabled first, then given its type.
	static ObjectOnMapQuantityType NewStack(ObjectOnMapType eType, int iQuantity)
	{
		GameObject oObject = new GameObject(eType.ToString());
		ObjectOnMapQuantityType oStack = oObject.AddComponent<ObjectOnMapQuantityType>();
		oStack.SetObjectOnMapType(eType);
		oStack.m_iMaxQuantity = 20;
		oStack.m_iQuantity = iQuantity;
		oObject.AddComponent<ObjectOnMapFuncInsideInventory>();
		return oStack;
	}

	// Storage merges a stack into another up to the maximum (Issue 11): 15 + 10 with a maximum of
	// 20 leaves 20 and 5, a full stack takes no more, a stack of another type never merges, and a
	// stack emptied by a merge leaves the map; the inventory counts each unit once throughout.
	[Fact]
	public void StacksMergeUpToTheMaximumAndTheInventoryKeepsItsTotal()
	{
		EngineHost.Reset();
		Inventory oInventory = new GameObject("Inventory").AddComponent<Inventory>();
		ObjectOnMapQuantityType oStack = NewStack(ObjectOnMapType.GOLD, 15);
		ObjectOnMapQuantityType oOther = NewStack(ObjectOnMapType.GOLD, 10);
		ObjectOnMapQuantityType oLast = NewStack(ObjectOnMapType.GOLD, 2);
		ObjectOnMapQuantityType oStone = NewStack(ObjectOnMapType.STONE, 3);
		Assert.Equal(27, oInventory.GetNbObjectOnMapAvailableToUseInInventory(ObjectOnMapType.GOLD));

		Assert.False(oStack.CanAddObjectOnMapQuantity(oStone));
		Assert.True(oStack.CanAddObjectOnMapQuantity(oOther));
		oStack.AddObjectOnMapQuantity(oOther);
		Assert.Equal(20, oStack.m_iQuantity);
		Assert.Equal(5, oOther.m_iQuantity);
		Assert.False(oStack.CanAddObjectOnMapQuantity(oLast));

		oOther.AddObjectOnMapQuantity(oLast);
		Assert.Equal(7, oOther.m_iQuantity);
		Assert.False(oLast.gameObject.activeSelf);
		Assert.Equal(27, oInventory.GetNbObjectOnMapAvailableToUseInInventory(ObjectOnMapType.GOLD));
		Assert.Equal(2, oInventory.GetListOfObjectOnMapTye(ObjectOnMapType.GOLD).Count);
		Assert.Empty(EngineHost.Errors);
	}

	// A worker refills from what it carries, one unit at a time and never past the store's size;
	// using the store up fires the empty callback once, and below 40% the below-percent setting
	// posts a refill task (Issue 11).
	[Fact]
	public void ARefillTakesFromTheCarriedListAndIsAskedForBelowItsThreshold()
	{
		EngineHost.Reset();
		new GameObject("Inventory").AddComponent<Inventory>();
		ToDoRefill oToDoRefill = new GameObject("ToDoRefill").AddComponent<ToDoRefill>();
		GameObject oTurret = new GameObject("Turret");
		oTurret.AddComponent<ObjectOnMapGrid>();
		ObjectOnMapFuncRefill oRefill = oTurret.AddComponent<ObjectOnMapFuncRefill>();
		oRefill.m_iQuantityFull = 5;
		oRefill.m_oTypeReload = ObjectOnMapType.STONE;
		int iNbEmpty = 0;
		oRefill.m_oOnEmptyCallBack += () => iNbEmpty++;
		MapManager.m_bIsMapLoaded = true;
		try
		{
			Assert.Equal(5, oRefill.GetRefillNeeds().GetNbOnjectOnMap(ObjectOnMapType.STONE));
			CraftList oCarried = new CraftList(ObjectOnMapType.STONE, 7);
			while (!oRefill.IsFull())
			{
				oRefill.RefillResource(ref oCarried, 1);
			}
			oRefill.RefillResource(ref oCarried, 1);
			Assert.Equal(5, oRefill.m_iQuantityContain);
			Assert.Equal(2, oCarried.GetNbOnjectOnMap(ObjectOnMapType.STONE));

			oRefill.SetActiveRefill(ObjectOnMapFuncRefill.RefillActive.BELOW_PERCENT);
			oRefill.ConsumeResource();
			oRefill.ConsumeResource();
			oRefill.ConsumeResource();
			Assert.Equal(-1, oToDoRefill.GetTaskIDForRefill(oRefill));
			oRefill.ConsumeResource();
			Assert.NotEqual(-1, oToDoRefill.GetTaskIDForRefill(oRefill));

			oRefill.ConsumeResource();
			oRefill.ConsumeResource();
			Assert.True(oRefill.IsEmpty());
			Assert.Equal(1, iNbEmpty);
			Assert.Empty(EngineHost.Errors);
		}
		finally
		{
			MapManager.m_bIsMapLoaded = false;
		}
	}

	// A wood club's hit, as weaponBase configures it, stuns the victim it lands on for the row's
	// duration, keeping a longer stun that is already running (Issue 12).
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
}
