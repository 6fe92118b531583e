/*
 * Slides a character from m_vPosList[0] to m_vPosList[1] over 0.6 s with a quadratic ease-out,
 * then stops the task. Moving drives the tween by hand, using m_fData1 as the elapsed-time clock
 * and feeding it to UpdateTweenTime each frame. Starting also removes the character's AI from its
 * group and clears a mansion mission's random floor target.
 */
using System.Collections;
using UnityEngine;
using Newtonsoft;
using Newtonsoft.Json.Linq;

public class TaskOnEventForceMove : TaskOnEvent
{
    private const float F_MOVE_DURATION = 0.6f;

    SimpleTween<float> m_oMovingCaracter;
    /// <summary>
    /// Starts true, so the task reads as stopped until Init runs.
    /// </summary>
    bool m_bFinished = true;
    private float m_fMovingTimeSave;

	public TaskOnEventForceMove(Character oCharacter) : base(oCharacter)
	{
    }
	
	public override void StartTask ()
	{
		base.StartTask ();
        Init();

        Singleton<CharacterAIGroup>.m_sInstance.RemoveFromGroup(m_oCharacter.m_oCharaterAI);

        if (m_oCharacter.m_oCharaterAI.m_oTaskPool.m_oCurrentMission is TaskMissionMansion)
        {
            (m_oCharacter.m_oCharaterAI.m_oTaskPool.m_oCurrentMission as TaskMissionMansion).m_oRandomFloorGoTo = null;
        }

        // m_fData1 is reused as the elapsed time, so it must begin at zero.
        m_oActionInfo.m_fData1 = 0;
        m_oCharacter.StartCoroutine(Moving());
    }

    private void Init()
    {
        m_bFinished = false;
        m_oMovingCaracter = new SimpleTween<float>(m_oCharacter,
                                                   UpdatePostion,
                                                   SimpleTweenType.EASE_OUT_QUAD,
                                                   0.0f, 1.0f, F_MOVE_DURATION);
        m_oMovingCaracter.StartTween();
    }

    private IEnumerator Moving()
    {
        while (!IsTaskStoped() && m_oActionInfo.m_fData1 < F_MOVE_DURATION)
        {
            m_oActionInfo.m_fData1 += Time.deltaTime;

            // Clamping makes the last frame land exactly on 0.6 s, tween value 1, so the character
            // ends on m_vPosList[1].
            if(m_oActionInfo.m_fData1 > F_MOVE_DURATION)
            {
                m_oActionInfo.m_fData1 = F_MOVE_DURATION;
            }

            m_oMovingCaracter.UpdateTweenTime(m_oActionInfo.m_fData1);
            yield return null;
        }

        if(IsTaskStoped() == false)
        {
            StopTask();
        }
    }

    void UpdatePostion(float fValue)
    {
        // Needs at least two entries in m_vPosList; fValue 0.5 puts the character midway.
        m_oCharacter.transform.position = Vector3.Lerp(m_oActionInfo.m_vPosList[0], m_oActionInfo.m_vPosList[1], fValue);
    }

    public override float GetEventTaskPriority()
    {
        return 350f;
    }

    public override bool IsTaskStoped()
    {
        return m_bFinished;
    }

    public override void AddData(JObject oData)
    {
        base.AddData(oData);

        oData["m_oMovingCaracter"] = JToken.FromObject(m_oMovingCaracter.GetCurrenTime());
    }

    public override void GetData(JObject oData)
    {
        base.GetData(oData);
        oData.GetDataVerif("m_oMovingCaracter", ref m_fMovingTimeSave);
    }

    public override void ResumeEndLoad()
    {
        base.ResumeEndLoad();
        // The tween is rebuilt and moved to the saved time, and Moving continues from whatever
        // m_fData1 holds.
        Init();
        m_oMovingCaracter.RestoreTime(m_fMovingTimeSave);
        m_oCharacter.StartCoroutine(Moving());
    }

    public override void OnTaskInterrupt()
    {
        base.OnTaskInterrupt();
        // Makes Moving leave its loop without calling StopTask again.
        m_bFinished = true;
    }

}
