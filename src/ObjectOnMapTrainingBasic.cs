using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json.Linq;

public class ObjectOnMapTrainingBasic : ObjectOnMapFurniture
{

    /// <summary>
    /// The single occupant; null means the machine is free.
    /// </summary>
    private Character m_oCharater;
    public float m_fCurrentTrainingProgress;

    public GameObject m_oDisplayHead;
    public GameObject m_oDisplayBody;

    private WorkingPosition m_oWorkingPosition;

    public override void OnEnable()
    {
        base.OnEnable();
        m_oWorkingPosition = GetComponentInChildren<WorkingPosition>();
    }

    public override void OnDisable()
    {
        base.OnDisable();
        m_oCharater = null;
        m_fCurrentTrainingProgress = 0;
        // Guarded so disabling still works when the singleton is gone.
        if (ToDoTraining.m_sToDoTrainingh != null)
        {
            ToDoTraining.m_sToDoTrainingh.RemoveCraft(this);
        }
    }

    public override void OnBuildFinished()
    {
        base.OnBuildFinished();

        // Adds a task only for a machine that has none, and only once the map is loaded.
        if (ToDoTraining.m_sToDoTrainingh.GetTaskIDForTraining(this) == -1 && MapManager.m_bIsMapLoaded)
        {
            ToDoTaskTraining oTaskTraining = new ToDoTaskTraining();
            oTaskTraining.m_oTrainingMachin = this;
            ToDoTraining.m_sToDoTrainingh.AddTask(oTaskTraining);
        }
    }

    public Vector3 GetTrainingPos()
    {
        return m_oWorkingPosition.transform.position;
    }

    public bool IsOccupied()
    {
        return m_oCharater != null;
    }

    public bool IsOccupiedBy(Character oCharacter)
    {
        // With no occupant, passing null returns true.
        return m_oCharater == oCharacter;
    }

    public void AddCharacterToTrain(Character oCharacter)
    {
        
        // Replaces any current occupant without checking; IsOccupied is the check.
        m_oCharater = oCharacter;
    }

    public void StopTrainingCharacter(Character oCharacter)
    {
        // A call for any other character leaves the occupant and progress unchanged.
        if (m_oCharater == oCharacter)
        {
            m_oCharater = null;
            m_fCurrentTrainingProgress = 0;
        }
    }

    public IEnumerator Tremble(float fDuration)
    {
        int iTrembleDirection = 1;
        float fcurrentTime = fDuration;
        float fAmplitue = 3;

        fcurrentTime = fDuration;
        // Stops early when time is paused, then resets both rotations.
        while (fcurrentTime > 0 && Time.timeScale != 0)
        {
            fcurrentTime -= Time.deltaTime;
            // Body and head lean opposite ways and flip each frame, with an amplitude of 15
            // degrees scaled by the time left. For example, a 1 s duration after 0.1 s gives 13.5
            // and -13.5 degrees.
            m_oDisplayBody.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 5 * iTrembleDirection * fAmplitue * (fcurrentTime / fDuration)));
            m_oDisplayHead.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 5 * -iTrembleDirection * fAmplitue * (fcurrentTime / fDuration)));
            iTrembleDirection = -iTrembleDirection;
            yield return null;
        }

        m_oDisplayBody.transform.localRotation = Quaternion.identity;
        m_oDisplayHead.transform.localRotation = Quaternion.identity;
    }


    public override void AddData(JObject oData)
    {
        base.AddData(oData);
        // This key must match the one read in GetData.
        oData["m_fCurrentRainingProgress"] = JToken.FromObject(m_fCurrentTrainingProgress);
    }

    public override void GetData(JObject oData)
    {
        base.GetData(oData);
        oData.GetDataVerif("m_fCurrentRainingProgress", ref m_fCurrentTrainingProgress);
    }
}
