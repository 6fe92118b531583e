/*
 * Task aimed at one tree and saved by the tree's unique ID. Loading takes two steps: GetData
 * records the reference token, then AfterLoad resolves it to the map object.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

public class ToDoTaskChopWood : ToDoTask
{
	public ObjectOnMapTree m_oTree;

	public ToDoTaskChopWood()
	{
	}

	public override void AddData(JObject oData)
	{
		base.AddData(oData);
		oData["ObjectOnMapTree"] = m_oTree.m_sUniqueID;
	}

	public override void GetData(JObject oData)
	{
		base.GetData(oData);
		ObjectOnMap.m_sObjectOnMapResolve.ReadRefTokenTemp(this, oData, "ObjectOnMapTree");
	}

	public override void AfterLoad()
	{
		base.AfterLoad();
		ObjectOnMap anObj = null;
		ObjectOnMap.m_sObjectOnMapResolve.ResolveOnObject(this, "ObjectOnMapTree", ref anObj);
		// Null if the resolved object is not a tree.
		m_oTree = anObj as ObjectOnMapTree;
	}
}
