/*
 * Invocation crafting task for one invocation object, saved by unique ID; GetData records the
 * reference and AfterLoad resolves it to the object.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

public class ToDoTaskCraftInvocation : ToDoTask
{
	public ObjectOnMapInvocation m_oObjectOnMapInvocation;

	public ToDoTaskCraftInvocation()
	{
	}

	public override bool CanBeDone(Character oCharacter)
	{
		// Short-circuit order matters: the current invocation is checked for null before its
		// m_oNeeds is read. After that the task needs either affordable needs or progress already
		// above 0, just as started builds do.
		return base.CanBeDone(oCharacter) && m_oObjectOnMapInvocation.GetCurrentInvocation() != null && m_oObjectOnMapInvocation.m_bIsFunctionActive && (Inventory.m_sInventory.CanAfford(m_oObjectOnMapInvocation.GetCurrentInvocation().m_oNeeds) || m_oObjectOnMapInvocation.m_fInvocationProgression > 0f);
	}

	public override void AddData(JObject oData)
	{
		base.AddData(oData);
		oData["ObjectOnMapInvocation"] = m_oObjectOnMapInvocation.m_sUniqueID;
	}

	public override void GetData(JObject oData)
	{
		base.GetData(oData);
		ObjectOnMap.m_sObjectOnMapResolve.ReadRefTokenTemp(this, oData, "ObjectOnMapInvocation");
	}

	public override void AfterLoad()
	{
		base.AfterLoad();
		ObjectOnMap anObj = null;
		ObjectOnMap.m_sObjectOnMapResolve.ResolveOnObject(this, "ObjectOnMapInvocation", ref anObj);
		m_oObjectOnMapInvocation = anObj as ObjectOnMapInvocation;
	}
}
