/*
 * Base for a single pending job. It carries an ID, the Task currently working on it (null while it
 * is free) and the set of characters blocked from it. Subclasses extend CanBeDone and the save and
 * load methods, calling the base versions first.
 */
using System.Collections.Generic;
using UnityEngine;

public class ToDoTask : ISaveLoad
{
    /// <summary>
    /// Shared by all tasks and incremented on every construction, so each new task receives the
    /// next number. AddData does not save this counter.
    /// </summary>
    public static int m_sGlobalIDCounter = 0;

    public Task m_bTaskTakingCareOf = null;
    public int m_iID;
    public HashSet<Character> m_oBlockedWorkers = new HashSet<Character>();

    public ToDoTask()
    {
        m_iID = m_sGlobalIDCounter++;
    }

    public virtual void OnDone()
    {
        // An ID of -1 matches no live task, so ID lookups miss a task once it is finished.
        m_iID = -1;
    }

    public virtual bool CanBeDone(Character oCharacter)
    {
        return !m_oBlockedWorkers.Contains(oCharacter);
    }

    public virtual void AddData(Newtonsoft.Json.Linq.JObject oData)
    {
        oData["ToDoTaskiID"] = m_iID;
    }

    public virtual void GetData(Newtonsoft.Json.Linq.JObject oData)
    {
        // Overwrites the ID assigned in the constructor with the saved one.
        oData.GetDataVerif<int>("ToDoTaskiID", ref m_iID);
    }

    public virtual void AfterLoad()
    {
    }
}
