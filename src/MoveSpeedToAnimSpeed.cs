/*
 * Drives a tk2d animation's frame rate from how far the object has moved, sampling its position on
 * a fixed interval in a coroutine.
 */
using UnityEngine;
using System.Collections;

public class MoveSpeedToAnimSpeed : MonoBehaviour
{
    public float fFactorAnimSpeed = 0.8f;
    public float fRefreshDeltaTimer = 0.1f;

    public tk2dSpriteAnimator m_oAnimator;

    private Vector3 m_vOldPosition;

    void OnEnable()
    {
        // Resets the reference position on each enable so the first sample does not count movement
        // made while disabled.
        m_vOldPosition = transform.position;
        StartCoroutine(UpdateSpeedAnim());
    }

    IEnumerator UpdateSpeedAnim()
    {
        while(true)
        {
            // Uses the squared distance moved since the last sample. For example, moving 0.5 units
            // in one interval gives 0.25, so the rate is 0.8 × 0.25 + 0.01 = 0.21 fps. The 0.01
            // keeps the rate above zero while standing still.
            float fSpeed = (transform.position - m_vOldPosition).sqrMagnitude;
            m_oAnimator.ClipFps = fFactorAnimSpeed * fSpeed + 0.01f;
            
            m_vOldPosition = transform.position;

            yield return new WaitForSeconds(fRefreshDeltaTimer);
        }
        
    }
}
