using Steamworks;
using UnityEngine;

/// <summary>
/// Starts the Steam client for the whole run. The boot scene holds one; a second one (a scene
/// loaded again) destroys itself. Initialized stays false when Steam could not start, and the
/// game then skips achievements and the Steam name.
/// </summary>
public class SteamManager : MonoBehaviour
{
	private static SteamManager m_sInstance;

	private bool m_bInitialized = false;

	public static bool Initialized
	{
		get
		{
			return m_sInstance != null && m_sInstance.m_bInitialized;
		}
	}

	// ----------------------------------------
	// LIFE
	// ----------------------------------------
	private void Awake()
	{
		if (m_sInstance != null && m_sInstance != this)
		{
			Destroy(gameObject);
			return;
		}
		m_sInstance = this;

		// Kept across scene changes, so the client is started and shut down once.
		if (transform.parent == null)
		{
			DontDestroyOnLoad(gameObject);
		}

		m_bInitialized = SteamAPI.Init();
		if (!m_bInitialized)
		{
			Debug.LogWarning("[Steamworks] SteamAPI.Init() failed: Steam is not running; achievements are skipped.");
		}
	}

	private void Update()
	{
		if (m_bInitialized)
		{
			SteamAPI.RunCallbacks();
		}
	}

	private void OnApplicationQuit()
	{
		Shutdown();
	}

	private void OnDestroy()
	{
		if (m_sInstance != this)
		{
			return;
		}
		Shutdown();
		m_sInstance = null;
	}

	private void Shutdown()
	{
		if (m_bInitialized)
		{
			m_bInitialized = false;
			SteamAPI.Shutdown();
		}
	}
}
