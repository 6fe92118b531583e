/*
 * Spawns one or more characters on a single grid cell when an event action runs, equips each with
 * its configured weapon and wearable, and pans the camera to them. The cell lines up with the
 * front door when one exists. Otherwise it is the road entry or the average position of the active
 * monsters, as chosen in the constructor. The base text step runs only after every character has
 * been spawned.
 */
using UnityEngine;


public class EvenActionSpawnFrontDoor : EventActionText
{
	public enum PositionSpawnIfNoDoor
	{
		ROAD_BORDER,
		MIDDLE_MONSTER
	}
	public class CharacterSpawnConfig
	{
		public CharacterType m_oCharacterType;
		public ObjectOnMapType m_oWeapon = ObjectOnMapType.NO_OBJECT;
		public ObjectOnMapType m_oWearable = ObjectOnMapType.NO_OBJECT;
		public AttackerAI.Behave m_oAttackerBehave;
		public CharacterSpawnConfig(CharacterType oCharacterType, ObjectOnMapType oWeapon, ObjectOnMapType oWearable, AttackerAI.Behave oAttackerBehave)
		{
			m_oCharacterType = oCharacterType;
			m_oWeapon = oWeapon;
			m_oWearable = oWearable;
			m_oAttackerBehave = oAttackerBehave;
		}
		/// <summary>
		/// Weapon and wearable stay NO_OBJECT, and the behaviour is left at the enum's default
		/// value.
		/// </summary>
		public CharacterSpawnConfig(CharacterType oCharacterType)
		{
			m_oCharacterType = oCharacterType;
			m_oWeapon = ObjectOnMapType.NO_OBJECT;
			m_oWearable = ObjectOnMapType.NO_OBJECT;
		}
	}

	private EvenActionSpawnFrontDoor.CharacterSpawnConfig[] m_oCharacterSpawn;

	private bool m_bControlled;

	private PositionSpawnIfNoDoor m_ePositionSpawnIfNoDoor;

	public EvenActionSpawnFrontDoor(string sText, EvenActionSpawnFrontDoor.CharacterSpawnConfig[] oCharacterSpawn, bool bControlled, PositionSpawnIfNoDoor ePositionSpawnIfNoDoor) : base(sText)
	{
		m_oCharacterSpawn = oCharacterSpawn;
		m_bControlled = bControlled;
		m_ePositionSpawnIfNoDoor = ePositionSpawnIfNoDoor;
	}

	public override void DoAction(EventMessageBox oEventMessageBox)
	{
		// Computed once, so every configured character spawns on the same cell.
		Vector3 centerCell = GridMap.m_sGridMap.GetCenterCell(this.GetCharacterSpawnPos());

		foreach (EvenActionSpawnFrontDoor.CharacterSpawnConfig oCharacterSpawn in m_oCharacterSpawn)
		{
			GameObject oSpawned = CharacterSpawn.m_sCharacterSpawn.SpawnCharacter(oCharacterSpawn.m_oCharacterType, centerCell, m_bControlled);

			// Characters without an AttackerAI skip SetBehave and the camera pan below.
			AttackerAI oAttackerAI = oSpawned.GetComponent<AttackerAI>();
			if (oAttackerAI != null)
				oAttackerAI.SetBehave(oCharacterSpawn.m_oAttackerBehave);

			Singleton<EquipementManager>.m_sInstance.GiveEquipement(oSpawned.GetComponent<Character>(), oCharacterSpawn.m_oWeapon);
			Singleton<EquipementManager>.m_sInstance.GiveEquipement(oSpawned.GetComponent<Character>(), oCharacterSpawn.m_oWearable);

			// The camera is panned for each character that has an AttackerAI, so it ends on the
			// last such character.
			Camera oCameraPlayer = MapBuilderInteraction.m_sMapEditorInteraction.m_oPlayerCamera;
			if (oAttackerAI != null)
				oCameraPlayer.GetComponent<CameraPanning>().QuickPanOnPos(GridMap.m_sGridMap.GetCenterCell(oAttackerAI.m_oCharacterMove.m_oGridPos));
		}
		base.DoAction(oEventMessageBox);
	}
	private IntVector2 GetCharacterSpawnPos()
	{
		// With a front door, x comes from the door and y comes from the first road object in the
		// type list.
		if(ObjectOnMapDoor.m_oFrontDoor != null)
		{
			IntVector2 entryPoint = (ObjectOnMap.m_oObjectOnMapListByType[ObjectOnMapType.ROAD][0] as ObjectOnMapRoad).m_oGridPosition;
			if (entryPoint.y > ObjectOnMapDoor.m_oFrontDoor.m_oGridPosition.y)//front door is not faced to entry point
				return new IntVector2(ObjectOnMapDoor.m_oFrontDoor.m_oGridPosition.x, entryPoint.y);
			return new IntVector2(ObjectOnMapDoor.m_oFrontDoor.m_oGridPosition.x, entryPoint.y);
		}
		else
		{
			// MIDDLE_MONSTER falls back to the road entry when no monster is active.
			if (m_ePositionSpawnIfNoDoor == PositionSpawnIfNoDoor.ROAD_BORDER || Monster.m_sMonsterActiveList.Count == 0)
				return GridMap.m_sGridMap.GetGridPositionFromWorldPos(GridMap.m_sGridMap.m_oRoadEnterPosition[0]);
			else
			{
				//MIDDLE OF MONSTERS
				Vector3 oPosMid = Vector3.zero;
				// World positions are averaged before being turned into a cell. Monsters at x 0
				// and x 4 give a midpoint at x 2.
				foreach (Monster oMonster in Monster.m_sMonsterActiveList)
				{
					oPosMid += oMonster.transform.position;
				}
				// The road border is used above when there are no active monsters, so the count
				// here is never zero.
				return GridMap.m_sGridMap.GetGridPositionFromWorldPos(oPosMid / (float)Monster.m_sMonsterActiveList.Count);
			}
		}
	}
}
