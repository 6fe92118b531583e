using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Watches the characters around the object: a character is in proximity while its cell is within
/// m_iProximityRange cells (city-block distance) of the object's cell, and the enter callback
/// fires once each time one comes close.
/// </summary>
public class ObjectOnMapFuncProximity : ObjectOnMapFunc
{
	public int							m_iProximityRange	= 1;

	[HideInInspector]
	public Character.CallbackCharacter	m_oOnEnterCallback;

	private HashSet<Character>			m_oCharacterInProximity	= new HashSet<Character>();
	private List<Character>				m_oCharacterLeft		= new List<Character>();

	public override void OnDisable()
	{
		base.OnDisable();
		m_oCharacterInProximity.Clear();
	}

	public bool IsInProximity(Character oCharacter)
	{
		return oCharacter != null && oCharacter.isActiveAndEnabled && oCharacter.m_oCharacterMove != null &&
			   oCharacter.m_oCharacterMove.m_oGridPos.CityBlockDistance(GetObjectOnMapAttach().m_oGridPosition) <= m_iProximityRange;
	}

	private void Update()
	{
		// Only a placed object has a cell to be near to.
		if (GetObjectOnMapAttach() == null || !GetObjectOnMapAttach().IsOnMap())
		{
			return;
		}

		m_oCharacterLeft.Clear();
		foreach (Character oCharacter in m_oCharacterInProximity)
		{
			if (!IsInProximity(oCharacter))
			{
				m_oCharacterLeft.Add(oCharacter);
			}
		}
		foreach (Character oCharacter in m_oCharacterLeft)
		{
			m_oCharacterInProximity.Remove(oCharacter);
		}

		// Iterates a copy: a callback may add or remove characters.
		List<Character> oCharacterList = new List<Character>(Character.m_oCharacterList);
		foreach (Character oCharacter in oCharacterList)
		{
			if (!m_oCharacterInProximity.Contains(oCharacter) && IsInProximity(oCharacter))
			{
				m_oCharacterInProximity.Add(oCharacter);
				if (m_oOnEnterCallback != null)
				{
					m_oOnEnterCallback(oCharacter);
				}
			}
		}
	}
}
