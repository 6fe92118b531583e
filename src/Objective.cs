/*
 * Base objective: from each enable it polls IsDone every 0.2 seconds and fires m_oDoneCallback
 * once when IsDone first returns true. Subclasses override IsDone and combine their own test with
 * m_bIsDoneSaved, which ObjectivesManager saves and restores.
 */
using UnityEngine;
using System.Collections;

public class Objective : MonoBehaviour {

    public LocalizeEnum m_eObjectiveTitle;
    public LocalizeEnum m_eObjectiveMoreInfo;


    /// <summary>
    /// Fired at most once per polling run; it is not fired if nothing is assigned.
    /// </summary>
    public ToolExt.SimpleCallBack m_oDoneCallback;
    public bool m_bIsDoneSaved = false;

    public virtual void OnEnable()
    {
        // Every enable clears the saved flag and restarts polling; the first check runs at once,
        // inside StartCoroutine.
        m_bIsDoneSaved = false;
        StartCoroutine(CheckObjectivesDone());
    }

    IEnumerator CheckObjectivesDone()
    {
        while (!IsDone())
        {            
            yield return new WaitForSeconds(.2f);
        }

        if (m_oDoneCallback != null)
            m_oDoneCallback();
    }

    public virtual bool IsDone()
    {
        return m_bIsDoneSaved;
    }
}
