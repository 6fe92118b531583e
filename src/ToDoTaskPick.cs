/*
 * Pick-up task bound to one object, saved by unique ID; GetData records the reference token and
 * AfterLoad resolves it to the object.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

public class ToDoTaskPick : ToDoTask
{
	public ObjectOnMapGetPicked m_oObjectOnMapGetPicked;

	public ToDoTaskPick()
	{
	}

	public override void AddData(JObject oData)
	{
		base.AddData(oData);
		oData["ObjectOnMapGetPicked"] = m_oObjectOnMapGetPicked.m_sUniqueID;
	}

	public override void GetData(JObject oData)
	{
		base.GetData(oData);
		ObjectOnMap.m_sObjectOnMapResolve.ReadRefTokenTemp(this, oData, "ObjectOnMapGetPicked");
	}

	public override void AfterLoad()
	{
		base.AfterLoad();
		ObjectOnMap anObj = null;
		ObjectOnMap.m_sObjectOnMapResolve.ResolveOnObject(this, "ObjectOnMapGetPicked", ref anObj);
		// Null if the resolved object is not pickable.
		m_oObjectOnMapGetPicked = anObj as ObjectOnMapGetPicked;
	}
}
