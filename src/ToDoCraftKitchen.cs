/*
 * Machine crafting task manager, kept in a static field while the component lives.
 */
using UnityEngine;

public class ToDoCraftKitchen : ToDoCraftWithMachine
{
	public static ToDoCraftWithMachine m_sToDoCraftKitchen = null;

	public ToDoCraftKitchen()
	{
	}

	private void Awake()
	{
		m_sToDoCraftKitchen = this;
	}

	private void OnDestroy()
	{
		m_sToDoCraftKitchen = null;
	}
}
