/*
 * Puts a phone costume on the character, waits five seconds, then either completes a call or is
 * jammed, and ends. WAIT_PHONE_CALL applies the costume and starts a countdown coroutine. When the
 * countdown expires while still waiting, a Victim with at least one phone jammer goes to JAMMING,
 * and any other character goes to CALLING. CALLING shows the suspicion change, updates the
 * victim's phone state and adds suspicion from the order's data. JAMMING shows a jammed message
 * and updates the phone state without adding suspicion. Both go straight to DONE, which stops the
 * task. An interrupt removes the costume and sets STOP.
 */
using UnityEngine;
using System.Collections;
using Newtonsoft.Json.Linq;

public class TaskOrderPhone : TaskOrder
{
    protected enum State
    {
        STOP,
        WAIT_PHONE_CALL,
        CALLING,
        JAMMING,
        DONE
    }

    private FollowPathMove m_oFollowPathMove;
    private const float F_WAITING_PHONE_CALL = 5f;
    private float m_fWaitingPhone;

    protected State m_eState;

    public TaskOrderPhone(Character oCharacter)
        : base(oCharacter)
    {
        m_oFollowPathMove = oCharacter.m_oCharacterMove;
    }

    public override void StartTask()
    {
        base.StartTask();
        m_fWaitingPhone = F_WAITING_PHONE_CALL;
        SetState(State.WAIT_PHONE_CALL);
    }

    protected void SetState(State eState)
    {
        m_eState = eState;
        switch (m_eState)
        {
            case State.WAIT_PHONE_CALL:
                CostumeManager.m_sCostumeManager.SetCostume(m_oCharacter, CostumeManager.CostumeType.PHONE, CostumePart.COSTUME_ALL);
                m_oCharacter.StartCoroutine(Waiting());
                break;
            case State.CALLING:
                // m_fData1 is rounded once for display and once for the suspicion added. The
                // format always shows a sign: 2.6 gives +3, -4.2 gives -4, and 0 gives +0.
                TextFeedBack.m_sTextFeedBack.DisplayText(MonoExt.GetSpriteRichText("PROP_Smartphone") + " " + Mathf.RoundToInt(m_oActionInfo.m_fData1).ToString("+0;-#") + MonoExt.GetSpriteRichText("GUI_Suspicion_Icon"), m_oCharacter.m_oCharacterDisplay.m_oHead.transform.position + new Vector3(0, 15f, 0));
                (m_oCharacter as Victim).m_oVictimVital.SetPhone((Victim.VictimVital.Phone)m_oActionInfo.m_iData2);
                SuspicionManager.m_sSuspicionManager.AddSuspicion(Mathf.RoundToInt(m_oActionInfo.m_fData1));
                SoundManager.m_sSoundManager.PlayGameSound(SoundName.MOBILE_PHONE, m_oCharacter.transform.position);
                SetState(State.DONE);
                break;
            case State.JAMMING:
                TextFeedBack.m_sTextFeedBack.DisplayText(MonoExt.GetSpriteRichText("PROP_Smartphone") + " " + ScriptLocalization.PHONE_JAMMED, m_oCharacter.m_oCharacterDisplay.m_oHead.transform.position + new Vector3(0, 15f, 0), false, Color.white, .5f);
                SoundManager.m_sSoundManager.PlayGameSound(SoundName.JAMMED_PHONE, m_oCharacter.transform.position);
                (m_oCharacter as Victim).m_oVictimVital.SetPhone((Victim.VictimVital.Phone)m_oActionInfo.m_iData2);
                SetState(State.DONE);
                break;
            case State.DONE:
                StopTask();
                break;
        }
    }

    private IEnumerator Waiting()
    {
        // The loop also exits early if the state changes, for example when an interrupt sets STOP,
        // and the check below then does nothing.
        while (m_eState == State.WAIT_PHONE_CALL && m_fWaitingPhone > 0f)
        {
            m_fWaitingPhone -= Time.deltaTime;
            yield return null;
        }

        if (m_eState == State.WAIT_PHONE_CALL)
        {
            // A character that is not a Victim skips the jammer test and takes the CALLING branch.
            if (m_oCharacter is Victim && (m_oCharacter as Victim).m_oVictimCarac.m_bMobilePhoneJammers >= 1)
            {
                SetState(State.JAMMING);
            }
            else
            {
                SetState(State.CALLING);
            }
        }
    }

    public override bool IsTaskStoped()
    {
        return m_eState == State.DONE || m_eState == State.STOP;
    }

    #region save
    public override void AddData(JObject oData)
    {
        base.AddData(oData);

        oData["eState"] = JToken.FromObject(m_eState);
        oData["m_fWaitingPhone"] = m_fWaitingPhone;
    }

    public override void GetData(JObject oData)
    {
        base.GetData(oData);

        oData.GetDataVerif("eState", ref m_eState);
        oData.GetDataVerif("m_fWaitingPhone", ref m_fWaitingPhone);
    }

    public override void ResumeEndLoad()
    {
        base.ResumeEndLoad(); 

        // Re-entering a saved WAIT_PHONE_CALL reapplies the costume and restarts the countdown
        // from the saved time. A saved DONE stops at once, and STOP matches no case.
        SetState(m_eState);
    }
    #endregion

    public override void OnTaskInterrupt()
    {
        base.OnTaskInterrupt();

        // The manager instance is checked for null before the costume is removed.
        if (CostumeManager.m_sCostumeManager != null)
        {
            CostumeManager.m_sCostumeManager.RemoveCostume(m_oCharacter);
        }

        m_eState = State.STOP;
    }
}
