/*
 * Machine crafting task manager, kept in a static field from Awake until OnDestroy.
 */
using UnityEngine;

public class ToDoCraftResearchBenchBasic : ToDoCraftWithMachine
{
	public static ToDoCraftWithMachine m_sToDoCraftResearchBenchBasic = null;

	public ToDoCraftResearchBenchBasic()
	{
	}

	private void Awake()
	{
		m_sToDoCraftResearchBenchBasic = this;
	}

	private void OnDestroy()
	{
		m_sToDoCraftResearchBenchBasic = null;
	}
}
