using UnityEngine;
using Newtonsoft.Json.Linq;

/// <summary>
/// A built machine on which a worker researches: once built it posts one research task, and its
/// progression is shown on the research gauge.
/// </summary>
public class ObjectOnMapResearch : ObjectOnMapFurniture
{
	/// <summary>
	/// From 0 to 1; kept across interruptions and saved with the machine.
	/// </summary>
	[HideInInspector]
	public float	m_fResearchingProgression	= 0f;

	public override void OnEnable()
	{
		base.OnEnable();

		m_fResearchingProgression = 0f;
	}

	public override void OnDisable()
	{
		base.OnDisable();

		if (ToDoResearch.m_sToDoResearch != null && MapManager.m_bIsMapLoaded)
		{
			ToDoResearch.m_sToDoResearch.RemoveResearch(this);
		}
	}

	public override void OnBuildFinished()
	{
		base.OnBuildFinished();

		AddResearchTask();
	}

	/// <summary>
	/// One task per machine; none during map loading, where the saved task comes back instead.
	/// </summary>
	private void AddResearchTask()
	{
		if (ToDoResearch.m_sToDoResearch != null && MapManager.m_bIsMapLoaded && isActiveAndEnabled && ToDoResearch.m_sToDoResearch.GetTaskIDResearch(this) == -1)
		{
			ToDoTaskResearch oToDoTaskResearch = new ToDoTaskResearch();
			oToDoTaskResearch.m_oObjectOnMapResearch = this;
			ToDoResearch.m_sToDoResearch.AddTask(oToDoTaskResearch);
		}
	}

	/// <summary>
	/// The worker left: the machine keeps its progression and offers its task again if it was
	/// withdrawn.
	/// </summary>
	public void EndResearch()
	{
		AddResearchTask();
	}

	public override void AddData(JObject oData)
	{
		base.AddData(oData);
		oData["m_fResearchingProgression"] = m_fResearchingProgression;
	}

	public override void GetData(JObject oData)
	{
		base.GetData(oData);
		oData.GetDataVerif<float>("m_fResearchingProgression", ref m_fResearchingProgression);
	}
}
