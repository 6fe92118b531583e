/*
 * Machine crafting task manager whose live instance is kept in a static field.
 */
using UnityEngine;

public class ToDoCraftSmokeHouse : ToDoCraftWithMachine
{
	public static ToDoCraftWithMachine m_sToDoCraftSmokeHouse = null;

	public ToDoCraftSmokeHouse()
	{
	}

	private void Awake()
	{
		m_sToDoCraftSmokeHouse = this;
	}

	private void OnDestroy()
	{
		m_sToDoCraftSmokeHouse = null;
	}
}
