using UnityEngine;

public class ObjectOnMapFuncSubTaskPriorityRefill : ObjectOnMapFuncSubTaskPriority
{
	private ObjectOnMapFuncRefill m_oRefill;

	private ObjectOnMapFuncReload m_oReload;

	public override void OnEnable()
	{
		base.OnEnable();
		m_oRefill = GetComponent<ObjectOnMapFuncRefill>();
		// base.OnEnable has already run UpdateSubTaskPriority before these are set, so on first
		// enable that call changes nothing. AfterAllObjectOnMapLoad runs it again.
		m_oReload = GetComponent<ObjectOnMapFuncReload>();
	}

	public override void UpdateSubTaskPriority()
	{
		if (m_oRefill != null)
		{
			// -1 means there is no task for this refill, and the priority is left as it is.
			if (ToDoRefill.m_sToDoRefill.GetTaskIDForRefill(m_oRefill) != -1)
			{
				m_oSubTaskPriority = ToDoRefill.m_sToDoRefill.GetTaskPriorityForRefill(m_oRefill.GetObjectOnMapAttach().GetObjectOnMapType());
			}
		}
		else if (m_oReload != null && ToDoRefill.m_sToDoRefill.GetTaskIDForRefill(m_oReload) != -1)
		{
			// Reload is checked only when there is no refill component.
			m_oSubTaskPriority = ToDoRefill.m_sToDoRefill.GetTaskPriorityForRefill(m_oReload.GetObjectOnMapAttach().GetObjectOnMapType());
		}
	}

	public override void SetSubPriority(TaskManager.SubTaskPriority oSubTaskPriority)
	{
		// The local value is updated even when there is no task to receive it.
		m_oSubTaskPriority = oSubTaskPriority;
		if (m_oRefill != null)
		{
			if (ToDoRefill.m_sToDoRefill.GetTaskIDForRefill(m_oRefill) != -1)
			{
				ToDoRefill.m_sToDoRefill.SetSubPriority(m_oSubTaskPriority, m_oRefill.GetObjectOnMapAttach().GetObjectOnMapType());
			}
		}
		else if (m_oReload != null && ToDoRefill.m_sToDoRefill.GetTaskIDForRefill(m_oReload) != -1)
		{
			ToDoRefill.m_sToDoRefill.SetSubPriority(m_oSubTaskPriority, m_oReload.GetObjectOnMapAttach().GetObjectOnMapType());
		}
	}

	public override string GetText()
	{
		return ScriptLocalization.PRIORITY_SET_SUB_REFILL.Replace("[OBJECT_JOB_NAME]", GetObjectOnMapAttach().GetTitle());
	}
}
