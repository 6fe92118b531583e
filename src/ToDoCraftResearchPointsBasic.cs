/*
 * Machine crafting task manager, kept in a static field from Awake until OnDestroy.
 */
using UnityEngine;

public class ToDoCraftResearchPointsBasic : ToDoCraftWithMachine
{
	public static ToDoCraftWithMachine m_sToDoCraftResearchPointsBasic = null;

	public ToDoCraftResearchPointsBasic()
	{
	}

	private void Awake()
	{
		m_sToDoCraftResearchPointsBasic = this;
	}

	private void OnDestroy()
	{
		m_sToDoCraftResearchPointsBasic = null;
	}
}
