using UnityEngine;

/// <summary>
/// Publishes the boot scene's shared objects (the studio logo shown by LogoIntroState) through a
/// static array indexed by GameObjectIndex. Set in Awake, cleared when the scene unloads.
/// </summary>
public class GlobalGameObject : MonoBehaviour
{
	/// <summary>
	/// In GameObjectIndex order.
	/// </summary>
	public GameObject[] m_oObjectList;

	public static GameObject[] m_oObjects;

	// ---------------------------------------------------------------------------------------------
	private void Awake()
	{
		GlobalGameObject.m_oObjects = this.m_oObjectList;
	}

	// ---------------------------------------------------------------------------------------------
	private void OnDestroy()
	{
		if (GlobalGameObject.m_oObjects == this.m_oObjectList)
		{
			GlobalGameObject.m_oObjects = null;
		}
	}
}
