/*
 * Newspaper distribution task manager, reachable through a static field from Awake to OnDestroy.
 */
using UnityEngine;

public class ToDoDistributeNewspaper : ToDoTaskManager
{
	public static ToDoDistributeNewspaper m_sToDoDistributeNewspaper = null;

	public ToDoDistributeNewspaper()
	{
	}

	private void Awake()
	{
		m_sToDoDistributeNewspaper = this;
	}

	private void OnDestroy()
	{
		m_sToDoDistributeNewspaper = null;
	}
}
