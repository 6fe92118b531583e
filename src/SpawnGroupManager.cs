/*
 * Spawns groups of characters. Spawn stores a group and starts a coroutine that waits out the
 * group delay, picks a start position and a shared room, then starts one arrival coroutine per
 * character. Each arrival waits its own in-game-hour delay, then spawns, equips the character and
 * gives its AI a mission. A shared counter object tells the group coroutine when every member has
 * arrived; the end callback then gets the spawned list. Groups stay in the saved list until their
 * last member spawns, and AfterLoad restarts each restored one.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

public class SpawnGroupManager : Singleton<SpawnGroupManager>, ISaveLoad
{
	public delegate void GroupSpawn(int iGroupIndex);
	/// <summary>
	/// Called with the group index once the group delay has run out, before any member spawns.
	/// </summary>
	public GroupSpawn m_oGroupSpawnStartCallback;

	public delegate void GroupSpawnCharacterList(int iGroupIndex, List<Character> oCharacterSpawnList);
	/// <summary>
	/// Called once every member has spawned, with the characters in the order they spawned.
	/// </summary>
	public GroupSpawnCharacterList m_oGroupSpawnEndCallback;

	/// <summary>
	/// Groups still spawning; save and load carry this list, so unfinished groups resume after
	/// loading.
	/// </summary>
	private List<CharacterGroup> m_oCharacterGroupList = new List< CharacterGroup>();
	private RoomManager.Room m_oGroupRoom;

	public void Spawn(CharacterGroup oGroup)
	{
		m_oCharacterGroupList.Add(oGroup);
		StartCoroutine(GenerateGroupBehave(oGroup));
	}

	public IEnumerator GenerateGroupBehave(CharacterGroup oGroup)
	{
		// The delay is decremented on the group itself, so a group saved mid-wait resumes with
		// what remained.
		while(oGroup.m_fDelay > 0)
		{
			oGroup.m_fDelay -= Time.deltaTime;
			yield return null;
		}

		if(m_oGroupSpawnStartCallback != null)
		{
			m_oGroupSpawnStartCallback(oGroup.m_iGroupIndex);
		}

		// Give a group a same room so all characters go in the same room.
		m_oGroupRoom = PickRandomRoom();

		Vector3 vStartPosition = Vector3.zero;
		switch(oGroup.m_eAttackerStartPosition)
		{
			case StartPosition.ROAD:
				vStartPosition = GridMap.m_sGridMap.m_oRoadEnterPosition[Random.Range(0, GridMap.m_sGridMap.m_oRoadEnterPosition.Count)];
			break;
			case StartPosition.MAP_BORDER:
				vStartPosition = GetRandomMapBorderAccessible();
			break;
		}

		CharacterAIGroup.GroupAI oGroupAI = CharacterAIGroup.m_sInstance.CreateGoupAI();

		List<Character> oCharacterSpawnList = new List<Character>();

		// A reference type, so every arrival coroutine increments the same count.
		NbSpawnInGroup m_oNbSpawnInGroup = new NbSpawnInGroup();
		bool bFirstLeader = true;
		// Only the first entry becomes leader, whichever member actually spawns first.
		foreach(CharacterArriving oCharacterArriving in oGroup.m_oCharacterArriving)
		{
			StartCoroutine(StartCharacterArriving(bFirstLeader, oGroup, oCharacterArriving, oGroupAI, oCharacterSpawnList, m_oNbSpawnInGroup, vStartPosition));
			bFirstLeader = false;
		}

		// Polls each frame until every arrival has spawned; with an empty list both counts are 0
		// and this passes at once.
		while(oGroup.m_oCharacterArriving.Count != m_oNbSpawnInGroup.m_iNbSpawn)
		{
			yield return null;
		}

		if(m_oGroupSpawnEndCallback != null)
		{
			m_oGroupSpawnEndCallback(oGroup.m_iGroupIndex, oCharacterSpawnList);
		}

		// Show message ann
		foreach(CharacterArriving oCharacterArriving in oGroup.m_oCharacterArriving)
		{
			// Depends on the enum order: the types from HUNTER up to the hunters' end count
			// as attackers, and one alert is shown per group.
			if(oCharacterArriving.m_oCharacterType >= CharacterType.HUNTER && oCharacterArriving.m_oCharacterType < CharacterType.____LAST_HUNTER_TYPE)
			{
				AlertTextManager.m_sInstance.AddAlertText(ScriptLocalization.ALERT_TEXT_ATTACK, AlertTextManager.AlertTextType.ALERT);
				break;
			}
		}
	}

	public class NbSpawnInGroup
	{
		public int m_iNbSpawn;
	}

	public IEnumerator StartCharacterArriving(bool bLeader, CharacterGroup oGroup, CharacterArriving oCharacterArriving, CharacterAIGroup.GroupAI oGroupAI, List<Character> oCharacterSpawnList, NbSpawnInGroup oNbSpawnInGroup, Vector3 vStartPosition)
	{
		// Read before the first yield, while the field still holds the room of this group.
		RoomManager.Room oGroupRoom = m_oGroupRoom;
		oCharacterArriving.m_fHourDelayIternal = oCharacterArriving.m_fHourDelayStart;
		while(oCharacterArriving.m_fHourDelayIternal > 0)
		{
			// Converts frame time to in-game hours, so the wait follows the day-night clock.
			oCharacterArriving.m_fHourDelayIternal -= DayNight.IngameSecondToHour(Time.deltaTime);
			yield return null;
		}

		// Every member spawns at the same start position; formation offsets go to the group AI
		// below.
		GameObject oCharacterGameObject = CharacterSpawn.m_sCharacterSpawn.SpawnCharacter(oCharacterArriving.m_oCharacterType, vStartPosition, oCharacterArriving.m_bControlled);

		Character oCharacter = oCharacterGameObject.GetComponent<Character>();
		EquipementManager.m_sInstance.GiveEquipement(oCharacter, oCharacterArriving.m_oWeapon);
		EquipementManager.m_sInstance.GiveEquipement(oCharacter, oCharacterArriving.m_oWearable);

		CharacterAI oCharacterAI = oCharacterGameObject.GetComponent<CharacterAI>();
		oGroupAI.AddCharacterAI(oCharacterAI, oCharacterArriving.m_vPositionInGroup);
		if(bLeader)
		{
			oGroupAI.SetLeader(oCharacterAI);
		}

		AttackerAI oAttackerAI = oCharacterAI as AttackerAI;
		ActionInfo oActionInfo = new ActionInfo();
		// Only an AttackerAI gets a target room, a behaviour and the attack mission. Other AI
		// explore the mansion when a front door exists, otherwise they walk the road.
		if(oAttackerAI != null)
		{ 
			if(RoomManager.m_sRoomManager.m_oRoomList.Count > 0)
			{
				switch(oCharacterArriving.m_bAttackerStartRoom)
				{
					case StartRoom.FRONT_ROOM:
						RoomManager.Room oFrontDoorRoom = PickFrontRoom();
						if(oFrontDoorRoom == null)
						{ // No front door exists, take any room as the Room entry.
							oFrontDoorRoom = PickRandomRoom();
						}
						oActionInfo.m_oActionTarget.m_oObjectOnMap = oFrontDoorRoom.m_oRoomFloors[0];
						break;
					case StartRoom.RANDOM_GROUP_ROOM:
						// Uses the room copied at the start, so every member with this setting
						// heads to the same room.
						oActionInfo.m_oActionTarget.m_oObjectOnMap = oGroupRoom.m_oRoomFloors[0];
						break;
					case StartRoom.RANDOM_ROOM:
						oActionInfo.m_oActionTarget.m_oObjectOnMap = PickRandomRoom().m_oRoomFloors[0];
						break;
				}
			}
			oAttackerAI.SetBehave(oCharacterArriving.m_oAttackerBehave);

			oActionInfo.m_fData1 = 5f;
			oActionInfo.m_iData2 = 1;
			oCharacterGameObject.GetComponent<CharacterAI>().m_oTaskPool.StartMission(typeof(TaskMissionAttackingMansionDurationOrKill), oActionInfo);

			// Brings the AI's control state in line with m_bControlled, calling TakeControl or
			// ReleaseControl only when they differ.
			if(oCharacterArriving.m_bControlled)
			{
				if(!oAttackerAI.IsControlled())
				{
					oAttackerAI.TakeControl(false);
				}
			}
			else if(oAttackerAI.IsControlled())
			{
				oAttackerAI.ReleaseControl(false);
			}
		}
		else if(ObjectOnMapDoor.m_oFrontDoor != null)
		{ 
			oCharacterGameObject.GetComponent<CharacterAI>().m_oTaskPool.StartMission(typeof(TaskMissionExploreMansion), oActionInfo);
		}
		else
		{
			oCharacterGameObject.GetComponent<CharacterAI>().m_oTaskPool.StartMission(typeof(TaskMissionWalkingRoad), oActionInfo);
		}

		// The count rises before this character joins the list. The group coroutine checks the
		// count only on a later frame, so the list is complete by then.
		oNbSpawnInGroup.m_iNbSpawn++;
		if(oGroup.m_oCharacterArriving.Count == oNbSpawnInGroup.m_iNbSpawn)
		{
			m_oCharacterGroupList.Remove(oGroup);
		}

		oCharacterSpawnList.Add(oCharacter);

		// Relies on a Victim's AI being a VictimAI for the afraid attitude to be set.
		if(oCharacter is Victim)
		{
			Victim oVictim = oCharacter as Victim;
			oVictim.m_oVictimCarac.m_bVirgin = oCharacterArriving.m_bVictimVirgin;
			(oVictim.m_oCharaterAI as VictimAI).m_eAfraidAttitude = oCharacterArriving.m_eAfraidAttitude;
		}
	}

	/// <summary>
	/// Starts at a random index and walks the list circularly, returning the first closed room;
	/// with 4 rooms and index 2 it checks 2, 3, 0, 1. If none is closed it returns the room at the
	/// random index, and it returns null when there are no rooms.
	/// </summary>
	private RoomManager.Room PickRandomRoom()
	{
		if(RoomManager.m_sRoomManager.m_oRoomList.Count > 0)
		{ 
			int iIndex = Random.Range(0, RoomManager.m_sRoomManager.m_oRoomList.Count);
			for(int iRoom = 0; iRoom < RoomManager.m_sRoomManager.m_oRoomList.Count; iRoom++) 
			{
				int iOffsetIndex = (iIndex+iRoom) % RoomManager.m_sRoomManager.m_oRoomList.Count;
				if(RoomManager.m_sRoomManager.m_oRoomList[iOffsetIndex].m_bIsClosed)
				{
					return RoomManager.m_sRoomManager.m_oRoomList[iOffsetIndex];
				}
			}
			
			// No closed room.
			return RoomManager.m_sRoomManager.m_oRoomList[iIndex];
		}
		return null;
	}

	private RoomManager.Room PickFrontRoom()
	{
		if(ObjectOnMapDoor.m_oFrontDoor != null)
		{
			return ObjectOnMapDoor.m_oFrontDoor.m_oRoomList[0];
		}
		return null;
	}

	private Vector3 GetRandomMapBorderAccessible()
	{
		// A border cell is kept only if pathfinding reaches it from the first road entry.
		Vector3 vRoadPos = GridMap.m_sGridMap.m_oRoadEnterPosition[0];

		List<Vector3> oAccessiblePosition = new List<Vector3>();
		// Tests the left and right columns, then the top and bottom rows. Corner cells are tested
		// twice and can be added twice, which gives them more weight in the pick.
		for(int iGridY = 0; iGridY < GridMap.m_sGridMap.m_iNBHeightSubdiv; iGridY++)
		{
			AddPosIfAccessible(vRoadPos, 0, iGridY, ref oAccessiblePosition);
		}
		
		int iBorder = GridMap.m_sGridMap.m_iNbWidthSubdiv - 1;
		for(int iGridY = 0; iGridY < GridMap.m_sGridMap.m_iNBHeightSubdiv; iGridY++)
		{
			AddPosIfAccessible(vRoadPos, iBorder, iGridY, ref oAccessiblePosition);
		}
		
		for(int iGridX = 0; iGridX < GridMap.m_sGridMap.m_iNbWidthSubdiv; iGridX++)
		{
			AddPosIfAccessible(vRoadPos, iGridX, 0, ref oAccessiblePosition);
		}
		
		iBorder = GridMap.m_sGridMap.m_iNBHeightSubdiv - 1;
		for(int iGridX = 0; iGridX < GridMap.m_sGridMap.m_iNbWidthSubdiv; iGridX++)
		{
			AddPosIfAccessible(vRoadPos, iGridX, iBorder, ref oAccessiblePosition);
		}
		return oAccessiblePosition[Random.Range(0, oAccessiblePosition.Count)];
	}

	private IntVector2 oGridpPosTemp = new IntVector2();
	private Vector3 vStartPositionTemp = Vector3.zero;
	private void AddPosIfAccessible(Vector3 vRoadPos, int iGridX, int iGridY, ref List<Vector3> oAccessiblePosition)
	{
		oGridpPosTemp.x = iGridX;
		oGridpPosTemp.y = iGridY;
		vStartPositionTemp = GridMap.m_sGridMap.GetWorldPosUperLeftFromGridPosition(oGridpPosTemp);
		if(PathFindManager.m_sPathFind.IsAccessibleFrom(vRoadPos, vStartPositionTemp))
		{
			oAccessiblePosition.Add(vStartPositionTemp);		
		}
	}

	/////////////////////////////////////////////////
	// Save / Load
	/////////////////////////////////////////////////
	public virtual void AddData(JObject oData)
	{
		oData.AddListData(m_oCharacterGroupList, "CharacterGroupList");
		// The static counter is saved with the groups, so groups created after a load keep
		// numbering past the restored ones.
		oData["iGeneralGroupIndex"] = CharacterGroup.m_iGeneralGroupIndex;
	}

	public virtual void GetData(JObject oData)
	{
		m_oCharacterGroupList.Clear();
		oData.GetListData(ref m_oCharacterGroupList, "CharacterGroupList", false);
		oData.GetDataVerif("iGeneralGroupIndex", ref CharacterGroup.m_iGeneralGroupIndex);
	}

	public virtual void AfterLoad()
	{
		// Iterates backward because a restored group with no delay left can spawn every member
		// inside StartCoroutine. That removes it from this list and shifts later indices.
		for(int iGroup = m_oCharacterGroupList.Count-1; iGroup >= 0; iGroup--) 
		{
			if(m_oCharacterGroupList[iGroup] != null)
			{
				StartCoroutine(GenerateGroupBehave(m_oCharacterGroupList[iGroup]));
			}
		}
	}
}
