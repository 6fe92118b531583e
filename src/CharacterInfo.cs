/*
 * Base info panel that remembers the character it shows; subclasses override SetCharacter and call
 * this first.
 */
using UnityEngine;

public class CharacterInfo : MonoBehaviour {
	
	protected Character m_oCharacter;

	public virtual void SetCharacter(Character oCharacter)
	{
		m_oCharacter = oCharacter;
	}
}
