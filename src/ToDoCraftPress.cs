/*
 * Machine crafting task manager, kept in a static field while the component lives.
 */
using UnityEngine;

public class ToDoCraftPress : ToDoCraftWithMachine
{
	public static ToDoCraftWithMachine m_sToDoCraftPress = null;

	public ToDoCraftPress()
	{
	}

	private void Awake()
	{
		m_sToDoCraftPress = this;
	}

	private void OnDestroy()
	{
		m_sToDoCraftPress = null;
	}
}
