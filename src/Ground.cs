/*
 * Plain non-component class holding a single ground type value.
 */
using UnityEngine;

public class Ground
{
	public GroundType m_eGroundType;
}
