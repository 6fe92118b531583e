/*
 * On activation, subscribes to the end event of the first cinematic in CinematicClick's list; the
 * handler then unsubscribes itself.
 */
using System.Collections;
using UnityEngine;

public class EndScreenState : GameState
{
    public override void OnState_Activate()
    {
        CinematicClick.m_oCinemtaicList[0].m_oOnCinematicClickEnd += new CinematicClick.OnCinematicClickEnd(OnCinematicEnd);
    }

    void OnCinematicEnd()
    {
        // Removing an equal delegate detaches the one added on activation, so the handler runs
        // once per activation.
        CinematicClick.m_oCinemtaicList[0].m_oOnCinematicClickEnd -= new CinematicClick.OnCinematicClickEnd(OnCinematicEnd);
    }

    IEnumerator ReplayCredit()
    {

        yield return null;

    }

    public override void OnState_Deactivate()
    {

    }

    public override void OnState_Update()
    {
    }
}
