/*
 * Keeps a grabbing character's displayed root pulled toward the root of the character it grabs,
 * for as long as the grab lasts. Init marks the grab active and subscribes to the target's life
 * callback, so StopTask is called once the target's life reaches zero. A per-frame coroutine, tied
 * to the process id, eases the grabber's root toward the target's. An interrupt unsubscribes from
 * the callback, removes this grabber from the target's running be-grabbed task and puts the root
 * back at the saved start position.
 */
using UnityEngine;
using System.Collections;
using Newtonsoft.Json.Linq;

public class TaskOrderGrabbing : TaskOrder
{
    private Character m_oCharacterTarget;
    private bool m_bGrabFinished;
    private Vector3 m_vStartPosition;

    private float m_fDuration;

    public TaskOrderGrabbing(Character oCharacter)
        : base(oCharacter)
    {
        // True before start, so IsTaskStoped reports a task that has not begun as stopped.
        m_bGrabFinished = true;
    }

    public override void StartTask()
    {
        base.StartTask();

        Init();

        // Kept so OnTaskInterrupt can put the root back, and written to the save because the root
        // is moved while the grab runs.
        m_vStartPosition = m_oCharacter.m_oCharacterDisplay.m_oRoot.transform.localPosition;

        m_oCharacter.StartCoroutine(FollowstruggleMove(m_iProcessID));
    }

    private void Init()
    {
        m_bGrabFinished = false;

        m_oCharacterTarget = m_oActionInfo.m_oActionTarget.m_oCharacterTargeted;
        m_oCharacterTarget.m_oCharacterVital.m_oCallBacks.m_oLifeCallBack += LifeCallback;
    }

    public override string GetTaskTitle()
    {
        return ScriptLocalization.MONSTER_GRAB.Replace("[DURATION_GRAB_STRONG]", TaskOnEventBeGrabbed.GRABB_STRENGTH_HIGHER.ToString() + " " + ScriptLocalization.EFFECT_SECOND).Replace("[DURATION_GRAB_WEAK]", TaskOnEventBeGrabbed.GRABB_STRENGTH_LOWER.ToString() + " " + ScriptLocalization.EFFECT_SECOND);
    }

    private IEnumerator FollowstruggleMove(int iProcessID)
    {
        while (!IsTaskStoped() && iProcessID == m_iProcessID)
        {
            // Moves a share of the remaining gap each frame. At 60 fps, deltaTime×20 ≈ 0.33, so a
            // 3-unit gap closes by about 1 unit. Frames of 0.05 s or longer clamp the factor to 1
            // and snap the root onto the target.
            m_oCharacter.m_oCharacterDisplay.m_oRoot.transform.localPosition += (m_oCharacterTarget.m_oCharacterDisplay.m_oRoot.transform.localPosition - m_oCharacter.m_oCharacterDisplay.m_oRoot.transform.localPosition) * Mathf.Clamp01(Time.deltaTime * 20);
            yield return null;
        }
    }

    public override bool IsTaskStoped()
    {
        return m_bGrabFinished;
    }

    #region save

    public override void AddData(JObject oData)
    {
        base.AddData(oData);
        oData["m_vStartPosition"] = JToken.FromObject(m_vStartPosition);
    }

    public override void GetData(JObject oData)
    {
        base.GetData(oData);
        oData.GetDataVerif("m_vStartPosition", ref m_vStartPosition);
    }

    public override void ResumeEndLoad()
    {
        base.ResumeEndLoad();

        // Resuming re-subscribes and resets the grab flag. The start position comes from the save,
        // not from the current root.
        Init();
        m_oCharacter.StartCoroutine(FollowstruggleMove(m_iProcessID));
    }
    #endregion

    public override void OnTaskInterrupt()
    {
        base.OnTaskInterrupt();

        m_bGrabFinished = true;

        m_oCharacterTarget.m_oCharacterVital.m_oCallBacks.m_oLifeCallBack -= LifeCallback;

        // Only asks the target to drop this grabber while the target's current task is a
        // be-grabbed task that is still running.
        if (m_oCharacterTarget.m_oCharaterAI.m_oTaskPool.m_oCurrentTask is TaskOnEventBeGrabbed && !m_oCharacterTarget.m_oCharaterAI.m_oTaskPool.m_oCurrentTask.IsTaskStoped())
        {
            (m_oCharacterTarget.m_oCharaterAI.m_oTaskPool.m_oCurrentTask as TaskOnEventBeGrabbed).RemoveGrabber(m_oCharacter);
        }

        m_oCharacter.m_oCharacterDisplay.m_oRoot.transform.localPosition = m_vStartPosition;
    }

    private void LifeCallback(float fOldLife, float fNewLife)
    {
        if (fNewLife == 0)
        {
            StopTask();
        }
    }
}
