/*
 * Sub-task priority kept in TaskManager under a task type, named by m_sTaskTypeName, and a task
 * group. The inspector picks the type from the GetTypes list, and the myType property converts
 * between the name and the Type. Both reads and writes resolve the name with Type.GetType and go
 * through TaskManager.m_sTaskManager.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using AdvancedInspector;
using UnityEngine;

[AdvancedInspector]
public class ObjectOnMapFuncSubTaskPriorityOnTaskType : ObjectOnMapFuncSubTaskPriority
{
	[Inspect]
	public TaskManager.TaskGroupType m_eTaskGroupType;

	[SerializeField]
	[Inspect]
	public string m_sTaskTypeName;
	
	[TypeReferences.ClassImplements(typeof(Task))]
    public TypeReferences.ClassTypeReference sTaskType;

	[Inspect]
	[Restrict("GetTypes")]
	public Type myType
	{
		get
		{
			// Type.GetType returns null when the name does not resolve. The setter stores only the
			// short Name, so a type is found only when that name alone resolves.
			return Type.GetType(m_sTaskTypeName);
		}
		set
		{
			m_sTaskTypeName = value.Name;
		}
	}

	private IList GetTypes()
	{
		List<Type> list = new List<Type>();
		Assembly[] assemblies = AppDomain.CurrentDomain.GetAssemblies();
		foreach (Assembly assembly in assemblies)
		{
			Type[] types = assembly.GetTypes();
			foreach (Type type in types)
			{
				// Offers every concrete subclass of TaskWatch from all loaded assemblies, leaving
				// out TaskWatch itself.
				if (type != typeof(TaskWatch) && !type.IsAbstract && typeof(TaskWatch).IsAssignableFrom(type))
				{
					list.Add(type);
				}
			}
		}
		return list;
	}

	public override void OnEnable()
	{
		base.OnEnable();
		// Only logs when the stored name does not resolve; the component stays enabled.
		if (Type.GetType(m_sTaskTypeName) == null)
		{
			Debug.LogError(m_sTaskTypeName + "unkown Task type");
		}
	}

	public override void UpdateSubTaskPriority()
	{
		m_oSubTaskPriority = TaskManager.m_sTaskManager.GetSubTaskPriority(Type.GetType(m_sTaskTypeName), m_eTaskGroupType);
	}

	public override void SetSubPriority(TaskManager.SubTaskPriority oSubTaskPriority)
	{
		m_oSubTaskPriority = oSubTaskPriority;
		// Sets the local copy first, then pushes the same value to TaskManager for this type and
		// group.
		TaskManager.m_sTaskManager.SetSubTaskPriority(Type.GetType(m_sTaskTypeName), m_eTaskGroupType, oSubTaskPriority);
	}

	public override string GetText()
	{
		// Fills both placeholders, one with the object's title and one with the group's name.
		return ScriptLocalization.PRIORITY_SET_SUB.Replace("[OBJECT_JOB_NAME]", GetObjectOnMapAttach().GetTitle()).Replace("[JOB_GROUP_NAME]", TaskManager.m_sTaskManager.GetTakGroupName(m_eTaskGroupType));
	}
}
