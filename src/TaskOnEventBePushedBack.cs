/*
 * Knocks a character straight away from the character or map object that hit it, then stuns it.
 * StartTask computes the unit direction, starts an eased tween from 0 to m_fData1 over 0.5 s, and
 * lowers the allowed distance to the first solid hit. UpdatePostion places the character along
 * that line. After the wait, m_fData2 seconds of stun are added, STUNNED is raised and the task
 * stops.
 */
using System;
using System.Collections;
using UnityEngine;
using Newtonsoft;
using Newtonsoft.Json.Linq;

public class TaskOnEventBePushedBack : TaskOnEvent
{
    private bool m_bBePushedBack;
    private Vector3 m_oPushedDirection;
    /// <summary>
    /// Origin of the push; UpdatePostion measures every position from here.
    /// </summary>
    private Vector3 m_oStartPositionn;
    private float m_fDistance;
    private float m_fDurationWait;
    SimpleTween<float> m_oMovingCaracter;
    private const float F_PUSH_BACK_DURATION = 0.5f;

	public TaskOnEventBePushedBack(Character oCharacter) : base(oCharacter)
	{
        m_oCharacter = oCharacter;
    }
	
	public override void StartTask ()
	{
        base.StartTask();

        // If neither target is set, the direction keeps its earlier value, zero on a first push,
        // and Normalize leaves a zero vector, so the character does not move.
        if(m_oActionInfo.m_oActionTarget.m_oCharacterTargeted != null)
        {
            m_oPushedDirection = m_oCharacter.transform.position - m_oActionInfo.m_oActionTarget.m_oCharacterTargeted.transform.position; 
        }
        else if(m_oActionInfo.m_oActionTarget.m_oObjectOnMap != null)
        {
            m_oPushedDirection = m_oCharacter.transform.position - m_oActionInfo.m_oActionTarget.m_oObjectOnMap.transform.position;
        }

        // Taken before Init starts the tween, so the origin is ready for its updates.
        m_oStartPositionn = m_oCharacter.transform.position;
        m_oPushedDirection.Normalize();
        Init();
        RaycastHit oRaycastHit;
        // Init has already built the tween for the full m_fData1 distance; a solid hit within that
        // range only lowers m_fDistance, which UpdatePostion uses as a cap.
        if (Physics.Raycast(m_oCharacter.transform.position, m_oPushedDirection, out oRaycastHit, m_oActionInfo.m_fData1, m_oCharacter.m_oCharaterAI.m_oLayerMaskSolid.value))
        {
            m_fDistance = oRaycastHit.distance;
        }
        m_oCharacter.StartCoroutine(BePushedBack());
    }

    private void Init()
    {
        m_fDistance = m_oActionInfo.m_fData1;
        m_oMovingCaracter = new SimpleTween<float>(m_oCharacter,
                                                   UpdatePostion,
                                                   SimpleTweenType.EASE_OUT_QUINT,
                                                   0.0f, m_fDistance, F_PUSH_BACK_DURATION);
        m_oMovingCaracter.StartTween();
        m_bBePushedBack = true;
    }

	private IEnumerator BePushedBack()
    {
        // The hurt sound plays only for characters that carry a Zombie component.
        if (m_oCharacter.GetComponent<Zombie>() != null)
        {
            SoundManager.m_sSoundManager.PlayGameSound(SoundName.ZOMBIE_HURT, m_oCharacter.transform.position);
        }

       
        m_fDurationWait = F_PUSH_BACK_DURATION;
        yield return m_oCharacter.StartCoroutine(WaitPushMove());
	}

    IEnumerator WaitPushMove()
    {
        // An interrupt clears m_bBePushedBack and ends this wait early without adding stun.
        while(!IsTaskStoped() && m_fDurationWait > 0)
        {
            m_fDurationWait -= Time.deltaTime;
            yield return null;
        }

        if(IsTaskStoped() == false)
        {
            // Stun is added to any time already left, so repeated pushes stack.
            m_oCharacter.m_oCharacterVital.m_fStunnedTimeLeft += m_oActionInfo.m_fData2;
            m_oCharacter.m_oCharaterAI.ActionOnEvent(CharacterEvent.STUNNED, null);
            StopTask();
        }
    }

    public override bool IsTaskStoped ()
	{
		return !m_bBePushedBack;
	}

	public override void AddData(JObject oData)
	{
		base.AddData (oData);

        oData["m_oPushedDirection"] = JToken.FromObject(m_oPushedDirection);
        oData["m_oStartPositionn"] = JToken.FromObject(m_oStartPositionn);
        oData["m_fDistance"] = JToken.FromObject(m_fDistance);
        oData["m_fDurationWait"] = JToken.FromObject(m_fDurationWait);
        oData["m_oMovingCaracter_time"] = JToken.FromObject(m_oMovingCaracter.GetCurrenTime());
	}

	public override void GetData(JObject oData)
	{
		base.GetData (oData);
        oData.GetDataVerif("m_oPushedDirection", ref m_oPushedDirection);
        oData.GetDataVerif("m_oStartPositionn", ref m_oStartPositionn);
        oData.GetDataVerif("m_oStartPositionn", ref m_oStartPositionn);
        oData.GetDataVerif("m_fDurationWait", ref m_fDurationWait);
        // The tween's elapsed time is read into m_fTimeMoveSaved for ResumeEndLoad.
        oData.GetDataVerif("m_oMovingCaracter_time", ref m_fTimeMoveSaved);
    }

    public override void ResumeEndLoad()
    {
        base.ResumeEndLoad();
        // Init rebuilds the tween from m_fData1, then the saved tween time is restored; the wait
        // resumes with the loaded m_fDurationWait.
        Init();
        m_oMovingCaracter.RestoreTime(m_fTimeMoveSaved);
        m_oCharacter.StartCoroutine(WaitPushMove());
    }

    public override void OnTaskInterrupt ()
	{
        base.OnTaskInterrupt();
        m_bBePushedBack = false;
        m_oMovingCaracter.StopTween();
    }

    void UpdatePostion(float fValue)
    {
        // Example: m_fData1 of 25 and a wall at 8 give tween values up to 25, but the character
        // stops 8 units from the start along the direction.
        m_oCharacter.transform.position = m_oStartPositionn + m_oPushedDirection * Mathf.Min(fValue, m_fDistance);
    }

    private float m_fTimeMoveSaved;
}
