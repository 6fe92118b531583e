/*
 * Holds one arriving character; its transform sets that character's group position.
 */
using UnityEngine;

public class GameEventGroupCharacterPos : MonoBehaviour
{
	public CharacterArriving m_oArriving;
}
