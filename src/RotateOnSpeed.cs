/*
 * Spins the object about Z by how far it moved since the last frame. Moving 0.2 to the left with
 * factor 5 rotates it by 1 degree.
 */
using UnityEngine;

public class RotateOnSpeed : MonoBehaviour
{
	public float m_fRotationFactor = 5;
    private Vector3 m_vOldPosition;

    private void Update()
    {
		float fDeplacement = (m_vOldPosition.x - transform.position.x + m_vOldPosition.y - transform.position.y);
		transform.Rotate(Vector3.forward, fDeplacement * m_fRotationFactor);
		m_vOldPosition = transform.position;
    }
}
