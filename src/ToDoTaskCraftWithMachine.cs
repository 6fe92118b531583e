/*
 * Machine crafting task bound to one crafter, saved by unique ID; GetData records the reference
 * and AfterLoad resolves it.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

public class ToDoTaskCraftWithMachine : ToDoTask
{
	public ObjectOnMapCrafter m_oCrafter;

	public ToDoTaskCraftWithMachine()
	{
	}

	public override bool CanBeDone(Character oCharacter)
	{
		return base.CanBeDone(oCharacter) && (m_oCrafter.CraftAlreadyStarted() || m_oCrafter.GetPossibleCraftQueue() != null) && m_oCrafter.m_bIsFunctionActive;
	}

	public override void AddData(JObject oData)
	{
		base.AddData(oData);
		oData["ObjectOnMapCrafter"] = m_oCrafter.m_sUniqueID;
	}

	public override void GetData(JObject oData)
	{
		base.GetData(oData);
		ObjectOnMap.m_sObjectOnMapResolve.ReadRefTokenTemp(this, oData, "ObjectOnMapCrafter");
	}

	public override void AfterLoad()
	{
		base.AfterLoad();
		ObjectOnMap anObj = null;
		ObjectOnMap.m_sObjectOnMapResolve.ResolveOnObject(this, "ObjectOnMapCrafter", ref anObj);
		m_oCrafter = anObj as ObjectOnMapCrafter;
	}
}
