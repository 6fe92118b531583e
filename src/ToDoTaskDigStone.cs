/*
 * Digging task at one rock grid position, written and read back as a JSON value.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

public class ToDoTaskDigStone : ToDoTask
{
	public IntVector2 m_oRockPos;

	public ToDoTaskDigStone()
	{
	}

	public override bool CanBeDone(Character oCharacter)
	{
		// Also requires the rock to be reachable for picking from the character's current
		// position, so the answer can differ from one character to the next.
		return base.CanBeDone(oCharacter) && RockManager.m_sRockManager.IsAccessiblePositionToPickStone(m_oRockPos, oCharacter.transform.position);
	}

	public override void AddData(JObject oData)
	{
		base.AddData(oData);
		oData["RockPos"] = JToken.FromObject(m_oRockPos);
	}

	public override void GetData(JObject oData)
	{
		base.GetData(oData);
		oData.GetDataVerif("RockPos", ref m_oRockPos);
	}
}
