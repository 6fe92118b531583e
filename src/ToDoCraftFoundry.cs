/*
 * Machine crafting task manager, kept in a static field while the component lives.
 */
using UnityEngine;

public class ToDoCraftFoundry : ToDoCraftWithMachine
{
	public static ToDoCraftWithMachine m_sToDoCraftFoundry = null;

	public ToDoCraftFoundry()
	{
	}

	private void Awake()
	{
		m_sToDoCraftFoundry = this;
	}

	private void OnDestroy()
	{
		m_sToDoCraftFoundry = null;
	}
}
