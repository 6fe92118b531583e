/*
 * Extinguishing task bound to one fire object, saved by unique ID; GetData records the reference
 * and AfterLoad resolves it.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

public class ToDoTaskExtinguishFire : ToDoTask
{
	public ObjectOnMapFire m_oFire;

	public ToDoTaskExtinguishFire()
	{
	}

	public override bool CanBeDone(Character oCharacter)
	{
		// A fire that is surrounded by fire can't be done, whichever character asks.
		return base.CanBeDone(oCharacter) && !m_oFire.m_bIsSurroundedByfire;
	}

	public override void AddData(JObject oData)
	{
		base.AddData(oData);
		oData["ObjectOnMapFire"] = m_oFire.m_sUniqueID;
	}

	public override void GetData(JObject oData)
	{
		base.GetData(oData);
		ObjectOnMap.m_sObjectOnMapResolve.ReadRefTokenTemp(this, oData, "ObjectOnMapFire");
	}

	public override void AfterLoad()
	{
		base.AfterLoad();
		ObjectOnMap anObj = null;
		ObjectOnMap.m_sObjectOnMapResolve.ResolveOnObject(this, "ObjectOnMapFire", ref anObj);
		m_oFire = anObj as ObjectOnMapFire;
	}
}
