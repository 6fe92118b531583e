/*
 * Base for components that hold a sub-task priority for their object. Subclasses fill
 * m_oSubTaskPriority in UpdateSubTaskPriority, which runs on enable and again after all map
 * objects have loaded.
 */
using UnityEngine;

public abstract class ObjectOnMapFuncSubTaskPriority : ObjectOnMapFunc
{
	[HideInInspector]
	public TaskManager.SubTaskPriority m_oSubTaskPriority;

	public override void OnEnable()
	{
		base.OnEnable();
		UpdateSubTaskPriority();
	}

	public override void AfterAllObjectOnMapLoad()
	{
		base.AfterAllObjectOnMapLoad();
		UpdateSubTaskPriority();
	}

	public abstract void UpdateSubTaskPriority();

	public abstract void SetSubPriority(TaskManager.SubTaskPriority oSubTaskPriority);

	public abstract string GetText();
}
