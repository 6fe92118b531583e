/*
 * Machine crafting task manager whose live instance is kept in a static field.
 */
using UnityEngine;

public class ToDoCraftPressDesk : ToDoCraftWithMachine
{
	public static ToDoCraftPressDesk m_sToDoCraftPressDesk = null;

	public ToDoCraftPressDesk()
	{
	}

	private void Awake()
	{
		m_sToDoCraftPressDesk = this;
	}

	private void OnDestroy()
	{
		m_sToDoCraftPressDesk = null;
	}
}
