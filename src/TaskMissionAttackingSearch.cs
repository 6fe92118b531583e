/*
 * Limits the inherited search loop by counts of room and exterior targets, where I_INFINITE_SEARCH
 * means no limit. StartTask copies the configured counts into the current counters, and each
 * UpdateNextPosition uses up room targets before exterior ones. SearchFinished turns true once
 * both counters reach zero.
 */
using Newtonsoft.Json.Linq;
using UnityEngine;

public class TaskMissionAttackingSearch : TaskMissionAttackingMansion
{
    private int m_iNbRoomSearch;
    private int m_iNbExteriorearch;

    private int m_iNbRoomSearchCurrent;
    private int m_iNbExteriorearchCurrent;

    public TaskMissionAttackingSearch(Character oCharacter, int iNbRoomSearch = I_INFINITE_SEARCH, int iNbExteriorSearch = I_INFINITE_SEARCH) : base(oCharacter)
    {
        m_iNbRoomSearch = iNbRoomSearch;
        m_iNbExteriorearch = iNbExteriorSearch;
        // Zeroed counters make SearchFinished true until StartTask loads the configured counts.
        ResetSearching();
    }

    public override void StartTask()
    {
        // Must come before base.StartTask, which checks SearchFinished to decide between starting
        // and StopTask.
        m_iNbRoomSearchCurrent = m_iNbRoomSearch;
        m_iNbExteriorearchCurrent = m_iNbExteriorearch;
        base.StartTask();
    }

    override public
    bool SearchFinished()
    {
        // Example: with 1 room and 0 exterior left this is false; after that room is used both are
        // 0 and it is true. A counter at -1 keeps it false forever.
        return !(m_iNbRoomSearchCurrent > 0 || m_iNbExteriorearchCurrent > 0 || 
            m_iNbExteriorearchCurrent == I_INFINITE_SEARCH || m_iNbRoomSearchCurrent == I_INFINITE_SEARCH);
    }



    override public
    void UpdateNextPosition()
    {
        // Example: counts (2, 3) give two room targets, then three exterior ones.
        if (m_iNbRoomSearchCurrent > 0 || m_iNbRoomSearchCurrent == I_INFINITE_SEARCH)
        {
            GoTo(GetNextRoomPosition());
            if (m_iNbRoomSearchCurrent > 0)
                m_iNbRoomSearchCurrent--;
        }
        else if (m_iNbExteriorearchCurrent > 0 || m_iNbExteriorearchCurrent == I_INFINITE_SEARCH)
        {
            GoTo(GetNextExteriorPosition());
            if (m_iNbExteriorearchCurrent > 0)
                m_iNbExteriorearchCurrent--;
        }
    }

    override public
    void Reset()
    {
        base.Reset();
        ResetSearching();
    }

    public
    void ResetSearching()
    {
        m_iNbRoomSearchCurrent = 0;
        m_iNbExteriorearchCurrent = 0;
    }

	public override void AddData(JObject oData)
	{
		base.AddData(oData);

		// Only the current counters are saved; the totals come from the constructor.
		oData["m_iNbRoomSearchCurrent"] 			= JToken.FromObject(m_iNbRoomSearchCurrent);
		oData["m_iNbExteriorearchCurrent"] 		= JToken.FromObject(m_iNbExteriorearchCurrent);
	}

	public override void GetData(JObject oData)
	{
		base.GetData(oData);
		
		oData.GetDataVerif("m_iNbRoomSearchCurrent", ref m_iNbRoomSearchCurrent);
		oData.GetDataVerif("m_iNbExteriorearchCurrent", ref m_iNbExteriorearchCurrent); 
	}

	public override void CopyMissionState(TaskMission oTaskMissionDestination)
	{
		base.CopyMissionState(oTaskMissionDestination);
		TaskMissionAttackingSearch oTaskMissionAttackingMansionSearchDestination = oTaskMissionDestination as TaskMissionAttackingSearch;

		oTaskMissionAttackingMansionSearchDestination.m_iNbRoomSearchCurrent       			= m_iNbRoomSearchCurrent;
		oTaskMissionAttackingMansionSearchDestination.m_iNbExteriorearchCurrent = m_iNbExteriorearchCurrent;
		
	}



}
