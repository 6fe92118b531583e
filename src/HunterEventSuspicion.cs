/*
 * Pairs a suspicion level with the game events listed for it.
 */
using System;

[Serializable]
public class HunterEventSuspicion
{
	public float m_fSuspicionLevel;

	public GameEvent[] m_oGameEvents;
}
