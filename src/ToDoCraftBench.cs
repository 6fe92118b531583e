/*
 * Machine crafting task manager, kept in a static field while the component lives.
 */
using UnityEngine;

public class ToDoCraftBench : ToDoCraftWithMachine
{
	public static ToDoCraftWithMachine m_sToDoCraftBench = null;

	public ToDoCraftBench()
	{
	}

	private void Awake()
	{
		m_sToDoCraftBench = this;
	}

	private void OnDestroy()
	{
		m_sToDoCraftBench = null;
	}
}
