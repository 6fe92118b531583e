/*
 * Base for job tasks whose priority rises while they wait. In dynamic mode UpdatePriority adds 0.1
 * per second, or 0.3 when the user marked it high priority, capped at 100, and StopTask resets it
 * to 0. Static mode fixes the priority at a given value instead. The class also owns an in-game
 * progression bar that RefreshProgression shows and an interrupt hides.
 */
using UnityEngine;

public class TaskWatchJob : TaskWatch
{
	private ProgressionGUI m_oProgressionGUI;
	private Vector3 m_vScaleProgressionDefault;

	private bool m_bDynamic = true;

	public TaskWatchJob(Character oCharacter)
		: base(oCharacter)
	{
		m_eTaskCurrentPriorityType = TaskCurrentPriorityType.WATCH_JOB;
		m_fPriority = 0;
	}

	public override void Reset ()
	{
		base.Reset();
		
		m_eTaskCurrentPriorityType = TaskCurrentPriorityType.WATCH_JOB;
		m_fPriority = 0;
	}

	public override void StartTask()
    {
        base.StartTask();
    }


    public override void StopTask()
    {
		base.StopTask();

		if (m_bDynamic)			
		{			
			m_fPriority = 0;
		}
    }

	public void SetDynamicPriority()
	{	
		m_bDynamic = true;	
	}

	public void SetStaticPriority(float fPriority)
	{	
		m_bDynamic = false;		
		m_fPriority = fPriority;
	}

    public override void UpdatePriority(float fDeltaTime)
    {
		if (m_bDynamic)
		{
			float fIncrease = GetTaskIncrease();
	
			if (fIncrease > 0)
			{
				// Example: high priority for 10 s adds 3 points, and from 99 the value stops at
				// 100.
				m_fPriority += fIncrease * fDeltaTime;
				if (m_fPriority > 100.0f)
				{
					m_fPriority = 100.0f;
				}
			}
		}
	}

	public float GetTaskIncrease()
	{
		if (m_bUserIsHighPriority)
		{
			return 0.3f;
		}
		else
		{
			return 0.1f;
		}
	}

	public virtual void RefreshProgression(GUIProvider.GUIType eGUIProgressionType, float fProgression, Vector3 vPosition)
	{
		// Values of exactly 0 or 1 and beyond are ignored, so the bar only shows strictly between
		// them.
		if (GUIProvider.m_sGUIProvider != null && fProgression > 0.0f && fProgression < 1.0f)
		{
			// The first call places the bar at vPosition and shrinks it to 70% of its default
			// scale; later calls only update the value and never move it.
			if (m_oProgressionGUI == null)
			{
				m_oProgressionGUI = GUIProvider.m_sGUIProvider.GetGUIIngame(eGUIProgressionType).GetComponent<ProgressionGUI>();
				m_oProgressionGUI.gameObject.transform.position = vPosition;
				m_vScaleProgressionDefault = m_oProgressionGUI.gameObject.transform.localScale;
				m_oProgressionGUI.gameObject.transform.localScale = m_vScaleProgressionDefault * 0.7f;
			}

			m_oProgressionGUI.SetProgression(fProgression);
		}
	}

	public virtual void RemoveProgressionGUI()
	{
		if (m_oProgressionGUI != null)
		{
			m_oProgressionGUI.gameObject.SetActive(false);
			// The default scale is put back before the bar is released.
			m_oProgressionGUI.gameObject.transform.localScale = m_vScaleProgressionDefault;
			m_oProgressionGUI = null;
		}
	}

	public override void OnTaskInterrupt()
	{
		base.OnTaskInterrupt();

		RemoveProgressionGUI();
	}
}
