/*
 * Machine crafting task manager, kept in a static field while the component lives.
 */
using UnityEngine;

public class ToDoCraftSpam : ToDoCraftWithMachine
{
	public static ToDoCraftWithMachine m_sToDoCraftSpam = null;

	public ToDoCraftSpam()
	{
	}

	private void Awake()
	{
		m_sToDoCraftSpam = this;
	}

	private void OnDestroy()
	{
		m_sToDoCraftSpam = null;
	}
}
