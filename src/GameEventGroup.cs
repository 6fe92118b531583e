/*
 * Serializable base holding a happen probability; its Happen does nothing.
 */
using System;

[Serializable]
public class GameEventGroup
{
	public float m_fProbaEventHappen;

	public virtual void Happen()
	{
	}
}
