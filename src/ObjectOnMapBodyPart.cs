/*
 * Food object for a cut body part, whose type selects from BodyDataBase how long it lasts before
 * going bad and what it drops when cut. Enabling it on a loaded map queues a corpse-processing
 * task, and disabling it withdraws that task. A coroutine keeps the part from settling in a wall
 * cell after it is moved, and save data restores its type, sprite and cutting progress.
 */
using System.Collections;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using UnityEngine;

public class ObjectOnMapBodyPart : ObjectOnMapFood
{
	public float m_fCuttingPercentage;

	public int m_iRotenBodySpriteIndex;

	public int m_iRotenHeadSpriteIndex;

	public bool m_bIsMonster;

	public Vector3 m_oLastPosition;

	private CraftList m_oCrafDropOnCut = new CraftList();

	private BodyPartType m_eBodyType = BodyPartType.HEAD_BASIC;

	private IntVector2 m_oCurrentGridpos;

	public override void OnEnable()
	{
		base.OnEnable();
		// Each enable starts at full cutting percentage; GetData overwrites this value for loaded
		// parts.
		m_fCuttingPercentage = 1f;
		// The task is queued only once the map is loaded.
		if (ToDoProcessCorps.m_sToDoProcessCorps != null && MapManager.m_bIsMapLoaded)
		{
			ToDoTaskProcessingCorps toDoTaskProcessingCorps = new ToDoTaskProcessingCorps();
			toDoTaskProcessingCorps.m_oBodyPartToProcess = this;
			ToDoProcessCorps.m_sToDoProcessCorps.AddTask(toDoTaskProcessingCorps);
		}
	}

	public override void OnDisable()
	{
		base.OnDisable();
		if (ToDoProcessCorps.m_sToDoProcessCorps != null)
		{
			ToDoProcessCorps.m_sToDoProcessCorps.RemoveProcessBodyPart(this);
		}
	}

	public void SetBodyType(BodyPartType eBodyType)
	{
		// Cleared first so that a repeated call replaces the loot instead of adding to it.
		m_oCrafDropOnCut.Clear();
		m_eBodyType = eBodyType;
		SetGoBadSpeed(BodyDataBase.Instance.Rows[eBodyType]._DurationBeforeGoBad);
		List<int[]> oLootRows = BodyDataBase.Instance.Rows[eBodyType]._Loot;
		foreach (int[] oLootRow in oLootRows)
		{
			// Each loot row gives the object type at index 1 and the value for Add's second
			// argument at index 0.
			m_oCrafDropOnCut.Add((ObjectOnMapType)oLootRow[1], oLootRow[0]);
		}
		if (eBodyType == BodyPartType.BODY_ROTEN)
		{
			GetComponent<ObjectOnMapFuncMovingSprite>().m_oSprite.SetSprite(m_iRotenBodySpriteIndex);
		}
		if (eBodyType == BodyPartType.HEAD_ROTEN)
		{
			GetComponent<ObjectOnMapFuncMovingSprite>().m_oSprite.SetSprite(m_iRotenHeadSpriteIndex);
		}
	}

	public CraftList GetCraftAfterCut()
	{
		if (m_eBodyType == BodyPartType.BODY_DOG || m_eBodyType == BodyPartType.HEAD_DOG)
		{
			// Counts toward the achievement on every call for a dog head or dog body.
			Singleton<AchievementManager>.m_sInstance.ProgressAchievement(AchievementManager.AchievementId.ACHIEVEMENT_HOT_DOG);
		}
		return m_oCrafDropOnCut;
	}

	public override void OnQuantity(ObjectOnMapType eType, int iOldValue, int iNewValue)
	{
		base.OnQuantity(eType, iOldValue, iNewValue);
	}

	public IEnumerator DontGoThrowWall(Vector3 vStartPos, float fCheckDuration)
	{
		m_oLastPosition = vStartPos;
		float fTimeLeftToCheck = fCheckDuration;
		// Runs for at least fCheckDuration, and keeps going for as long as the part has moved
		// since the previous frame.
		while (m_oLastPosition != base.transform.position || fTimeLeftToCheck > 0f)
		{
			m_oCurrentGridpos = GridMap.m_sGridMap.GetGridPositionFromWorldPos(base.transform.position);
			// If the part enters a wall cell, it snaps back to the last position seen outside one.
			if (GridMap.m_sGridMap.GetObjectOnMapGrid<ObjectOnMapWall>(m_oCurrentGridpos) != null)
			{
				base.transform.position = m_oLastPosition;
			}
			m_oLastPosition = base.transform.position;
			yield return null;
			fTimeLeftToCheck -= Time.deltaTime;
		}
	}

	public override void AddData(JObject oData)
	{
		base.AddData(oData);
		oData["BodyType"] = JToken.FromObject(m_eBodyType);
		oData["BodySpriteId"] = GetComponent<ObjectOnMapFuncMovingSprite>().m_oSprite.spriteId;
		oData["CuttingPercentage"] = m_fCuttingPercentage;
	}

	public override void GetData(JObject oData)
	{
		base.GetData(oData);
		oData.GetDataVerif("BodyType", ref m_eBodyType);
		// SetBodyType runs before the saved sprite is applied, so the saved sprite id overrides
		// any rotten sprite it sets.
		SetBodyType(m_eBodyType);
		if (oData.TryGetValue("BodySpriteId", out var value))
		{
			GetComponent<ObjectOnMapFuncMovingSprite>().m_oSprite.SetSprite(value.ToObject<int>());
		}
		oData.GetDataVerif("CuttingPercentage", ref m_fCuttingPercentage);
	}
}
