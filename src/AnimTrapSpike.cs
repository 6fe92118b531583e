/*
 * Spike trap that resets on enable to its hidden state, clipped and lowered by m_fDecalY from the
 * position saved in Awake. UpdateAnim unclips it and raises it with the value, reaching the saved
 * position at 1.
 */
using UnityEngine;

public class AnimTrapSpike : AnimTrap
{
    public tk2dClippedSprite m_oSpike;

    private Vector3 m_vPosStart;
    public float m_fDecalY = -9f;

    private void Awake()
    {
        m_vPosStart = transform.localPosition;
    }

    private void OnEnable()
    {
        m_oSpike.ClipRect = new Rect(0f, 1f, 1f, 1f);
        transform.localPosition = new Vector3(m_vPosStart.x, m_vPosStart.y + m_fDecalY, m_vPosStart.z);
    }

    public override void UpdateAnim(float fValue)
    {
        m_oSpike.ClipRect = new Rect(0f, 1f - fValue, 1f, 1f);
        // At 0.5 with the default -9, the spike sits 4.5 units below its start.
        transform.localPosition = new Vector3(m_vPosStart.x, m_vPosStart.y + (1f - fValue) * m_fDecalY, m_vPosStart.z);
    }
}
