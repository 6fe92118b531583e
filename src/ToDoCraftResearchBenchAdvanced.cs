/*
 * Machine crafting task manager, kept in a static field of the base type while alive.
 */
using UnityEngine;

public class ToDoCraftResearchBenchAdvanced : ToDoCraftWithMachine
{
	public static ToDoCraftWithMachine m_sToDoCraftResearchBenchAdvanced = null;

	public ToDoCraftResearchBenchAdvanced()
	{
	}

	private void Awake()
	{
		m_sToDoCraftResearchBenchAdvanced = this;
	}

	private void OnDestroy()
	{
		m_sToDoCraftResearchBenchAdvanced = null;
	}
}
