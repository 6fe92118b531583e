/*
 * A debug menu button that spawns one character type when clicked, choosing where it appears and
 * what mission it starts from the integer range the type falls in. SetCharaterType stores the type
 * and shows that type's head sprite on the button. OnClick calls the base click first, then
 * branches. Values 1000–1014 spawn a monster, 0–18 a victim, 2000–2015 a hunter and 3000–3003
 * forest creatures. Any other value spawns nothing.
 */
using UnityEngine;
/// <summary>
/// Debug menu
/// </summary>
public class ButtonSpawnCharacter : ButtonMapMenu
{
	/// <summary>
	/// Its integer value, not its name, decides which OnClick branch runs.
	/// </summary>
	public CharacterType m_eCharacterType;
	/// <summary>
	/// Only the forest-creature branch reads this count; the other branches spawn exactly one
	/// character.
	/// </summary>
	public int			 m_iNbCharacter = 1;


	/// <summary>
	/// Borrows a temporary character of the type only to read its head sprite id.
	/// </summary>
	public void SetCharaterType(CharacterType eCharacterType)
	{
		m_eCharacterType = eCharacterType;
		Character oDisplayCharacter = CharacterSpawn.m_sCharacterSpawn.GetTempCharacter(eCharacterType);
		m_oSprite.SetSprite(oDisplayCharacter.m_oCharacterDisplay.m_oHead.spriteId);
		// Hides the borrowed character again so it does not stay visible on the map.
		oDisplayCharacter.gameObject.SetActive(false);
	}
	
	public override void OnClick()
	{
		base.OnClick();
		if((int)m_eCharacterType >= 1000  && (int)m_eCharacterType < 1015)
		{
			if(ObjectOnMapDoor.m_oFrontDoor != null)
			{
				// Spawn the monster at front door
				CharacterSpawn.m_sCharacterSpawn.SpawnMonster(m_eCharacterType, ObjectOnMapDoor.m_oFrontDoor.GetCenterWorldPos(), true);
			}else
			{
				// Spawn Monster as center of camera
				CharacterSpawn.m_sCharacterSpawn.SpawnMonster(m_eCharacterType, new Vector3(MapBuilderInteraction.m_sMapEditorInteraction.m_oPlayerCamera.transform.position.x, MapBuilderInteraction.m_sMapEditorInteraction.m_oPlayerCamera.transform.position.y, 0), true);
			}
		}else if((int)m_eCharacterType >= 0 && (int)m_eCharacterType < 19)
		{
			// Spawn On random road
			// Taking random road position
			int iRandomRoad = Random.Range(0, GridMap.m_sGridMap.m_oRoadEnterPosition.Count);
			// Random.Range with ints excludes the upper bound, so the index above stays within the
			// road list.
			Vector2 vec2RandonDirection = ToolExt.GetApproxim2DRandomDirection();
			// Offsets the road entry by one cell along the random direction; for example,
			// direction (1,0) adds m_fCellWidth to x and leaves y unchanged.
			Vector3 vec3SpawnPosition = GridMap.m_sGridMap.m_oRoadEnterPosition[iRandomRoad] + new Vector3(vec2RandonDirection.x * GridMap.m_sGridMap.m_fCellWidth, vec2RandonDirection.y * GridMap.m_sGridMap.m_fCellHeight, 0);

			GameObject oResult = CharacterSpawn.m_sCharacterSpawn.SpawnVictim(m_eCharacterType, vec3SpawnPosition);
		
			// Go in door if possible
			if(ObjectOnMapDoor.m_oFrontDoor != null)
			{
				// With a front door the victim explores the mansion; otherwise it walks the road.
				oResult.GetComponent<VictimAI>().m_oTaskPool.StartMission(typeof(TaskMissionExploreMansion), new ActionInfo());
			}else
			{
				oResult.GetComponent<VictimAI>().m_oTaskPool.StartMission(typeof(TaskMissionWalkingRoad), new ActionInfo());
			}
		}else if((int)m_eCharacterType >= 2000 && (int)m_eCharacterType < 2016)
		{

			// Spawn Hunter at center of camera
			GameObject oResult = CharacterSpawn.m_sCharacterSpawn.SpawnHunter(m_eCharacterType, new Vector3(MapBuilderInteraction.m_sMapEditorInteraction.m_oPlayerCamera.transform.position.x, MapBuilderInteraction.m_sMapEditorInteraction.m_oPlayerCamera.transform.position.y, 0));
			// The attack mission receives the fixed values 5 in m_fData1 and 1 in m_iData2.
			ActionInfo oInfoAttack = new ActionInfo();
			oInfoAttack.m_fData1 = 5;
			oInfoAttack.m_iData2 = 1;
			oResult.GetComponent<HunterAI>().m_oTaskPool.StartMission(typeof(TaskMissionAttackingMansionDurationOrKill), oInfoAttack);
		}else if((int)m_eCharacterType >= 3000 && (int)m_eCharacterType < 3004)
		{
			// Every creature spawns at the same camera position; a count of zero or less spawns
			// none.
			for(int i = 0; i < m_iNbCharacter; ++i)
			{
				// Spawn Forest monster
				CharacterSpawn.m_sCharacterSpawn.SpawnForestCreature(m_eCharacterType, new Vector3(MapBuilderInteraction.m_sMapEditorInteraction.m_oPlayerCamera.transform.position.x, MapBuilderInteraction.m_sMapEditorInteraction.m_oPlayerCamera.transform.position.y, 0), false);
			}
		}
	}
}
