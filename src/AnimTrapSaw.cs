/*
 * Saw trap that slides its blade out with the push tween and spins the saw while the value is
 * above zero. It plays a saw effect each time it is triggered and reloads in a fifth of the time
 * it is given.
 */
using UnityEngine;

public class AnimTrapSaw : AnimTrap
{
    public Vector3 m_fBladePosEnd;

    private Vector3 m_fBladePosDefault;

    public GameObject m_oBlade;
    public GameObject m_oSawRotating;

    private Vector3 vAnglePerSecond = new Vector3(0f, 0f, 1000f);

    public void Awake()
    {
        m_fBladePosDefault = m_oBlade.transform.localPosition;
    }

    public override void AnimTrapStart()
    {
        base.AnimTrapStart();
        FXSystem.m_sFXSystem.StartFX(FXSystem.FX_TYPE.SSSSSAWWW, m_oSawRotating);
    }

    public override float GetAnimReloadDuration(float fReload)
    {
        // For example, a 5 s reload plays back in 1 s.
        return fReload * 0.2f;
    }

    public override void UpdateAnim(float fValue)
    {
        m_oBlade.transform.localPosition = Vector3.Lerp(m_fBladePosDefault, m_fBladePosEnd, fValue);

        // The spin rate follows the value: 1000 degrees per second about z at 1, slowing to none
        // as the reload brings the value back to 0.
        m_oSawRotating.transform.Rotate(fValue * vAnglePerSecond * Time.deltaTime);
    }
}
