using UnityEngine;

/// <summary>
/// Shows level-up markers for one character until an XP point is assigned or the marker is tapped.
/// </summary>
public class LevelUp : MonoBehaviour 
{
	public GameObject[] m_oGameObjectActiveOnLevelUp;
	public Object2DInputEvent m_oInput;

	Character m_oCharacter;

	/// <summary> /// Called by Unity when enable.  /// </summary>
	private void OnEnable()
	{
		m_oInput.CallbackTap += OnTap;
		
		// Reset first, then resubscribe to a character kept from before the disable, since
		// OnDisable removed its callbacks.
		DisplayLevelUp(false);
		if(m_oCharacter != null)
		{
			SetCharacter(m_oCharacter);
		}
	}

	/// <summary> /// Called by Unity when disable.  /// </summary>
	private void OnDisable()
	{
		if(m_oCharacter != null)
		{
			m_oCharacter.m_oCharacterVital.m_oCallBacks.m_oCallFightLevelChange -= OnLevelUp;
			m_oCharacter.m_oCharacterVital.m_oCallBacks.m_oCallPointAssigned -= OnAssignXPPointDone;
		}

		m_oInput.CallbackTap -= OnTap;
	}

	public void SetCharacter(Character oCharacter)
	{
		// Unhook the previous character so its events no longer toggle this marker.
		if(m_oCharacter != null)
		{
			m_oCharacter.m_oCharacterVital.m_oCallBacks.m_oCallFightLevelChange -= OnLevelUp;
			m_oCharacter.m_oCharacterVital.m_oCallBacks.m_oCallPointAssigned -= OnAssignXPPointDone;
		}
		
		m_oCharacter = oCharacter;
		m_oCharacter.m_oCharacterVital.m_oCallBacks.m_oCallFightLevelChange += OnLevelUp;
		m_oCharacter.m_oCharacterVital.m_oCallBacks.m_oCallPointAssigned += OnAssignXPPointDone;

		// Reflects a level-up that happened before this marker was bound.
		if(m_oCharacter.m_oCharacterVital.m_bNeedToAssignFightXPPoint)
		{
			DisplayLevelUp(true);
		}
		else
		{
			DisplayLevelUp(false);
		}
	}

	/// <summary> /// Called by a Character when Level up. /// </summary>
	private void OnLevelUp()
	{
		DisplayLevelUp(true);
	}

	/// <summary> /// Called by a Character when a XP point is assigned. /// </summary>
	private void OnAssignXPPointDone()
	{
		DisplayLevelUp(false);
	}

	private void OnTap(Object2DInputEvent oInput)
	{
		// A tap only hides the markers; the character's pending XP flag is left unchanged.
		DisplayLevelUp(false);
	}

	private void DisplayLevelUp(bool bDisplay)
	{
		foreach(GameObject oGameObject in m_oGameObjectActiveOnLevelUp)
		{
			oGameObject.SetActive(bDisplay);
		}
	}
}
