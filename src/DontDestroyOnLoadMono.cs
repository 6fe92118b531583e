using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps the first instance of an object across scene loads. Scenes that hold their own copy of a
/// kept object (so that each can be played alone) load it again; the copy finds the first one alive
/// and destroys itself.
/// </summary>
public class DontDestroyOnLoadMono : MonoBehaviour
{
	/// <summary>
	/// First live instance of each component type asked about.
	/// </summary>
	private static Dictionary<System.Type, Component> m_oFirstInstanceList = new Dictionary<System.Type, Component>();

	/// <summary>
	/// Roots made DontDestroyOnLoad here.
	/// </summary>
	private static List<GameObject> m_oKeptRootList = new List<GameObject>();

	// ---------------------------------------------------------------------------------------------
	/// <summary>
	/// True for the first live instance of the component's type, whose root is then kept across
	/// loads; asking again for it stays true. A later instance destroys its GameObject and gets
	/// false. A type met for the first time on a copy of a kept root (same name, other object) is
	/// treated as a later instance too.
	/// </summary>
	public static bool IsFirstInstance(Component oComponent)
	{
		System.Type oType = oComponent.GetType();
		Component oFirstInstance;

		if (m_oFirstInstanceList.TryGetValue(oType, out oFirstInstance) && oFirstInstance != null)
		{
			if (oFirstInstance == oComponent)
			{
				return true;
			}

			Destroy(oComponent.gameObject);
			return false;
		}

		GameObject oRoot = oComponent.transform.root.gameObject;

		m_oKeptRootList.RemoveAll(oKeptRoot => oKeptRoot == null);
		foreach (GameObject oKeptRoot in m_oKeptRootList)
		{
			if (oKeptRoot != oRoot && oKeptRoot.name == oRoot.name)
			{
				Destroy(oComponent.gameObject);
				return false;
			}
		}

		m_oFirstInstanceList[oType] = oComponent;
		if (!m_oKeptRootList.Contains(oRoot))
		{
			m_oKeptRootList.Add(oRoot);
			DontDestroyOnLoad(oRoot);
		}

		return true;
	}
}
