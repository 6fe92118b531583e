/*
 * Doctor task bound to one healing pad, saved by unique ID; GetData records the reference and
 * AfterLoad resolves it to the pad.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

public class ToDoTaskDoctor : ToDoTask
{
	public ObjectOnMapHealing m_oHealingPad;

	public ToDoTaskDoctor()
	{
	}

	public override bool CanBeDone(Character oCharacter)
	{
		// A pad whose function is inactive makes the task undoable for every character.
		return base.CanBeDone(oCharacter) && m_oHealingPad.m_bIsFunctionActive;
	}

	public override void AddData(JObject oData)
	{
		base.AddData(oData);
		oData["ObjectOnMapHealing"] = m_oHealingPad.m_sUniqueID;
	}

	public override void GetData(JObject oData)
	{
		base.GetData(oData);
		ObjectOnMap.m_sObjectOnMapResolve.ReadRefTokenTemp(this, oData, "ObjectOnMapHealing");
	}

	public override void AfterLoad()
	{
		base.AfterLoad();
		ObjectOnMap anObj = null;
		ObjectOnMap.m_sObjectOnMapResolve.ResolveOnObject(this, "ObjectOnMapHealing", ref anObj);
		m_oHealingPad = anObj as ObjectOnMapHealing;
	}
}
