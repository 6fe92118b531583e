/*
 * Advanced machine crafting task manager, kept in a static field from Awake to OnDestroy.
 */
using UnityEngine;

public class ToDoCraftBenchAdvanced : ToDoCraftWithMachine
{
	public static ToDoCraftBenchAdvanced m_sToDoCraftBenchAdvanced = null;

	public ToDoCraftBenchAdvanced()
	{
	}

	private void Awake()
	{
		m_sToDoCraftBenchAdvanced = this;
	}

	private void OnDestroy()
	{
		m_sToDoCraftBenchAdvanced = null;
	}
}
