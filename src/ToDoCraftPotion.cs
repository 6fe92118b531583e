/*
 * Machine crafting task manager, kept in a static field from Awake to OnDestroy.
 */
using UnityEngine;

public class ToDoCraftPotion : ToDoCraftWithMachine
{
	public static ToDoCraftWithMachine m_sToDoCraftPotion = null;

	public ToDoCraftPotion()
	{
	}

	private void Awake()
	{
		m_sToDoCraftPotion = this;
	}

	private void OnDestroy()
	{
		m_sToDoCraftPotion = null;
	}
}
