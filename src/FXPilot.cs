using UnityEngine;

/// <summary>
/// An effect placed on an object (for example a crafter's smoke) that its owner starts and stops:
/// the effect follows this object at m_vOffset.
/// </summary>
public class FXPilot : MonoBehaviour
{
	public int m_iFXIndex = -1;
	public Vector3 m_vOffset = Vector3.zero;

	private GameObject m_oFX;

	/// <summary>
	/// Starting again while the effect still runs here keeps the running one.
	/// </summary>
	public void StartFX()
	{
		if (m_oFX == null || !m_oFX.activeSelf || m_oFX.transform.parent != transform)
		{
			m_oFX = FXSystem.m_sFXSystem.StartFX(m_iFXIndex, gameObject, m_vOffset);
		}
	}

	public void StopFX()
	{
		// An effect that has already ended may have been reused elsewhere, so only one still under
		// this object is turned off.
		if (m_oFX != null && m_oFX.activeSelf && m_oFX.transform.parent == transform)
		{
			m_oFX.SetActive(false);
		}
		m_oFX = null;
	}
}
