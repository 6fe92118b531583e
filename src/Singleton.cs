using UnityEngine;

/// <summary>
/// Base of the scene managers reached through a static instance. The instance is set in Awake, so
/// the last one awake wins, and cleared in OnDestroy only by the instance it points to, so a
/// manager destroyed after its replacement woke does not clear the new one. Subclasses override
/// Awake and OnDestroy and call the base.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
	public static T m_sInstance = null;

	// ---------------------------------------------------------------------------------------------
	public virtual void Awake()
	{
		m_sInstance = this as T;
	}

	// ---------------------------------------------------------------------------------------------
	public virtual void OnDestroy()
	{
		if (m_sInstance == this)
		{
			m_sInstance = null;
		}
	}
}
