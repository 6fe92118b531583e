/*
 * Construction task for one build object, saved by unique ID; GetData records the reference and
 * AfterLoad resolves it.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

public class ToDoTaskCraftBuild : ToDoTask
{
	public ObjectOnMapBuild m_oObjectOnMapBuild;

	public ToDoTaskCraftBuild()
	{
	}

	public override bool CanBeDone(Character oCharacter)
	{
		// The task can be done if the inventory can pay the craft price, or if building has begun
		// (m_fPercentageBuild above 0), so a started build stays doable even when the price can't
		// be paid.
		return base.CanBeDone(oCharacter) && (Inventory.m_sInventory.CanAfford(m_oObjectOnMapBuild.GetCraftPrice()) || m_oObjectOnMapBuild.m_fPercentageBuild > 0f);
	}

	public override void AddData(JObject oData)
	{
		base.AddData(oData);
		oData["ObjectOnMapBuild"] = m_oObjectOnMapBuild.m_sUniqueID;
	}

	public override void GetData(JObject oData)
	{
		base.GetData(oData);
		ObjectOnMap.m_sObjectOnMapResolve.ReadRefTokenTemp(this, oData, "ObjectOnMapBuild");
	}

	public override void AfterLoad()
	{
		base.AfterLoad();
		ObjectOnMap anObj = null;
		ObjectOnMap.m_sObjectOnMapResolve.ResolveOnObject(this, "ObjectOnMapBuild", ref anObj);
		m_oObjectOnMapBuild = anObj as ObjectOnMapBuild;
	}
}
