/*
 * Task at one blood grid position; the position is written and read back directly as a JSON value.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

public class ToDoTaskCleanBlood : ToDoTask
{
	public IntVector2 m_oGridPos;

	public ToDoTaskCleanBlood()
	{
	}

	public override void AddData(JObject oData)
	{
		base.AddData(oData);
		oData["GridPos"] = JToken.FromObject(m_oGridPos);
	}

	public override void GetData(JObject oData)
	{
		base.GetData(oData);
		oData.GetDataVerif("GridPos", ref m_oGridPos);
	}
}
