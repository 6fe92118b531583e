/*
 * Machine crafting task manager, kept in a static field of the base type while alive.
 */
using UnityEngine;

public class ToDoCraftResearchPointsAdvanced : ToDoCraftWithMachine
{
	public static ToDoCraftWithMachine m_sToDoCraftResearchPointsAdvanced = null;

	public ToDoCraftResearchPointsAdvanced()
	{
	}

	private void Awake()
	{
		m_sToDoCraftResearchPointsAdvanced = this;
	}

	private void OnDestroy()
	{
		m_sToDoCraftResearchPointsAdvanced = null;
	}
}
