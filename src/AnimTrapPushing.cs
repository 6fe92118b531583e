/*
 * Trap that extends a spring and a hand. Awake stores their rest scale and position, and
 * UpdateAnim blends from those toward the inspector end values by the tween value, so 0 is at rest
 * and 1 is fully extended.
 */
using UnityEngine;

public class AnimTrapPushing : AnimTrap
{
    public Vector3 m_fSpringScaleEnd;
    public Vector3 m_fHandPosEnd;

    private Vector3 m_fSpringScaleDefault;
    private Vector3 m_fHandPosDefault;

    public GameObject m_oSpring;
    public GameObject m_oHand;

    public void Awake()
    {
        m_fSpringScaleDefault = m_oSpring.transform.localScale;
        m_fHandPosDefault = m_oHand.transform.localPosition;
    }
    
    public override void UpdateAnim(float fValue)
    {
	    m_oSpring.transform.localScale = Vector3.Lerp(m_fSpringScaleDefault, m_fSpringScaleEnd, fValue);
	    m_oHand.transform.localPosition = Vector3.Lerp(m_fHandPosDefault, m_fHandPosEnd, fValue);
    }
}
