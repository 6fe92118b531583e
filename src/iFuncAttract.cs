/*
 * Contract for objects that attract a Character, with a full-occupancy check, calls to set, begin,
 * end and stop attraction, and a Vector3 distract position.
 */
using UnityEngine;

public interface iFuncAttract
{
	bool IsFullOccupiedByCharacter();
	void SetCharacter(Character oCharacter);
	void BeginAttract(Character oCharacter);
	void EndAttract(Character oCharacter);
	Vector3 GetCharacterDistractPosition(Character oCharacter);
	void StopAttract(Character oCharacter);
}
