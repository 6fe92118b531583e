/*
 * Has a monster work a training machine: it joins the machine on start, then each frame adds
 * training progress. Each time progress passes one, the monster plays an attack animation, shakes
 * the machine and gains training XP. The machine and timing come from the to-do task supplied by
 * the work base class; an interrupt removes the costume and takes the monster off the machine.
 */
using System.Collections;
using UnityEngine;

public class TaskWatchTraining : TaskWatchWork
{
    private ObjectOnMapTrainingBasic m_oObjectOnMapTrainingBasic;
    private SoundInfo m_SoundInfo;
    /// <summary>
    /// Length of one training session in in-game seconds, loaded from gameplay data when work
    /// starts.
    /// </summary>
    private float m_fTrainingSessionDuration;

    public TaskWatchTraining(Character oCharacter) : base(oCharacter)
    {
        m_oFollowPathMove = oCharacter.m_oCharacterMove;
        m_oMonster = oCharacter as Monster;
        SetOrderTargetType(ActionTargetType.ON_TRAINNING);
    }

    public override void StartTask()
    {
        base.StartTask();

        // The monster joins the machine only when the task is still valid.
        if(TaskCanceled() == false)
        {
            (m_oToDoTask as ToDoTaskTraining).m_oTrainingMachin.AddCharacterToTrain(m_oMonster);
        }
    }

    public override bool TaskCanceled()
    {
        // Canceled when there is no to-do task, the machine is inactive, or another character
        // occupies it.
        return m_oToDoTask == null || (m_oToDoTask as ToDoTaskTraining).m_oTrainingMachin.gameObject.activeInHierarchy == false || ((m_oToDoTask as ToDoTaskTraining).m_oTrainingMachin.IsOccupied() == true && (m_oToDoTask as ToDoTaskTraining).m_oTrainingMachin.IsOccupiedBy(m_oMonster) == false);
    }

    public override ToDoTaskManager GetToDoTaskManager()
    {
        return ToDoTraining.m_sToDoTrainingh;
    }

    public override Vector3 GetToDoTaskPosition()
    {
        return (m_oToDoTask as ToDoTaskTraining).m_oTrainingMachin.GetTrainingPos();
    }

    public override void DoWork()
    {
        m_oMonster.StartCoroutine(Picking());
    }

    private IEnumerator Picking()
    {
        m_oObjectOnMapTrainingBasic = (m_oToDoTask as ToDoTaskTraining).m_oTrainingMachin;
        m_fTrainingSessionDuration = DayNight.HourToInGameSecond(GamePlayDataBase.Instance.TRAINING_SESSION_DELTA_TIME_INGAME_HOUR._ValueF);
        // Progress grows by frame time over session length: with a 10-second session at 60 frames
        // per second, XP is given about every 600 frames.
        while (m_eState == State.DO_WORK)
        {
            // Progress is kept on the machine, not on the task.
            m_oObjectOnMapTrainingBasic.m_fCurrentTrainingProgress += Time.deltaTime / m_fTrainingSessionDuration;

            if(m_oObjectOnMapTrainingBasic.m_fCurrentTrainingProgress > 1f)
            {
                AnimAttack();
                m_oCharacter.AddTrainingXP();
                m_oObjectOnMapTrainingBasic.m_fCurrentTrainingProgress = 0f;
            }

            yield return null;
        }

        // Ends the task only when it stopped on its own; a cancel or another state is left as it
        // is.
        if (TaskCanceled() == false && m_eState == State.DO_WORK)
        {
            SetState(State.DONE);
        }

        yield return null;

    }

    private void AnimAttack()
    {
        // The attack animation lasts half a session, so it finishes well before the next hit.
        m_oCharacter.m_oCharacterDisplay.StartAttackingAnim(m_oObjectOnMapTrainingBasic.transform.position, 0f, m_fTrainingSessionDuration*0.5f);
        m_oCharacter.StartCoroutine(m_oObjectOnMapTrainingBasic.Tremble(1));
        SoundManager.m_sSoundManager.PlayGameSound(SoundName.HIT_TRAINING, m_oObjectOnMapTrainingBasic.gameObject);
    }

    public override void OnTaskInterrupt()
    {
        base.OnTaskInterrupt();

        if(CostumeManager.m_sCostumeManager != null)
        {
            CostumeManager.m_sCostumeManager.RemoveCostume(m_oMonster);
        }

        if (m_SoundInfo != null && SoundManager.m_sSoundManager != null)
        {
            SoundManager.m_sSoundManager.StopSound(m_SoundInfo);
            m_SoundInfo = null;
        }

        // Takes the character off the machine, but only if it had reached the work step.
        if(m_oObjectOnMapTrainingBasic != null && m_oCharacter != null)
        {
            m_oObjectOnMapTrainingBasic.StopTrainingCharacter(m_oCharacter);
        }
    }
}
